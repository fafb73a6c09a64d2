/*
 * Init sets the column size, from the largest ImageList image or from the given dimensions, and
 * wires the width clamp and the header-based minimum width. DrawImage fills the row background,
 * reads the cell value and chooses an ImageList entry or decodes bytes. The decoded image is
 * rescaled to the column size before it is aligned inside the padded cell. Widths are saved under
 * the host's RegisterPrefsPath in HKEY_CURRENT_USER. Edit and Abort do nothing, and Commit always
 * reports success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

namespace Dalrilin
{
	/// <summary>
	/// Class for displaying an image in a DataGridColumnStyle: a read-only column that draws an
	/// ImageList entry chosen by an integer value, or an image decoded from a byte array.
	/// </summary>
	public class ImageColumn : DataGridColumnStyle
	{
		/// <summary>
		/// Enforced by CheckWidth; CalcMinWidth sets it to the largest of 20, the header width and
		/// the image width.
		/// </summary>
		private int MinWidth = 20;
		public Grid grid;
		public GridView gridview;
		public int ListNumber;
		private Size colsize;
		public StringAlignment ImageAlignment;
		public int CellPadding;
		/// <summary>
		/// When set, cell values are indexes into this list; when null, byte-array values are
		/// decoded instead.
		/// </summary>
		public ImageList Images;
		public string FormatMappingName;

		public ImageColumn(PropertyDescriptor pcol) 
			: base(pcol)
		{
		}

		public ImageColumn(Grid grid, ImageList images)
		{
			this.grid = grid;
			Init(images, 0, 0);
		}

		public ImageColumn(GridView grid, ImageList images)
		{
			this.gridview = grid;
			Init(images, 0, 0);
		}

		public ImageColumn(GridView grid, int imageWidth, int imageHeight)
		{
			this.gridview = grid;
			Init(null, imageWidth, imageHeight);
		}


		/// <summary>
		/// Width and height start from the arguments and are raised separately to the largest
		/// dimensions in the list. For example, images of 16x16 and 24x20 with 0,0 give a 24x20
		/// colsize.
		/// </summary>
		private void Init(ImageList images, int imageWidth, int imageHeight)
		{
			int maxWidth = imageWidth;
			int maxHeight = imageHeight;

			if ( images != null )
			{
				this.Images = images;

				for (int i=0; i<this.Images.Images.Count; i++) 
				{
					if ( maxWidth < this.Images.Images[i].Width )
					{
						maxWidth = this.Images.Images[i].Width;
					}

					if ( maxHeight < this.Images.Images[i].Height ) 
					{
						maxHeight = this.Images.Images[i].Height;
					}
				}
			}

			this.colsize = new Size(maxWidth, maxHeight );

			this.WidthChanged += new EventHandler(this.CheckWidth);
			this.HeaderTextChanged += new EventHandler(this.CalcMinWidth);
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
		/// Rows are at least as tall as the tallest list image, or the height passed in.
		/// </summary>
		protected override int GetMinimumHeight()
		{
			return this.colsize.Height;
		}

		protected override int GetPreferredHeight(Graphics g, object Value)
		{
			return this.GetMinimumHeight();
		}

		protected override Size GetPreferredSize(Graphics g, object Value)
		{
			return this.colsize;
		}

		private void DrawImage(Graphics g, Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum)
		{
			// The selection brush is created first and swapped for an alternating-row or plain
			// brush when the row is not selected; odd rows use AlternatingBackColor.
			SolidBrush fond = new SolidBrush(this.DataGridTableStyle.SelectionBackColor);
			bool Selected = false;

			if ( this.grid != null )
			{
				// A Grid compares only the current row; a selectable GridView in Multiselect mode
				// looks the row up in SelectedRowsId.
				Selected = this.grid.Selectable && rowNum == this.grid.CurrentCell.RowNumber;
			}
			else if ( this.gridview != null && this.gridview.Selectable )
			{
				Selected = this.gridview.Multiselect
					? this.gridview.SelectedRowsId.Contains(rowNum)
					: rowNum == this.gridview.CurrentCell.RowNumber;
			}
			
			if (!Selected)
			{
				fond.Dispose();
				if ( ( rowNum & 1 ) == 1 )
				{
					fond = new SolidBrush(this.DataGridTableStyle.AlternatingBackColor);
				}
				else 
				{
					fond = new SolidBrush(this.DataGridTableStyle.BackColor);
				}
			}

			g.FillRectangle(fond, bounds.X, bounds.Y, bounds.Width, bounds.Height );
			fond.Dispose();

			object val = null;

			try 
			{
				// On failure the value is read from the GridView's dataView by ListNumber, and it
				// stays null if that also fails.
				val = this.GetColumnValueAtRow(source, rowNum); 
			}
			catch (Exception e)
			{
				e.Source = e.Source;		// to avoid the warning

				// this is a condition that occurs when the given row
				// is in the editing state
				try 
				{
					val = this.gridview.dataView[rowNum][this.ListNumber];
				} 
				catch
				{ 
					val = null; 
				}
			}

			if (val != null  &  !Convert.IsDBNull(val))
			{
				int imageValue = 0;
				byte[] imageBytes = null;

				// The runtime type name picks the path. Int16, Int32 and Int64 become an image
				// index, with Int64 narrowed to int. A byte array is kept for decoding. Any other
				// type shows a message box and draws nothing more.
				string type = val.GetType().ToString();

				switch ( type )
				{
					case "System.Int16":
						imageValue = (short) val;
						break;
					case "System.Int32":
						imageValue = (int) val;
						break;
					case "System.Int64":
						imageValue = (int) (long) val;
						break;
					case "System.Byte[]":
						imageBytes = (byte[]) val;
						break;
					default:
						System.Windows.Forms.MessageBox.Show("Unknown type of number in ImageColumn");
						return;
				}

				if ( this.Images != null )
				{
					// With a list set, the index must fall in 0 to Count-1 or DalrilinException is
					// thrown naming the header. A byte-array value leaves the index at 0.
					if ( imageValue < 0 || imageValue >= this.Images.Images.Count )
					{
						throw new DalrilinException("Images index in column '" + this.HeaderText + "' is out of range");
					}
				}

				int X = bounds.X + this.CellPadding;
				// Padding is taken from both sides of the width: a 60-pixel cell with CellPadding
				// 4 gives W = 52, starting at X+4.
				int W = bounds.Width - (2 * this.CellPadding);
				int Y = bounds.Y;
				int H = bounds.Height;
				int startX = X;
				int startY = Y;

				Image imGraph = null;

				if ( this.Images != null )
				{
					imGraph = this.Images.Images[imageValue];
				}
				else if ( imageBytes != null && !Convert.IsDBNull( imageBytes ) )
				{
					using ( MemoryStream ms = new MemoryStream( imageBytes ) )
					{
						// The decoded image is redrawn into a colsize bitmap with high-quality
						// bicubic settings. The TileFlipXY wrap mode stops edge pixels from
						// blending with empty space outside the source while scaling.
						imGraph = Image.FromStream( ms );
					
						Rectangle dRect = new Rectangle(0, 0, this.colsize.Width, this.colsize.Height);
						Bitmap bm = new Bitmap( this.colsize.Width, this.colsize.Height );
						// The bitmap takes the source image's resolution so that scaling starts
						// from matching DPI.
						bm.SetResolution( imGraph.HorizontalResolution, imGraph.VerticalResolution );
						using ( Graphics grph = Graphics.FromImage( bm ) )
						{
							grph.CompositingMode = CompositingMode.SourceCopy;
							grph.CompositingQuality = CompositingQuality.HighQuality;
							grph.InterpolationMode = InterpolationMode.HighQualityBicubic;
							grph.SmoothingMode = SmoothingMode.HighQuality;
							grph.PixelOffsetMode = PixelOffsetMode.HighQuality;

							using ( ImageAttributes wrapMode = new ImageAttributes() ) 
							{
								wrapMode.SetWrapMode( WrapMode.TileFlipXY );
								grph.DrawImage( imGraph,
												dRect,
												0, 0, imGraph.Width, imGraph.Height,
												GraphicsUnit.Pixel, 
												wrapMode );

							}

							// From here imGraph is the scaled bitmap; the stream-decoded image is
							// disposed.
							imGraph.Dispose();
							imGraph = bm;
						}
					}
				}
				if ( imGraph != null )
				{
					// An image taller than the cell is clipped to H; a shorter one is centered, so
					// a 16-pixel image in a 22-pixel cell starts 3 pixels down. Width is handled
					// the same way, except that narrower images follow ImageAlignment and Near
					// leaves startX unchanged.
					int w = imGraph.Width;
					int h = imGraph.Height;

					if ( H < h )
					{
						h = H;
					}
					else
					{
						startY += (H - h) / 2;
					}

					if ( W < w )
					{
						w = W;
					}
					else
					{
						if ( this.ImageAlignment == StringAlignment.Center ) 
						{
							startX += (W - w) / 2;
						}
						else if ( this.ImageAlignment == StringAlignment.Far ) 
						{
							startX += W - w;
						}
					}

					// Decoded bitmaps are drawn scaled into w by h; list images are drawn unscaled
					// and clipped to that rectangle.
					if ( imageBytes != null )
					{
						g.DrawImage( imGraph, startX, startY, w, h );
					}
					else
					{
						g.DrawImageUnscaledAndClipped( imGraph, new Rectangle( startX, startY, w, h ) );
					}

					if ( imGraph != null )
					{
						imGraph.Dispose();
						imGraph = null;
					}
				}
			}
		}

		/// <summary>
		/// All three Paint overloads ignore the alignment flag and the supplied brushes and route
		/// to DrawImage.
		/// </summary>
		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			System.Windows.Forms.CurrencyManager Source, 
			int RowNum)
		{
			this.DrawImage(g, Bounds, Source, RowNum);
		}

		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			System.Windows.Forms.CurrencyManager Source, 
			int RowNum, 
			Boolean AlignToRight)
		{
			this.DrawImage(g, Bounds, Source, RowNum);		
		}

		protected override void Paint(
			System.Drawing.Graphics g, 
			System.Drawing.Rectangle Bounds, 
			System.Windows.Forms.CurrencyManager Source, 
			int RowNum, 
			Brush BackBrush, 
			Brush ForeBrush, 
			Boolean AlignToRight)
		{
			this.DrawImage(g, Bounds, Source, RowNum);
		}

		/// <summary>
		/// Clamps the width to MinWidth, then stores it under the registry path of whichever host
		/// is set, Grid first, as a value named by the header text.
		/// </summary>
		private void CheckWidth(object sender, EventArgs e) 
		{
			if(this.Width < this.MinWidth ) 
			{
				this.Width = this.MinWidth;
			}

			string regPath = string.Empty;
			if ( this.grid != null )
			{
				regPath = this.grid.RegisterPrefsPath;
			}
			else if ( this.gridview != null )
			{
				regPath = this.gridview.RegisterPrefsPath;
			}
			if ( !string.IsNullOrEmpty(regPath) )
			{
				RegistryKey regkey = Registry.CurrentUser.CreateSubKey( regPath );
				regkey.SetValue( this.HeaderText, this.Width );
				regkey.Close();
			}
		}

		/// <summary>
		/// The header is measured in the host's own font. A 35.4-pixel header over 24-pixel-wide
		/// images gives 35, and a 12-pixel header over 16-pixel images gives 20.
		/// </summary>
		private void CalcMinWidth(object sender, EventArgs e) 
		{
			SizeF res;

			if ( this.grid != null )
			{
				Graphics graph = Graphics.FromHwnd(this.grid.FindForm().Handle);
				res = graph.MeasureString( this.HeaderText, this.grid.Font );
				graph.Dispose();
			}
			else if ( this.gridview != null )
			{
				Graphics graph = Graphics.FromHwnd(this.gridview.FindForm().Handle);
				res = graph.MeasureString( this.HeaderText, this.gridview.Font );
				graph.Dispose();
			}
			else
			{
				res = new SizeF(20,12);
			}

			if ( res.Width < 20 && this.colsize.Width < 20 ) 
			{
				this.MinWidth = 20;
			}
			else if ( res.Width < this.colsize.Width )
			{
				this.MinWidth = this.colsize.Width;
			}
			else
			{
				this.MinWidth = (int) res.Width;
			}
		}
	}
}
