using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Dalrilin
{
	/// <summary>
	/// DataGrid over a DataView; dataView follows every change of DataSource, and RowHeight sets
	/// the height of every row, in the grid and in each of its table styles.
	/// </summary>
	public class Grid : DataGrid
	{
		public class ColumnPaintCtrlArgs
		{
			public string strval;
			public Font font;
			public Brush draw;
			public StringFormat format;
			public object[] data;
			public DataColumn column;
			public Grid grid;
		}

		public delegate void ColumnPaintCtrlHandler( object sender, ColumnPaintCtrlArgs args );

		public DataView dataView;
		public bool Selectable = true;
		public string RegisterPrefsPath;
		public ColumnPaintCtrlHandler ColumnPaintCtrl;

		public Grid()
		{
			this.DataSourceChanged += new EventHandler( this.SetDataView );
			this.TableStyles.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler( this.SetStyleRowHeight );
		}

		/// <summary>
		/// The table whose columns the column styles' ListNumber indexes.
		/// </summary>
		public DataTable Connection
		{
			get
			{
				return this.dataView == null ? null : this.dataView.Table;
			}
		}

		public int RowHeight
		{
			get
			{
				return this.PreferredRowHeight;
			}
			set
			{
				this.PreferredRowHeight = value;
				this.SetStyleRowHeight( null, null );
			}
		}

		/// <summary>
		/// A read-only grid's view takes no new rows; Mono's DataGrid would otherwise start editing
		/// the absent new row of an empty view when the grid gets the focus.
		/// </summary>
		private void SetDataView( object sender, EventArgs e )
		{
			this.dataView = this.DataSource as DataView;

			if ( this.dataView != null && this.ReadOnly )
			{
				this.dataView.AllowNew = false;
			}
		}

		private void SetStyleRowHeight( object sender, EventArgs e )
		{
			foreach ( DataGridTableStyle style in this.TableStyles )
			{
				style.PreferredRowHeight = this.PreferredRowHeight;
			}
		}
	}
}
