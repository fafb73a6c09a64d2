/*
 * Unit tests for the Dalrilin grid library, with no database involved. Widok builds a three-row
 * table named "tabela", Styl wraps column styles in a table style mapped to it, and Kolumna makes
 * a plain text column. The tests cover sorting through MakeSort, chained filters, named
 * operations, row states and cell painting. For painting, Okno shows a filled grid in a form and
 * Obraz renders it into a bitmap so single pixels can be checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Dalrilin;
using Xunit;

namespace Tests
{
	public class DalrilinTests
	{
		/// <summary>
		/// The rows in Id order 1, 2, 3 have names b, c, a and amounts 1234.5, 2, 30, so sorting by
		/// name, by amount or by Id each gives a different order.
		/// </summary>
		internal static DataView Widok()
		{
			DataTable table = new DataTable( "tabela" );
			table.Columns.Add( "Id", typeof( int ) );
			table.Columns.Add( "Nazwa", typeof( string ) );
			table.Columns.Add( "Ilosc", typeof( decimal ) );
			table.Rows.Add( 1, "b", 1234.5m );
			table.Rows.Add( 2, "c", 2m );
			table.Rows.Add( 3, "a", 30m );
			return new DataView( table );
		}

		/// <summary>
		/// The style's MappingName must equal the table name "tabela", or the grid will not apply
		/// the style to the view.
		/// </summary>
		internal static DataGridTableStyle Styl( string tabela, params DataGridColumnStyle[] kolumny )
		{
			DataGridTableStyle styl = new DataGridTableStyle();
			styl.MappingName = tabela;
			styl.GridColumnStyles.AddRange( kolumny );
			return styl;
		}

		internal static DataGridColumnStyle Kolumna( string nazwa, string naglowek )
		{
			DataGridTextBoxColumn kolumna = new DataGridTextBoxColumn();
			kolumna.MappingName = nazwa;
			kolumna.HeaderText = naglowek;
			return kolumna;
		}

		[Fact]
		public void MakeSortSortujeWgNumeruNazwanejKolumnyIZglaszaZmiane()
		{
			GridView grid = new GridView();
			grid.DataSource = Widok();
			grid.TableStyles.Add( Styl( "tabela", Kolumna( "Id", "" ), Kolumna( "Nazwa", "Nazwa" ), Kolumna( "Ilosc", "Ilość" ) ) );
			int zmiany = 0;
			grid.SortChanged += ( s, e ) => zmiany++;

			// SortedColumn is an index into the table style. Column 1 is Nazwa, so row a (Id 3)
			// comes first.
			grid.SortedColumn = 1;
			grid.MakeSort();
			Assert.Equal( "Nazwa ASC", grid.dataView.Sort );
			Assert.Equal( 3, grid.dataView[0]["Id"] );

			grid.SortedColumn = 2;
			// Sorting descending by Ilosc orders 1234.5, 30, 2, which gives Ids 1, 3, 2.
			grid.SortAscent = false;
			grid.MakeSort();
			Assert.Equal( new object[] { 1, 3, 2 }, new[] { grid.dataView[0]["Id"], grid.dataView[1]["Id"], grid.dataView[2]["Id"] } );

			// Index 0 leaves the view unsorted. SortChanged fired once for each of the three
			// MakeSort calls.
			grid.SortedColumn = 0;
			grid.MakeSort();
			Assert.Equal( "", grid.dataView.Sort );
			Assert.Equal( 3, zmiany );
		}

		[Fact]
		public void FiltryLaczoneSaPrzezAndAPusteSiePomija()
		{
			DataView widok = Widok();
			// The collection is bound to widok and rewrites its RowFilter whenever any filter's
			// FilterString changes.
			FilterColection filtry = new FilterColection( widok );
			Filter nazwa = filtry.Add();
			Filter ilosc = filtry.Add();

			nazwa.FilterString = "Nazwa <> 'c'";
			ilosc.FilterString = "Ilosc > 10";
			// Each non-empty filter is wrapped in parentheses and joined with AND, so rows b
			// (1234.5) and a (30) pass.
			Assert.Equal( "(Nazwa <> 'c') AND (Ilosc > 10)", widok.RowFilter );
			Assert.Equal( 2, widok.Count );

			// An empty string and null both drop a filter. With no filters left, RowFilter is
			// empty and all three rows show.
			nazwa.FilterString = "";
			Assert.Equal( "(Ilosc > 10)", widok.RowFilter );
			ilosc.FilterString = null;
			Assert.Equal( "", widok.RowFilter );
			Assert.Equal( 3, widok.Count );
		}

		[Fact]
		public void OperacjeOdnajdywaneSaPoNazwieZWidocznosciaWKolejnosci()
		{
			List<string> wykonane = new List<string>();
			OperationColection operacje = new OperationColection();
			// Each operation carries a visibility array with one entry per index.
			operacje.Add( "Dodaj", () => wykonane.Add( "Dodaj" ), new[] { true, false } );
			operacje.Add( "Usun", () => wykonane.Add( "Usun" ), new[] { false, true } );
			operacje.Add( "Dodaj", () => wykonane.Add( "drugie" ), new[] { true, true } );

			// Two operations share the name "Dodaj". Lookup returns the first one added, so
			// "drugie" never runs.
			operacje["Dodaj"]();
			operacje["Usun"]();
			Assert.Equal( new[] { "Dodaj", "Usun" }, wykonane );
			// GetVisibilityTab(1) takes entry 1 of every array, in the order the operations were
			// added: false, true, true.
			Assert.Equal( new[] { false, true, true }, operacje.GetVisibilityTab( 1 ) );
			// An unknown name throws DalrilinException, and index 2 is past the two-entry arrays,
			// so it throws too.
			Assert.Throws<DalrilinException>( () => operacje["Brak"] );
			Assert.Throws<IndexOutOfRangeException>( () => operacje.GetVisibilityTab( 2 ) );
		}

		[Fact]
		public void StanyWierszyZachowujaSiePrzyZmianieRozmiaruAZakresJestPrzycinany()
		{
			GridRows wiersze = new GridRows( 3 );
			// The range 1 to 10 is clipped to the three rows, so only rows 1 and 2 become
			// Selected.
			wiersze.SetState( RowState.Selected, 1, 10 );
			Assert.Equal( new[] { RowState.Normal, RowState.Selected, RowState.Selected }, wiersze.State );

			// A range starting at 3 lies wholly past the end and changes nothing.
			wiersze.SetState( RowState.Normal, 3, 5 );
			// Resize(2) keeps the first two states, and Add appends a Normal one after them.
			wiersze.Resize( 2 );
			wiersze.Add( RowState.Normal );
			Assert.Equal( new[] { RowState.Normal, RowState.Selected, RowState.Normal }, wiersze.State );

			// With no range the state applies to every row. Resize(4) keeps those states, and the
			// new fourth row starts as Normal.
			wiersze.SetState( RowState.Selected );
			wiersze.Resize( 4 );
			Assert.Equal( new[] { RowState.Selected, RowState.Selected, RowState.Selected, RowState.Normal }, wiersze.State );
		}

		static Form Okno( Grid grid, DataView widok )
		{
			Form okno = new Form();
			okno.ClientSize = new Size( 500, 200 );
			grid.Dock = DockStyle.Fill;
			grid.ReadOnly = true;
			grid.RowHeadersVisible = false;
			okno.Controls.Add( grid );
			grid.DataSource = widok;
			// The form is shown so the grid is laid out before the tests add styles and paint it.
			okno.Show();
			return okno;
		}

		static Bitmap Obraz( Control grid )
		{
			Bitmap obraz = new Bitmap( grid.Width, grid.Height );
			// DrawToBitmap paints the control off screen, so unlike a screen capture it does not
			// need the window to be on top.
			grid.DrawToBitmap( obraz, new Rectangle( Point.Empty, grid.Size ) );
			return obraz;
		}

		[Fact]
		public void KolumnyGridViewRysujaTekstDateKolorIObraz()
		{
			DataView widok = Widok();
			// Data is typed object so row 1 can hold DBNull next to row 0's DateTime. The third
			// row is removed so that only two rows remain.
			widok.Table.Columns.Add( "Data", typeof( object ) );
			widok.Table.Columns.Add( "Kolor", typeof( int ) );
			widok.Table.Columns.Add( "Obraz", typeof( int ) );
			widok.Table.Rows[0].ItemArray = new object[] { 1, "b", 1234.5m, new DateTime( 2024, 3, 5 ), Color.Red.ToArgb(), 0 };
			widok.Table.Rows[1].ItemArray = new object[] { 2, "c", DBNull.Value, DBNull.Value, Color.Red.ToArgb(), 0 };
			widok.Table.Rows.RemoveAt( 2 );
			GridView grid = new GridView();
			grid.Selectable = false;
			List<string> teksty = new List<string>();
			// ColumnPaintCtrl receives the text of each painted cell. Distinct folds the repeats
			// that come from painting more than once.
			grid.ColumnPaintCtrl = ( s, a ) => teksty.Add( ( (DataGridColumnStyle) s ).MappingName + ":" + a.strval );

			using ( Form okno = Okno( grid, widok ) )
			{
				ImageList obrazy = new ImageList();
				Bitmap zielony = new Bitmap( 16, 16 );
				using ( Graphics g = Graphics.FromImage( zielony ) )
				{
					g.Clear( Color.Lime );
				}
				obrazy.Images.Add( zielony );

				TextColumn ilosc = new TextColumn( grid, grid.Font );
				ilosc.MappingName = "Ilosc";
				ilosc.HeaderText = "Ilość";
				ilosc.StringFormat = "{0:#,##0.000}";
				DateColumn data = new DateColumn( grid, grid.Font );
				data.MappingName = "Data";
				data.HeaderText = "Data";
				data.StringFormat = "d MMMM yyyy";
				// The Polish culture spells the month in the genitive, so 5 March 2024 prints as
				// "5 marca 2024".
				data.Culture = new CultureInfo( "pl-PL" );
				ColorColumn kolor = new ColorColumn( grid );
				kolor.MappingName = "Kolor";
				kolor.HeaderText = "Kolor";
				ImageColumn obraz = new ImageColumn( grid, obrazy );
				obraz.MappingName = "Obraz";
				obraz.HeaderText = "Obraz";
				obraz.ImageAlignment = StringAlignment.Center;
				grid.TableStyles.Add( Styl( "tabela", ilosc, data, kolor, obraz ) );
				ilosc.Width = 100;
				data.Width = 120;
				kolor.Width = 60;
				obraz.Width = 60;

				Bitmap rysunek = Obraz( grid );
				// GetCellBounds takes the row first, then the column. The tests sample the centre
				// of row 0's colour cell and image cell.
				Rectangle komorkaKoloru = grid.GetCellBounds( 0, 2 );
				Rectangle komorkaObrazu = grid.GetCellBounds( 0, 3 );

				// The second row's DBNull values draw no text.
				Assert.Equal( new[] { "Ilosc:" + 1234.5m.ToString( "#,##0.000" ), "Data:5 marca 2024" }, teksty.Distinct() );
				// The colour cell is filled with the ARGB value stored in the row. The image cell
				// draws image 0 of the list, a solid lime square, centred.
				Assert.Equal( Color.Red.ToArgb(), rysunek.GetPixel( komorkaKoloru.X + komorkaKoloru.Width / 2, komorkaKoloru.Y + komorkaKoloru.Height / 2 ).ToArgb() );
				Assert.Equal( Color.Lime.ToArgb(), rysunek.GetPixel( komorkaObrazu.X + komorkaObrazu.Width / 2, komorkaObrazu.Y + komorkaObrazu.Height / 2 ).ToArgb() );
			}
		}
	
		[Fact]
		public void DateColumnNaGridPodajeKolumneDanychDoKontroliRysowania()
		{
			DataView widok = Widok();
			widok.Table.Columns.Add( "Data", typeof( DateTime ) );
			widok.Table.Rows[0]["Data"] = new DateTime( 2024, 1, 2 );
			Grid grid = new Grid();
			List<string> teksty = new List<string>();
			grid.ColumnPaintCtrl = ( s, a ) => teksty.Add( a.column.ColumnName + ":" + a.strval );

			using ( Form okno = Okno( grid, widok ) )
			{
				// ListNumber 3 is set on a plain Grid. The callback reads a.column, the DataColumn
				// behind the cell, whose name is Data.
				DateColumn data = new DateColumn( grid, grid.Font );
				data.MappingName = "Data";
				data.HeaderText = "Data";
				data.ListNumber = 3;
				data.StringFormat = "yyyy-MM-dd";
				grid.TableStyles.Add( Styl( "tabela", data ) );
				Obraz( grid );

				// Only row 0 holds a date, so a single text comes back, formatted as yyyy-MM-dd.
				Assert.Equal( new[] { "Data:2024-01-02" }, teksty.Distinct() );
			}
		}
	
		[Fact]
		public void ArrowColumnWskazujeBiezacyWiersz()
		{
			GridView grid = new GridView();
			using ( Form okno = Okno( grid, Widok() ) )
			{
				ArrowColumn strzalka = new ArrowColumn( grid );
				strzalka.MappingName = "Id";
				strzalka.HeaderText = "";
				strzalka.Width = 20;
				DataGridTableStyle styl = Styl( "tabela", strzalka, Kolumna( "Nazwa", "Nazwa" ) );
				styl.HeaderBackColor = Color.Gray;
				styl.HeaderForeColor = Color.Yellow;
				grid.TableStyles.Add( styl );
				// The current cell is in row 1. The arrow column paints with the table style's
				// header colours: yellow on the current row, grey background on the others.
				grid.CurrentCell = new DataGridCell( 1, 1 );

				Bitmap rysunek = Obraz( grid );
				Rectangle biezaca = grid.GetCellBounds( 1, 0 );
				Rectangle inna = grid.GetCellBounds( 2, 0 );
				Assert.Equal( Color.Yellow.ToArgb(), rysunek.GetPixel( biezaca.X + biezaca.Width / 2, biezaca.Y + biezaca.Height / 2 ).ToArgb() );
				Assert.Equal( Color.Gray.ToArgb(), rysunek.GetPixel( inna.X + inna.Width / 2, inna.Y + inna.Height / 2 ).ToArgb() );
			}
		}
	}
}
