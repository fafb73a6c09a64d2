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
				g.DrawString(UpTitleRight, Font, Brushes.Black, new RectangleF(area.Left, y, area.Width, line), right);
				y += line;
				g.DrawString(Title, bold, Brushes.Black, area.Left, y);
				y += bold.GetHeight(g);
				if(SubTitle.Length > 0) {
					g.DrawString(SubTitle, Font, Brushes.Black, area.Left, y);
					y += line;
				}
				y += line / 2;
				DrawLine(g, bold, area.Left, y, line, null);
				y += line;
				g.DrawLine(Pens.Black, area.Left, y, area.Right, y);
				while(m_nRow < m_DataSource.Count && y + 2 * line <= area.Bottom - line) {
					DrawLine(g, Font, area.Left, y, line, m_DataSource[m_nRow]);
					y += line;
					m_nRow++;
				}
				g.DrawString(FooterLeft, Font, Brushes.Black, area.Left, area.Bottom - line);
				g.DrawString(m_nPage.ToString(), Font, Brushes.Black, new RectangleF(area.Left, area.Bottom - line, area.Width, line), right);
			}
			e.HasMorePages = m_nRow < m_DataSource.Count;
		}

		/// <summary>
		/// One line of the visible columns at their widths: the header when A_Row is null, else the
		/// row's values.
		/// </summary>
		private void DrawLine(Graphics g, Font A_Font, float x, float y, float A_Height, DataRowView A_Row) {
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);

			foreach(ReportColumn col in Columns) {
				if(!col.Visible) {
					continue;
				}
				format.Alignment = col.Align == ColumnJustification.Right ? StringAlignment.Far : StringAlignment.Near;
				string text = A_Row == null ? col.Name : col.Text(A_Row[col.MappingName]);
				g.DrawString(text, A_Font, Brushes.Black, new RectangleF(x, y, col.Width - 2, A_Height), format);
				x += col.Width;
			}
		}
	}
}
