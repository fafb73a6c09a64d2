/*
 * Draws a read-only grid column whose cell value is shown as a colour swatch, owned by either a
 * Grid or a GridView passed to the constructor. Every Paint overload goes to PrintColor.
 * PrintColor paints the row background from the selection state and odd/even row, reads the value
 * (with a fallback to the owner's dataView), parses optional format text and then draws the
 * swatch. WidthChanged clamps the width to MinWidth and saves it in the registry, and
 * HeaderTextChanged resets MinWidth.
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
	/// <summary>
	/// Read-only column that draws the row's integer value as a 20-pixel ARGB colour swatch with a
	/// black border.
	/// </summary>
	public class ColorColumn : DataGridColumnStyle
	{
		/// <summary>
		/// Floor that CheckWidth enforces on Width; CalcMinWidth sets it back to 20.
		/// </summary>
		private int MinWidth = 20;
		/// <summary>
		/// Only one owner is set by the Grid and GridView constructors; the PropertyDescriptor
		/// constructor leaves both null and hooks no events.
		/// </summary>
		public Grid grid;
		public GridView gridview;
		/// <summary>
		/// Column index into the owner's dataView row, used only when GetColumnValueAtRow throws.
		/// </summary>
		public int ListNumber;
		/// <summary>
		/// Subtracted from the cell width before the swatch is centred.
		/// </summary>
		public int CellPadding;
		/// <summary>
		/// Name of a gridview dataView column holding "Color={...} Style={...}" text, read only
		/// through gridview.
		/// </summary>
		public string FormatMappingName;

		public ColorColumn( PropertyDescriptor pcol ) : base(pcol)
		{
		}

		public ColorColumn(Grid grid)
		{
			this.grid = grid;

			this.Init();
		}

		public ColorColumn(GridView grid)
		{
			this.gridview = grid;
			this.Init();
		}

		private void Init()
		{
			// These handlers are hooked only through Init, so width clamping and saving happen
			// only for the Grid and GridView constructors.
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
		/// Row height comes from the Grid first, then the GridView, and 12 when neither owner is
		/// set.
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
			// The preferred width is the fixed 20-pixel swatch width, whatever the value.
			return new Size(20, this.GetMinimumHeight());
		}

		private void PrintColor(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum)
		{	
			FontStyle style = FontStyle.Regular;

			bool Selected = false;

			// A Grid counts only its current cell's row as selected, while a multiselect GridView
			// looks the row up in SelectedRowsId.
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

				// Odd rows take the alternating colour, so row 3 uses AlternatingBackColor and row
				// 4 uses BackColor.
				if ( ( RowNum & 1 ) == 1 )
				{
					BackBrush = new SolidBrush(this.DataGridTableStyle.AlternatingBackColor);
				}
				else
				{
					BackBrush = new SolidBrush(this.DataGridTableStyle.BackColor);
				}
			}

			// The background is filled before the value is read, so a null or failed read still
			// repaints the cell.
			g.FillRectangle(BackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height );
			BackBrush.Dispose();

			object val;

			try 
			{
				val = this.GetColumnValueAtRow (Source, RowNum); 
			}
			catch  (Exception exc) 
			{
				exc.Source = exc.Source;		// to avoid the warning

				// this is a condition that occurs when the given row
				// is in the editing state
				try 
				{
					// The fallback tries the Grid's view first, then the GridView's, and gives
					// null if both fail.
					val = this.grid.dataView [RowNum][this.ListNumber];
				}
				catch ( Exception inexc )
				{
					inexc.Source = inexc.Source;		// to avoid the warning

					try
					{
						val = this.gridview.dataView [RowNum][this.ListNumber];
					}
					catch 
					{ 
						val = null; 
					}
				}
			}

			if ( !string.IsNullOrEmpty(FormatMappingName) )
			{
				try
				{
					// The Color and Style text is parsed as in DateColumn, but only the colour
					// matters here since no text is drawn; failures are swallowed.
					string colstatus = this.gridview.dataView [RowNum][this.FormatMappingName].ToString(); 

					string color = "Color={";

					if ( colstatus.Contains( color ) == true )
					{
						int fi = colstatus.IndexOf(color) + color.Length;
						int fe = colstatus.IndexOf("}", fi);
						SolidBrush ColorBrush = new SolidBrush(Color.FromArgb( int.Parse( colstatus.Substring( fi, fe-fi ).Trim().Replace("#",""), System.Globalization.NumberStyles.HexNumber ) ) );
						TxtBrush.Dispose();
						TxtBrush = ColorBrush;
					}

					string style1 = "Style={";
					// Without "Style={", IndexOf gives -1 and fi2 becomes 6, so the search starts
					// partway into the text; a bad range throws and is swallowed by the catch.
					int fi2 = colstatus.IndexOf(style1) + style1.Length;
					int fe2 = colstatus.IndexOf("}", fi2);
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

			if ( val != null ) 
			{
				// Null and DBNull values leave only the background.
				if ( val != DBNull.Value )
				{
					int colVal = 0;

					// A value that does not parse as int leaves colVal 0, which draws a fully
					// transparent swatch.
					int.TryParse(val.ToString(), out colVal);

					// FromArgb(int) reads the value as 0xAARRGGBB, so -16776961 (0xFF0000FF) gives
					// opaque blue.
					SolidBrush rectBrush = new SolidBrush( Color.FromArgb( colVal ));
					// The swatch is centred on the padded width: Bounds.Width 100, padding 10 puts
					// it at X + 35.
					RectangleF rectf = new RectangleF( Bounds.X + (Bounds.Width-this.CellPadding)/2-10, Bounds.Y+1, 20, Bounds.Height-3);

					// The swatch starts one pixel below the top and is three pixels shorter than
					// the cell, which keeps the border inside the row.
					using ( Pen pen = new Pen(Color.Black) )
					{
						g.FillRectangle(rectBrush, rectf.X, rectf.Y, rectf.Width, rectf.Height);
						g.DrawRectangle(pen, rectf.X, rectf.Y, rectf.Width, rectf.Height);
					}
					rectBrush.Dispose();
				}
			}
			TxtBrush.Dispose();
		}

		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			CurrencyManager Source, 
			int RowNum)
		{
			// The AlignToRight flag and any passed brushes are ignored; colours come from the
			// table style.
			PrintColor(g, Bounds, Source, RowNum);
		}

		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			CurrencyManager Source, 
			int RowNum, 
			Boolean AlignToRight)
		{
			PrintColor(g, Bounds, Source, RowNum);		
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
			PrintColor(g, Bounds, Source, RowNum);
		}

		private void CheckWidth(object sender, EventArgs e) 
		{
			// Setting Width here raises WidthChanged again, but the second call finds Width at
			// least MinWidth and stops.
			if(this.Width < this.MinWidth ) 
			{
				this.Width = this.MinWidth;
			}

			// The width is stored under HKEY_CURRENT_USER at RegisterPrefsPath, with the header
			// text as the value name, so columns with the same header overwrite each other.
			if ( this.grid != null && this.grid.RegisterPrefsPath != null && this.grid.RegisterPrefsPath != "" )
			{
				System.Diagnostics.Debug.Write(
					this.grid.RegisterPrefsPath + " " + this.HeaderText + ".Width = " + this.Width.ToString(), 
					"Dalrilin.ColorColumn.CheckWidth" );

				// CreateSubKey opens the key, or creates it if it does not yet exist, before the
				// value is written.
				RegistryKey regkey = Registry.CurrentUser.CreateSubKey( this.grid.RegisterPrefsPath );
				regkey.SetValue( this.HeaderText, this.Width );
				regkey.Close();
			}

			if ( this.gridview != null && this.gridview.RegisterPrefsPath != null && this.gridview.RegisterPrefsPath != "" )
			{
				System.Diagnostics.Debug.Write(
					this.gridview.RegisterPrefsPath + " " + this.HeaderText + ".Width = " + this.Width.ToString(), 
					this.HeaderText );

				RegistryKey regkey = Registry.CurrentUser.CreateSubKey( this.gridview.RegisterPrefsPath );
				regkey.SetValue( this.HeaderText, this.Width );
				regkey.Close();
			}
		}

		/// <summary>
		/// Runs on HeaderTextChanged; it does not apply the new minimum to Width until the next
		/// width change.
		/// </summary>
		private void CalcMinWidth(object sender, EventArgs e) 
		{
			// A fixed 20 by 12 size, so MinWidth is always 20 whatever the header text.
			SizeF res = new SizeF(20,12);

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
