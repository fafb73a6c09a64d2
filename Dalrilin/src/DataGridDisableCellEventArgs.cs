/*
 * Event data carrying a row index, a column index and an EnableValue flag; all three can be
 * changed after construction.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Dalrilin
{
	public class DataGridDisableCellEventArgs : EventArgs
	{
		private int _column;
		private int _row;
		/// <summary>
		/// Starts true, so EnableValue reads true unless a handler sets it otherwise.
		/// </summary>
		private bool _enablevalue = true;

		public DataGridDisableCellEventArgs(int row, int col)
		{
			this._row = row;
			this._column = col;
		}

		public int Column
		{
			get
			{
				return this._column;
			}
			set
			{
				this._column = value;
			}
		}

		public int Row
		{
			get
			{
				return this._row;
			}
			set
			{
				this._row = value;
			}
		}

		public bool EnableValue
		{
			get
			{
				return this._enablevalue;
			}
			set
			{
				this._enablevalue = value;
			}
		}
	}
}
