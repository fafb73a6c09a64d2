using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Dalrilin
{
	/// <summary>
	/// Grid sorted by one of its named columns: SortedColumn counts, from 1, the column styles of
	/// TableStyles[0] that have a header text (0: no sort), and MakeSort applies it to dataView.
	/// </summary>
	public class GridView : Grid
	{
		public new class ColumnPaintCtrlArgs
		{
			public string strval;
			public Font font;
			public Brush draw;
			public StringFormat format;
			public object[] data;
			public GridView grid;
			public DataGridColumnStyle style;
		}

		public new delegate void ColumnPaintCtrlHandler( object sender, ColumnPaintCtrlArgs args );

		public int SortedColumn;
		public bool SortAscent = true;
		public int RowLines = 1;
		public bool Multiselect;
		public List<int> SelectedRowsId = new List<int>();
		public new ColumnPaintCtrlHandler ColumnPaintCtrl;

		public event EventHandler SortChanged;

		public int Count
		{
			get
			{
				return this.dataView == null ? 0 : this.dataView.Count;
			}
		}

		/// <summary>
		/// Sorts dataView by the MappingName of the chosen column, e.g. "w_Nazwa DESC", or clears
		/// the sort when no named column has that number; then raises SortChanged.
		/// </summary>
		public void MakeSort()
		{
			string sort = "";
			int number = 0;

			if ( this.TableStyles.Count > 0 )
			{
				foreach ( DataGridColumnStyle column in this.TableStyles[0].GridColumnStyles )
				{
					if ( string.IsNullOrEmpty( column.HeaderText ) )
					{
						continue;
					}

					number++;

					if ( number == this.SortedColumn )
					{
						sort = column.MappingName + ( this.SortAscent ? " ASC" : " DESC" );
					}
				}
			}

			if ( this.dataView != null )
			{
				this.dataView.Sort = sort;
			}

			if ( this.SortChanged != null )
			{
				this.SortChanged( this, EventArgs.Empty );
			}
		}
	}
}
