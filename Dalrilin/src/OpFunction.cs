namespace Dalrilin
{
	/// <summary>
	/// An operation kept under its name by OperationColection.
	/// </summary>
	public delegate void OpFunction();
}
