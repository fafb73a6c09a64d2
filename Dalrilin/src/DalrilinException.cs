using System;

namespace Dalrilin
{
	/// <summary>
	/// Error raised by the library's own classes, e.g. an unknown operation name.
	/// </summary>
	public class DalrilinException : Exception
	{
		public DalrilinException( string message ) : base( message )
		{
		}
	}
}
