/*
 * A DataGridColumnStyle that only paints: every Paint overload goes to PrintText. PrintText picks
 * a selection, alternating or normal background, reads the value with a fallback to the GridView's
 * dataView, formats it and draws it without wrapping. A ColumnPaintCtrl handler set on the
 * GridView may change the text, font, brush and format before drawing. Width is kept at or above
 * MinWidth, which is recomputed from the header text, and each width change is stored in the
 * current user's registry when RegisterPrefsPath is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Dalrilin
{
	/// <summary>
	/// Read-only column that draws a row's value as text: through the composite StringFormat,
	/// e.g. "{0:#,##0.000}", or as the value's own text when no format is set; DBNull draws
	/// nothing but the background.
	/// </summary>
	public class TextColumn : DataGridColumnStyle
	{
		/// <summary>
		/// Lower bound for Width, recomputed from the header text by CalcMinWidth and reported by
		/// GetPreferredSize.
		/// </summary>
		private int MinWidth = 20;
		public GridView gridview;
		/// <summary>
		/// Column index for the fallback read from gridview.dataView when GetColumnValueAtRow
		/// throws.
		/// </summary>
		public int ListNumber;
		public Font ColumnFont;
		public string StringFormat;
		public StringAlignment StringAlignment;

		public TextColumn( GridView grid, Font font )
		{
			this.ColumnFont = font;
			this.gridview = grid;

			// Setting HeaderText before Width means CheckWidth already compares against the
			// header-based minimum.
			WidthChanged += new EventHandler(CheckWidth);
			HeaderTextChanged += new EventHandler(CalcMinWidth);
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
			return this.gridview.RowHeight;
		}

		protected override int GetPreferredHeight(Graphics g, object Value)
		{
			return this.GetMinimumHeight();
		}

		protected override Size GetPreferredSize(Graphics g, object Value)
		{
			return new Size( this.MinWidth, this.GetMinimumHeight() );
		}

		private void PrintText(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum)
		{
			bool Selected = false;

			// A non-selectable grid never highlights; otherwise selection means membership in
			// SelectedRowsId under Multiselect, or being the current row.
			if ( this.gridview.Selectable )
			{
				if ( this.gridview.Multiselect )
				{
					Selected = this.gridview.SelectedRowsId.Contains(RowNum);
				}
				else
				{
					Selected = RowNum == this.gridview.CurrentCell.RowNumber;
				}
			}

			SolidBrush TxtBrush = new SolidBrush( Selected ? DataGridTableStyle.SelectionForeColor : DataGridTableStyle.ForeColor );
			SolidBrush BackBrush;

			if ( Selected )
			{
				BackBrush = new SolidBrush(DataGridTableStyle.SelectionBackColor);
			}
			else if ( ( RowNum & 1 ) == 1 )
			{
				BackBrush = new SolidBrush(this.DataGridTableStyle.AlternatingBackColor);
			}
			else
			{
				BackBrush = new SolidBrush(this.DataGridTableStyle.BackColor);
			}

			// The background is filled before the value is read, so null and DBNull cells are
			// still repainted.
			g.FillRectangle(BackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height );
			BackBrush.Dispose();

			object val;

			try 
			{
				// If the bound read fails, the value is taken from the dataView by ListNumber, and
				// it becomes null if that also fails.
				val = this.GetColumnValueAtRow (Source, RowNum); 
			}
			catch
			{
				try 
				{
					val = this.gridview.dataView [RowNum][this.ListNumber];
				}
				catch 
				{ 
					val = null; 
				}
			}

			if ( val == null || val == DBNull.Value )
			{
				TxtBrush.Dispose();
				return;
			}

			// With "{0:#,##0.000}", 1234.5 becomes "1,234.500" in a culture that groups with
			// commas.
			string txt = string.IsNullOrEmpty( this.StringFormat ) ? val.ToString() : string.Format( this.StringFormat, val );

			StringFormat stringformat = new StringFormat();
			stringformat.Alignment = this.StringAlignment;
			stringformat.FormatFlags = StringFormatFlags.NoWrap;

			RectangleF rectf = new RectangleF( Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);

			if ( this.gridview.ColumnPaintCtrl != null )
			{
				GridView.ColumnPaintCtrlArgs args = new GridView.ColumnPaintCtrlArgs();
				args.strval = txt;
				args.font = this.ColumnFont;
				args.draw = TxtBrush;
				args.format = stringformat;
				args.data = this.gridview.dataView[RowNum].Row.ItemArray;
				args.grid = this.gridview;
				args.style = this;

				this.gridview.ColumnPaintCtrl (this, args);

				// A selected row gets the selection brush back even if the handler changed
				// args.draw, while the handler's text, font and format still apply.
				if ( Selected )
				{
					args.draw = TxtBrush;
				}

				g.DrawString (args.strval, args.font, args.draw, rectf, args.format);
			}
			else
			{
				g.DrawString(txt, this.ColumnFont, TxtBrush, rectf, stringformat);
			}
			stringformat.Dispose();
			TxtBrush.Dispose();
		}

		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			CurrencyManager Source, 
			int RowNum)
		{
			PrintText(g, Bounds, Source, RowNum);
		}

		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			CurrencyManager Source, 
			int RowNum, 
			Boolean AlignToRight)
		{
			PrintText(g, Bounds, Source, RowNum);		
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
			PrintText(g, Bounds, Source, RowNum);
		}

		/// <summary>
		/// Keeps the width at least MinWidth and writes it under RegisterPrefsPath, keyed by the
		/// header text.
		/// </summary>
		private void CheckWidth(object sender, EventArgs e) 
		{
			if(this.Width < this.MinWidth ) 
			{
				this.Width = this.MinWidth;
			}

			if ( !string.IsNullOrEmpty( this.gridview.RegisterPrefsPath ) )
			{
				RegistryKey regkey = Registry.CurrentUser.CreateSubKey( this.gridview.RegisterPrefsPath );
				// The value name is the header text, so columns with the same header share one
				// entry.
				regkey.SetValue( this.HeaderText, this.Width );
				regkey.Close();
			}
		}

		private void CalcMinWidth(object sender, EventArgs e) 
		{
			using ( Graphics graph = this.gridview.CreateGraphics() )
			{
				SizeF res = graph.MeasureString( this.HeaderText, this.ColumnFont );
				// A header narrower than 20 pixels still gives a minimum of 20, and fractional
				// widths are truncated.
				this.MinWidth = res.Width < 20 ? 20 : (int) res.Width;
			}
		}
	}
}
