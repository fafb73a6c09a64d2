/*
 * Keeps one RowState per row in a plain array that can be resized, appended to, or filled over an
 * index range.
 */
namespace Dalrilin
{
	public class GridRows
	{
		public RowState[] State;

		public int Count
		{
			get
			{
				return this.State.Length;
			}
		}

		public GridRows ( int Count )
		{
			this.State = new RowState[Count];
		}


		public void Resize ( int NewSize )
		{
			int Count = this.State.Length;
			// Only the overlapping prefix is copied; when the array grows, the new slots hold
			// RowState's default value.
			if ( NewSize < this.State.Length )
				Count = NewSize;

			RowState[] n = new RowState[NewSize];

			for ( int i=0; i<Count; i++)
			{
				n[i] = this.State[i];
			}

			this.State = n;
		}

		public void Add ( RowState NewState )
		{
			int Count = this.State.Length;

			this.Resize(Count+1);

			this.State[Count] = NewState;
		}

		public void SetState ( RowState NewState, int StartIndex, int EndIndex )
		{
			// Indexes are inclusive and EndIndex is clamped to the last row, so SetState(s, 2, 99)
			// on 5 rows sets rows 2 to 4.
			if ( StartIndex >= this.State.Length ) 
				return;

			if ( EndIndex >= this.State.Length ) 
				EndIndex = this.State.Length - 1;

			for ( int i=StartIndex; i<=EndIndex; i++)
			{
				this.State[i] = NewState;
			}
		}

		public void SetState ( RowState NewState )
		{
			// Passing Length as EndIndex relies on that clamp to cover every row.
			SetState ( NewState, 0, this.State.Length );
		}
	}
}
