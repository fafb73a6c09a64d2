/*
 * Demonstrates the Dalrilin columns by building a three-row in-memory table and binding a GridView
 * to a DataView of it. A TextColumn, DateColumn, ColorColumn and ImageColumn are mapped onto its
 * columns through one DataGridTableStyle. A text box sets a LIKE filter on the name column through
 * a Filter from a FilterColection over the grid's dataView, and a combo box picks the column the
 * grid sorts by.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dalrilin;

namespace DalrilinExample
{
	/// <summary>
	/// The library's example: a GridView over a small table with a text, a date, a colour and an
	/// image column, sorted by the chosen column and filtered through a FilterColection.
	/// </summary>
	public class Program : Form
	{
		private GridView grid = new GridView();
		private TextBox txtFilter = new TextBox();
		private ComboBox cbSort = new ComboBox();
		private Filter filter;

		[STAThread]
		public static void Main()
		{
			Application.Run( new Program() );
		}

		public Program()
		{
			DataTable table = new DataTable( "tabela" );
			table.Columns.Add( "Nazwa", typeof( string ) );
			table.Columns.Add( "Data", typeof( DateTime ) );
			// Colours are stored as ARGB integers from Color.ToArgb.
			table.Columns.Add( "Kolor", typeof( int ) );
			// Holds an index into the ImageList: 0 is the orange swatch and 1 the purple one.
			table.Columns.Add( "Ikona", typeof( int ) );
			table.Rows.Add( "Czerwony", new DateTime( 2024, 3, 1 ), Color.Red.ToArgb(), 0 );
			table.Rows.Add( "Zielony", new DateTime( 2023, 7, 15 ), Color.Green.ToArgb(), 1 );
			table.Rows.Add( "Niebieski", new DateTime( 2024, 1, 20 ), Color.Blue.ToArgb(), 0 );

			ImageList images = new ImageList();
			images.Images.Add( Swatch( Color.Orange ) );
			images.Images.Add( Swatch( Color.Purple ) );

			this.Text = "Dalrilin";
			this.ClientSize = new Size( 420, 200 );
			this.txtFilter.Dock = DockStyle.Top;
			this.cbSort.Dock = DockStyle.Top;
			this.cbSort.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbSort.Items.AddRange( new object[] { "Nazwa", "Data", "Kolor", "Ikona" } );
			this.grid.Dock = DockStyle.Fill;
			this.grid.ReadOnly = true;
			this.grid.RowHeadersVisible = false;
			// Docking is laid out from the last added control, so txtFilter sits at the very top,
			// cbSort below it, and the grid fills what remains.
			this.Controls.Add( this.grid );
			this.Controls.Add( this.cbSort );
			this.Controls.Add( this.txtFilter );

			this.grid.DataSource = new DataView( table );
			this.grid.RowHeight = 20;

			DataGridTableStyle style = new DataGridTableStyle();
			// The style applies only while its MappingName matches the bound table's name,
			// "tabela".
			style.MappingName = table.TableName;

			TextColumn text = new TextColumn( this.grid, this.Font );
			text.MappingName = "Nazwa";
			text.HeaderText = "Nazwa";
			text.Width = 120;
			style.GridColumnStyles.Add( text );

			DateColumn date = new DateColumn( this.grid, this.Font );
			date.MappingName = "Data";
			date.HeaderText = "Data";
			date.StringFormat = "yyyy-MM-dd";
			date.Width = 90;
			style.GridColumnStyles.Add( date );

			ColorColumn color = new ColorColumn( this.grid );
			color.MappingName = "Kolor";
			color.HeaderText = "Kolor";
			color.Width = 60;
			style.GridColumnStyles.Add( color );

			ImageColumn image = new ImageColumn( this.grid, images );
			image.MappingName = "Ikona";
			image.HeaderText = "Ikona";
			image.ImageAlignment = StringAlignment.Center;
			image.Width = 60;
			style.GridColumnStyles.Add( image );

			this.grid.TableStyles.Add( style );

			// The single Filter that FilterChanged updates.
			this.filter = new FilterColection( this.grid.dataView ).Add();
			this.txtFilter.TextChanged += new EventHandler( this.FilterChanged );
			this.cbSort.SelectedIndexChanged += new EventHandler( this.SortChanged );
			// Setting SelectedIndex after the handler is attached fires SortChanged once, so the
			// grid starts sorted by Nazwa.
			this.cbSort.SelectedIndex = 0;
		}

		private static Bitmap Swatch( Color color )
		{
			Bitmap bitmap = new Bitmap( 16, 16 );
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			{
				g.Clear( color );
			}
			return bitmap;
		}

		private void FilterChanged( object sender, EventArgs e )
		{
			// Apostrophes are doubled to keep them inside the LIKE literal: "O'Neil" gives Nazwa
			// LIKE '%O''Neil%', and empty text clears the filter.
			this.filter.FilterString = this.txtFilter.Text == "" ? "" : "Nazwa LIKE '%" + this.txtFilter.Text.Replace( "'", "''" ) + "%'";
		}

		private void SortChanged( object sender, EventArgs e )
		{
			// The combo position is shifted by one: Nazwa at index 0 sets SortedColumn to 1.
			this.grid.SortedColumn = this.cbSort.SelectedIndex + 1;
			this.grid.MakeSort();
		}
	}
}
