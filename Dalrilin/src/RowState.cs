namespace Dalrilin
{
	/// <summary>
	/// State of one row kept by GridRows; Normal is the default of a new slot.
	/// </summary>
	public enum RowState
	{
		Normal,
		Selected
	}
}
