using System;
using System.ComponentModel;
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

		/// <summary>
		/// The grid's data source, which dataView follows. A DataView's resets reach RefreshRows
		/// before the grid's own binding, which under Mono fails when an emptied view gets rows
		/// again and so ends the view's ListChanged there. A read-only grid's view takes no new
		/// rows; Mono's DataGrid would otherwise start editing the absent new row of an empty view
		/// when the grid gets the focus.
		/// </summary>
		public new object DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				DataView view = value as DataView;

				if ( view != this.dataView )
				{
					if ( this.dataView != null )
					{
						this.dataView.ListChanged -= new ListChangedEventHandler( this.RefreshRows );
					}

					if ( view != null )
					{
						view.ListChanged += new ListChangedEventHandler( this.RefreshRows );
					}
				}

				base.DataSource = value;
				this.dataView = view;

				if ( view != null && this.ReadOnly )
				{
					view.AllowNew = false;
				}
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
		/// Mono's DataGrid repaints no change of its view's Sort or RowFilter, and once the view has
		/// been empty it shows no rows again: after every reset of the view the grid's rows are
		/// refreshed from it and repainted.
		/// </summary>
		private void RefreshRows( object sender, ListChangedEventArgs e )
		{
			if ( e.ListChangedType == ListChangedType.Reset && this.IsHandleCreated )
			{
				this.BeginInvoke( new MethodInvoker( this.RefreshBinding ) );
			}
		}

		private void RefreshBinding()
		{
			( (CurrencyManager) this.BindingContext[this.DataSource, this.DataMember] ).Refresh();
			this.Invalidate();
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
