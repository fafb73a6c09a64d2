/*
 * Paints a date column for either a Grid or a GridView host. For each row it reads the cell value,
 * parses it as a DateTime, formats it with StringFormat and the optional Culture, and draws it
 * over a selection, alternating-row or plain background. An optional per-row mapping string can
 * change the text color and add font styles. A host's ColumnPaintCtrl callback may rewrite the
 * text, font, brush and format before drawing. Edit, Abort and Commit do nothing, and Commit
 * reports success. Width changes are clamped to a minimum taken from the header text, and the
 * width is stored in the registry when the host names a path.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using Microsoft.Win32;
using System.Diagnostics;

namespace Dalrilin
{
	public class DateColumn : DataGridColumnStyle
	{
		/// <summary>
		/// Lower bound enforced by CheckWidth; starts at 20 and is recomputed from the header text
		/// width by CalcMinWidth whenever the header text changes.
		/// </summary>
		private int MinWidth = 20;
		/// <summary>
		/// Each host constructor sets one of these two fields, and the PropertyDescriptor
		/// constructor sets neither; the sizing and drawing methods check grid first and fall back
		/// to gridview, then to fixed values.
		/// </summary>
		public Grid grid;
		public GridView gridview;
		/// <summary>
		/// Column index used to read the value straight from the GridView's dataView when
		/// GetColumnValueAtRow throws, and to pick the Grid connection column handed to
		/// ColumnPaintCtrl.
		/// </summary>
		public int ListNumber;
		public Font ColumnFont;
		private Size colsize;
		public string StringFormat;
		public System.Globalization.CultureInfo Culture;
		public StringAlignment StringAlignment;
		/// <summary>
		/// Pixels added to the text rectangle's left edge and taken off its width, so the padding
		/// applies on the left only.
		/// </summary>
		public int CellPadding;
		/// <summary>
		/// Name of a dataView column whose text, per row, may hold Color={...} and Style={...}
		/// sections that restyle this cell.
		/// </summary>
		public string FormatMappingName;

		public DateColumn( PropertyDescriptor pcol ) : base(pcol)
		{
		}

		public DateColumn(Grid grid, Font font)
		{
			this.ColumnFont = font;
			this.grid = grid;

			// The host must already be on a form, because FindForm().Handle supplies the window to
			// measure against. The sample "9999-99-99" is measured in the column font, and 2
			// pixels are added, to give the size that GetPreferredSize returns.
			Graphics graph = Graphics.FromHwnd(this.grid.FindForm().Handle);
			SizeF size = graph.MeasureString("9999-99-99", this.ColumnFont);
			graph.Dispose();
			this.colsize = new Size((int)size.Width + 2, (int)size.Height);
			// Both handlers hang off the column's own change events, so clamping and minimum-width
			// recalculation follow any change made by the grid or by code.
			WidthChanged += new EventHandler(CheckWidth);
			HeaderTextChanged += new EventHandler(CalcMinWidth);
		}

		public DateColumn(GridView grid, Font font)
		{
			this.ColumnFont = font;
			this.gridview = grid;

			// Same measuring as the Grid constructor, done against the GridView's form.
			Graphics graph	= Graphics.FromHwnd(this.gridview.FindForm().Handle);
			SizeF size		= graph.MeasureString("9999-99-99", this.ColumnFont);
			graph.Dispose();
			this.colsize	= new Size((int)size.Width + 2, (int)size.Height);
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

		/// <summary>
		/// Row height comes from whichever host is set, Grid first; with no host, 12 pixels is
		/// used.
		/// </summary>
		protected override int GetMinimumHeight()
		{
			if ( this.grid != null )
			{
				return this.grid.RowHeight;
			}

			if ( this.gridview != null )
			{
				return this.gridview.RowHeight;
			}

			return 12;
		}

		protected override int GetPreferredHeight(Graphics g, object Value)
		{
			return this.GetMinimumHeight();
		}

		protected override Size GetPreferredSize(Graphics g, object Value)
		{
			// Returns the size measured at construction, whatever the value is; it is zero when
			// the column was built from a PropertyDescriptor.
			return this.colsize;
		}

		/// <summary>
		/// Draws one cell in five steps: it decides whether the row is selected, fills the
		/// background, reads the value, applies the optional format mapping, and then formats the
		/// date and draws it.
		/// </summary>
		private void PrintDate(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum)
		{	
			FontStyle style = FontStyle.Regular;

			bool Selected = false;

			// A Grid host compares only the current cell's row. A GridView in Multiselect mode
			// looks the row up in SelectedRowsId instead. If the host is not Selectable, the row
			// counts as unselected.
			if ( this.grid != null )
			{
				if ( this.grid.Selectable )
				{
					if ( RowNum == this.grid.CurrentCell.RowNumber )
					{
						Selected = true;
					}
				}
			}
			else if ( this.gridview != null )
			{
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
			}

			SolidBrush TxtBrush;
			SolidBrush BackBrush;

			if ( Selected )
			{
				TxtBrush = new SolidBrush( DataGridTableStyle.SelectionForeColor );
				BackBrush = new SolidBrush(DataGridTableStyle.SelectionBackColor);
			}
			else
			{
				TxtBrush = new SolidBrush( DataGridTableStyle.ForeColor );

				// Odd rows alternate: row 3 gives 3 & 1 == 1 and uses AlternatingBackColor, while
				// row 4 uses BackColor.
				if ( ( RowNum & 1 ) == 1 )
				{
					BackBrush = new SolidBrush(this.DataGridTableStyle.AlternatingBackColor);
				}
				else
				{
					BackBrush = new SolidBrush(this.DataGridTableStyle.BackColor);
				}
			}

			g.FillRectangle(BackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height );
			BackBrush.Dispose();

			object val;

			try 
			{
				// If GetColumnValueAtRow throws, the value is read from the GridView's dataView by
				// ListNumber. If that fails too, val stays null and only the background is drawn.
				val = this.GetColumnValueAtRow (Source, RowNum); 
			}
			catch  (Exception exc) 
			{
				exc.Source = exc.Source;		// to avoid the warning

				// this is a condition that occurs when the given row
				// is in the editing state
				try 
				{
					val = this.gridview.dataView [RowNum][this.ListNumber];
				}
				catch 
				{ 
					val = null; 
				}
			}

			if ( !string.IsNullOrEmpty(FormatMappingName) )
			{
				try
				{
					// The whole row's mapping text is searched. Any exception in this block, such
					// as a missing column or bad hex, is swallowed and leaves the default brush
					// and style.
					string colstatus = this.gridview.dataView [RowNum][this.FormatMappingName].ToString(); 

					string color = "Color={";

					if ( colstatus.Contains( color ) == true )
					{
						// Example: for "Color={#FF0000FF}", fi lands just after the brace and fe
						// on the closing brace. "#FF0000FF" loses its '#' and is parsed as hex
						// ARGB 0xFF0000FF, giving an opaque blue brush that replaces the default
						// text brush.
						int fi = colstatus.IndexOf(color) + color.Length;
						int fe = colstatus.IndexOf("}", fi);
						SolidBrush ColorBrush = new SolidBrush(Color.FromArgb( int.Parse( colstatus.Substring( fi, fe-fi ).Trim().Replace("#",""), System.Globalization.NumberStyles.HexNumber ) ) );
						TxtBrush.Dispose();
						TxtBrush = ColorBrush;
					}

					string style1 = "Style={";
					int fi2 = colstatus.IndexOf(style1) + style1.Length;
					int fe2 = colstatus.IndexOf("}", fi2);
					// Entries are comma-separated and matched after trimming and lowercasing. Each
					// of bold, italic, underline and strikeout ORs its flag into style, so "Bold,
					// italic" gives Bold|Italic.
					string[] styles = colstatus.Substring( fi2, fe2 - fi2 ).Trim().Split(new char[] { ',' });
					if ( styles.Length > 0 )
					{
						if ( styles.Any(x => x.Trim().ToLower() == "bold") )
						{
							style |= FontStyle.Bold;
						}

						if ( styles.Any(x => x.Trim().ToLower() == "italic") )
						{
							style |= FontStyle.Italic;
						}

						if ( styles.Any(x => x.Trim().ToLower() == "underline") )
						{
							style |= FontStyle.Underline;
						}

						if ( styles.Any(x => x.Trim().ToLower() == "strikeout") )
						{
							style |= FontStyle.Strikeout;
						}
					}
				}
				catch ( Exception )
				{
				}
			}

			// Null and DBNull values leave the cell showing only its background.
			if ( val != null ) 
			{
				if ( val != DBNull.Value )
				{
					string txt;

					if ( this.Culture != null )
					{
						// The value goes through its string form and DateTime.Parse, so text that
						// DateTime.Parse rejects throws out of Paint.
						txt = DateTime.Parse(val.ToString()).ToString( this.StringFormat, this.Culture );
					}
					else
					{
						txt = DateTime.Parse(val.ToString()).ToString( this.StringFormat );
					}
				
					StringFormat stringformat = new StringFormat();
					stringformat.Alignment = this.StringAlignment;

					RectangleF rectf = new RectangleF( Bounds.X+CellPadding, Bounds.Y, Bounds.Width-this.CellPadding, Bounds.Height);

					// A host's ColumnPaintCtrl receives the formatted text, font, brush, format
					// and the row's ItemArray, and may replace any of them. A Grid host also
					// passes its connection column at ListNumber; a GridView host passes this
					// column style.
					if ( this.grid != null && this.grid.ColumnPaintCtrl != null )
					{
						Grid.ColumnPaintCtrlArgs args = new Grid.ColumnPaintCtrlArgs();
						args.strval = txt;

						if ( style != FontStyle.Regular )
						{
							args.font = new Font(this.ColumnFont, style);
						}
						else
						{
							args.font = this.ColumnFont;
						}

						args.draw = TxtBrush;
						args.format = stringformat;
						args.data = this.grid.dataView[RowNum].Row.ItemArray;
						args.column = this.grid.Connection.Columns[ this.ListNumber ];
						args.grid = this.grid;

						this.grid.ColumnPaintCtrl (this, args);

						// A selected row is always drawn in the selection fore color, overriding
						// whatever brush the callback chose.
						if ( Selected )
						{
							args.draw = new SolidBrush( DataGridTableStyle.SelectionForeColor );
						}

						g.DrawString (args.strval, args.font, args.draw, rectf, args.format);
					}
					else if ( this.gridview != null && this.gridview.ColumnPaintCtrl != null )
					{
						GridView.ColumnPaintCtrlArgs args = new GridView.ColumnPaintCtrlArgs();
						args.strval = txt;

						if ( style != FontStyle.Regular )
						{
							args.font = new Font(this.ColumnFont, style);
						}
						else
						{
							args.font = this.ColumnFont;
						}

						args.draw = TxtBrush;
						args.format = stringformat;
						args.data = this.gridview.dataView[RowNum].Row.ItemArray;
						args.grid = this.gridview;
						args.style = this;

						this.gridview.ColumnPaintCtrl (this, args);

						if ( Selected )
						{
							args.draw = new SolidBrush( DataGridTableStyle.SelectionForeColor );
						}

						g.DrawString (args.strval, args.font, args.draw, rectf, args.format);
					}
					else
					{
						g.DrawString(txt, 
									 style != FontStyle.Regular ? new Font(this.ColumnFont, style) : this.ColumnFont, 
									 TxtBrush, 
									 rectf, stringformat);
					}
					stringformat.Dispose();
				}
			}
			TxtBrush.Dispose();
		}

		/// <summary>
		/// All three Paint overloads ignore the alignment flag and the supplied brushes and route
		/// to PrintDate.
		/// </summary>
		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			CurrencyManager Source, 
			int RowNum)
		{
			PrintDate(g, Bounds, Source, RowNum);
		}

		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			CurrencyManager Source, 
			int RowNum, 
			Boolean AlignToRight)
		{
			PrintDate(g, Bounds, Source, RowNum);		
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
			PrintDate(g, Bounds, Source, RowNum);
		}

		/// <summary>
		/// Clamps the width to MinWidth. Then, for each host that has a non-empty
		/// RegisterPrefsPath, it writes the width as a value named by the header text under that
		/// key in HKEY_CURRENT_USER.
		/// </summary>
		private void CheckWidth(object sender, EventArgs e) 
		{
			if(this.Width < this.MinWidth ) 
			{
				this.Width = this.MinWidth;
			}

			if ( this.grid != null && this.grid.RegisterPrefsPath != null && this.grid.RegisterPrefsPath != "" )
			{
				System.Diagnostics.Debug.Write(
					this.grid.RegisterPrefsPath + " " + this.HeaderText + ".Width = " + this.Width.ToString(), 
					"Dalrilin.DateColumn.CheckWidth" );

				// CreateSubKey opens the key, creating it first if it does not exist.
				RegistryKey regkey = Registry.CurrentUser.CreateSubKey( this.grid.RegisterPrefsPath );
				regkey.SetValue( this.HeaderText, this.Width );
				regkey.Close();
			}

			if ( this.gridview != null && this.gridview.RegisterPrefsPath != null && this.gridview.RegisterPrefsPath != "" )
			{
				System.Diagnostics.Debug.Write(
					this.gridview.RegisterPrefsPath + " " + this.HeaderText + ".Width = " + this.Width.ToString(), 
					"Dalrilin.DateColumn.CheckWidth" );

				RegistryKey regkey = Registry.CurrentUser.CreateSubKey( this.gridview.RegisterPrefsPath );
				regkey.SetValue( this.HeaderText, this.Width );
				regkey.Close();
			}
		}

		/// <summary>
		/// Measures the header text in the column font against the host's form and floors the
		/// result at 20. A 14.6-pixel header gives 20, and a 57.8-pixel header gives 57 after
		/// truncation; with no host the fallback is 20.
		/// </summary>
		private void CalcMinWidth(object sender, EventArgs e) 
		{
			SizeF res;

			if ( this.grid != null )
			{
				Graphics graph = Graphics.FromHwnd(this.grid.FindForm().Handle);
				res = graph.MeasureString( this.HeaderText, this.ColumnFont );
				graph.Dispose();
			}
			else if ( this.gridview != null )
			{
				Graphics graph = Graphics.FromHwnd(this.gridview.FindForm().Handle);
				res = graph.MeasureString( this.HeaderText, this.ColumnFont );
				graph.Dispose();
			}
			else
			{
				res = new SizeF(20,12);
			}

			if ( res.Width < 20 ) 
			{
				this.MinWidth = 20;
			}
			else
			{
				this.MinWidth = (int) res.Width;
			}
		}
	}
}
