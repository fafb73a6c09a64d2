/*
 * A DataGridColumnStyle for a read-only marker column: all three Paint overloads go through
 * PrintArrow, which paints the cell in the header colour and draws an arrow only on the grid's
 * current row. The editing members do nothing and Commit always succeeds, so no cell value is ever
 * read or written. Row height comes from the owning GridView's RowHeight.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dalrilin
{
	/// <summary>
	/// Narrow read-only first column with an empty header that draws an arrow at the current row.
	/// </summary>
	public class ArrowColumn : DataGridColumnStyle
	{
		public GridView gridview;
		public int ListNumber;

		public ArrowColumn( GridView grid )
		{
			this.gridview = grid;
		}

		protected override void Abort(int RowNum)
		{
		}

		protected override bool Commit(CurrencyManager DataSource, int RowNum)
		{
			return true;
		}

		protected override void Edit (System.Windows.Forms.CurrencyManager Source, int Rownum, 
			System.Drawing.Rectangle Bounds, bool ReadOnly, string InstantText, bool CellIsVisible) 
		{
		}

		protected override int GetMinimumHeight()
		{
			// Every row is exactly the grid's RowHeight, whatever the value.
			return this.gridview.RowHeight;
		}

		protected override int GetPreferredHeight(Graphics g, object Value)
		{
			return this.GetMinimumHeight();
		}

		protected override Size GetPreferredSize(Graphics g, object Value)
		{
			// The preferred width is fixed at 20 pixels.
			return new Size( 20, this.GetMinimumHeight() );
		}

		/// <summary>
		/// Fills the cell with the header colour and, on the current row, draws a right-pointing
		/// triangle in its middle.
		/// </summary>
		private void PrintArrow(Graphics g, Rectangle Bounds, int RowNum)
		{
			using ( SolidBrush brush = new SolidBrush( this.DataGridTableStyle.HeaderBackColor ) )
			{
				g.FillRectangle( brush, Bounds );
			}

			// Other rows keep only the header fill, so the column reads as a strip beside the
			// data.
			if ( RowNum != this.gridview.CurrentCell.RowNumber )
			{
				return;
			}

			// For a 20x20 cell: size 6, x = X+7, y = Y+10, giving the triangle points (X+7,Y+4),
			// (X+13,Y+10) and (X+7,Y+16).
			int size = Math.Min( Bounds.Width, Bounds.Height ) / 3;
			int x = Bounds.X + ( Bounds.Width - size ) / 2;
			int y = Bounds.Y + Bounds.Height / 2;

			using ( SolidBrush brush = new SolidBrush( this.DataGridTableStyle.HeaderForeColor ) )
			{
				g.FillPolygon( brush, new Point[] { new Point( x, y - size ), new Point( x + size, y ), new Point( x, y + size ) } );
			}
		}

		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			CurrencyManager Source, 
			int RowNum)
		{
			PrintArrow(g, Bounds, RowNum);
		}

		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			CurrencyManager Source, 
			int RowNum, 
			Boolean AlignToRight)
		{
			PrintArrow(g, Bounds, RowNum);
		}

		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			CurrencyManager Source, 
			int RowNum, 
			Brush BackBrush, 
			Brush ForeBrush, 
			Boolean AlignToRight)
		{
			PrintArrow(g, Bounds, RowNum);
		}
	}
}
