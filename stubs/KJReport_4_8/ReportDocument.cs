// Stand-in for the report printing library that frmMain.PrintList calls; no registry serves it.
// It prints for real, with only the members that the program uses: the titles, a header row of
// the visible columns' names at their widths, then one line per row of the view, page by page.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

namespace KJReport_4_8 {
	public enum ColumnJustification {
		Left,
		Right
	}

	public class ReportColumn {
		public string MappingName;
		public string Name;
		public int Width = 100;
		public bool Visible = true;
		public ColumnJustification Align = ColumnJustification.Left;
		public string Format;

		/// <summary>
		/// The cell's text: the value through the composite Format, or its own text.
		/// </summary>
		public string Text(object A_Value) {
			if(A_Value == null || A_Value == DBNull.Value) {
				return string.Empty;
			}
			return string.IsNullOrEmpty(Format) ? A_Value.ToString() : string.Format(Format, A_Value);
		}
	}

	public class ReportDocument : PrintDocument {
		public string Title = string.Empty;
		public string SubTitle = string.Empty;
		public string UpTitleRight = string.Empty;
		public string FooterLeft = string.Empty;
		public Font Font = new Font("Times New Roman", 8.0F);
		public int MarginLeft = 50;
		public int MarginRight = 50;
		public int MarginTop = 50;
		public int MarginBottom = 50;
		public bool AutoDiscover;
		public List<ReportColumn> Columns = new List<ReportColumn>();
		private DataView m_DataSource;
		private int m_nRow;
		private int m_nPage;

		public DataView DataSource {
			get { return m_DataSource; }
			set {
				m_DataSource = value;
				if(AutoDiscover) {
					DoAutoDiscover(false);
				}
			}
		}

		/// <summary>
		/// Makes one column per column of the data source's table; with A_bKeep the columns already
		/// made keep their settings and only the missing ones are added.
		/// </summary>
		public void DoAutoDiscover(bool A_bKeep) {
			if(!A_bKeep) {
				Columns.Clear();
			}
			for(int i = Columns.Count; i < m_DataSource.Table.Columns.Count; i++) {
				ReportColumn col = new ReportColumn();
				col.MappingName = m_DataSource.Table.Columns[i].ColumnName;
				col.Name = m_DataSource.Table.Columns[i].Caption;
				Columns.Add(col);
			}
		}

		protected override void OnBeginPrint(PrintEventArgs e) {
			base.OnBeginPrint(e);
			m_nRow = 0;
			m_nPage = 0;
		}

		protected override void OnPrintPage(PrintPageEventArgs e) {
			base.OnPrintPage(e);
			Graphics g = e.Graphics;
			Rectangle area = Rectangle.FromLTRB(e.PageBounds.Left + MarginLeft, e.PageBounds.Top + MarginTop,
				e.PageBounds.Right - MarginRight, e.PageBounds.Bottom - MarginBottom);
			float line = Font.GetHeight(g);
			float y = area.Top;

			m_nPage++;
			using (Font bold = new Font(Font, FontStyle.Bold)) {
				StringFormat right = new StringFormat();
				right.Alignment = StringAlignment.Far;
				DrawText(g, UpTitleRight, Font, area.Right, y, right);
				y += line;
				DrawText(g, Title, bold, area.Left, y, null);
				y += bold.GetHeight(g);
				if(SubTitle.Length > 0) {
					DrawText(g, SubTitle, Font, area.Left, y, null);
					y += line;
				}
				y += line / 2;
				DrawLine(g, bold, area.Left, y, null);
				y += line;
				g.DrawLine(Pens.Black, area.Left, y, area.Right, y);
				while(m_nRow < m_DataSource.Count && y + 2 * line <= area.Bottom - line) {
					DrawLine(g, Font, area.Left, y, m_DataSource[m_nRow]);
					y += line;
					m_nRow++;
				}
				DrawText(g, FooterLeft, Font, area.Left, area.Bottom - line, null);
				DrawText(g, m_nPage.ToString(), Font, area.Right, area.Bottom - line, right);
			}
			e.HasMorePages = m_nRow < m_DataSource.Count;
		}

		/// <summary>
		/// One line of the visible columns at their widths, each text cut to its cell: the header
		/// when A_Row is null, else the row's values.
		/// </summary>
		private void DrawLine(Graphics g, Font A_Font, float x, float y, DataRowView A_Row) {
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);

			foreach(ReportColumn col in Columns) {
				if(!col.Visible) {
					continue;
				}
				bool bRight = col.Align == ColumnJustification.Right;
				format.Alignment = bRight ? StringAlignment.Far : StringAlignment.Near;
				string text = A_Row == null ? col.Name : col.Text(A_Row[col.MappingName]);
				while(text.Length > 0 && g.MeasureString(text, A_Font).Width > col.Width - 2) {
					text = text.Substring(0, text.Length - 1);
				}
				DrawText(g, text, A_Font, bRight ? x + col.Width - 2 : x, y, format);
				x += col.Width;
			}
		}

		/// <summary>
		/// Draws a text at a point in hundredths of an inch, ending there when A_Format's Alignment
		/// is Far. Mono's printing Graphics draws nothing for a text given a layout rectangle, and
		/// draws a text at a point in the printer's points where its PageUnit (hundredths of an
		/// inch) is meant, so there the text is scaled by 72/100; the preview needs no scaling.
		/// </summary>
		private void DrawText(Graphics g, string A_Text, Font A_Font, float x, float y, StringFormat A_Format) {
			if(!PrintController.IsPreview) {
				g.ScaleTransform(0.72F, 0.72F);
			}
			g.DrawString(A_Text, A_Font, Brushes.Black, x, y, A_Format);
			g.ResetTransform();
		}
	}
}
