/*
 * Tests of DataInterface helpers and the print settings window: Roman month names, the clipboard
 * text built from a grid's view, the DataView loaded from a query, and frmParametry's choices
 * saved to the registry and read back.
 */
extern alias Program;

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Dalrilin;
using Microsoft.Win32;
using Program::AnalizaSprzedazy;
using Xunit;

namespace Tests
{
	public class ProgramTests
	{
		[Fact]
		public void MiesiacePodpisaneSaCyframiRzymskimi()
		{
			// Months map to Roman numerals, so 4 is IV and 9 is IX.
			Assert.Equal( new[] { "I", "IV", "IX", "XII" },
				new[] { DataInterface.RomeNameOfMonth( 1 ), DataInterface.RomeNameOfMonth( 4 ), DataInterface.RomeNameOfMonth( 9 ), DataInterface.RomeNameOfMonth( 12 ) } );
		}

		[Fact]
		public void TekstDoSchowkaMaNaglowkiIWierszeWidokuBezPominietejKolumny()
		{
			GridView grid = new GridView();
			grid.DataSource = DalrilinTests.Widok();
			grid.TableStyles.Add( DalrilinTests.Styl( "tabela", DalrilinTests.Kolumna( "Id", "" ),
				DalrilinTests.Kolumna( "Nazwa", "Nazwa" ), DalrilinTests.Kolumna( "Ilosc", "Ilość" ) ) );
			// The text follows the view's sort and filter: Nazwa DESC without Id 2 leaves b, then
			// a.
			grid.dataView.Sort = "Nazwa DESC";
			grid.dataView.RowFilter = "Id <> 2";

			// The Id column is left out by name, and headers come from HeaderText. Cells are
			// tab-separated, every line ends with CRLF including the last, and amounts use plain
			// decimal ToString.
			Assert.Equal( "Nazwa\tIlość\r\nb\t" + 1234.5m + "\r\na\t" + 30m + "\r\n", DataInterface.TableToString( grid, "Id" ) );
		}

		[Fact]
		public void GetDataViewZwracaWierszeZapytaniaZNazwanymiKolumnamiWKolejnosci()
		{
			// Only the named columns are kept, in the order they are named rather than the SELECT
			// order, while rows keep the query's ORDER BY.
			DataView widok = DataInterface.GetDataView( Okna.Polaczenie(),
				"SELECT tw_Nazwa, tw_Id, tw_Symbol FROM tw__Towar WHERE tw_Rodzaj = 1 ORDER BY tw_Id", "tw_Symbol", "tw_Id" );

			Assert.Equal( new[] { "tw_Symbol", "tw_Id" }, widok.Table.Columns.Cast<DataColumn>().Select( k => k.ColumnName ) );
			Assert.Equal( new[] { "T-001", "T-002", "T-003", "T-004" }, widok.Cast<DataRowView>().Select( w => w[0] ) );
			// The returned view still accepts a RowFilter on the kept columns.
			widok.RowFilter = "tw_Id = 2";
			Assert.Equal( "T-002", Assert.Single( widok.Cast<DataRowView>() )["tw_Symbol"] );
		}

		[Fact]
		public void UstawieniaWydrukuWracajaZRejestru()
		{
			// With the registry cleared, the defaults are Symbol on, second month off and
			// portrait.
			Okna.CzyscRejestr();
			using ( frmParametry okno = new frmParametry() )
			{
				okno.Show();
				Assert.True( Okna.Kontrolka<CheckBox>( okno, "chSymbol" ).Checked );
				Assert.False( Okna.Kontrolka<CheckBox>( okno, "chRozchod2" ).Checked );
				Assert.True( Okna.Kontrolka<RadioButton>( okno, "rbPion" ).Checked );
				Okna.Kontrolka<CheckBox>( okno, "chSymbol" ).Checked = false;
				Okna.Kontrolka<CheckBox>( okno, "chRozchod2" ).Checked = true;
				Okna.Kontrolka<RadioButton>( okno, "rbPoziom" ).Checked = true;
				// OK saves the choices, and the second window reads them back; chNazwa, never
				// touched, keeps its default.
				Okna.Kontrolka<Button>( okno, "cmdOK" ).PerformClick();
			}
			using ( frmParametry okno = new frmParametry() )
			{
				okno.Show();
				Assert.False( Okna.Kontrolka<CheckBox>( okno, "chSymbol" ).Checked );
				Assert.True( Okna.Kontrolka<CheckBox>( okno, "chRozchod2" ).Checked );
				Assert.True( Okna.Kontrolka<CheckBox>( okno, "chNazwa" ).Checked );
				Assert.True( Okna.Kontrolka<RadioButton>( okno, "rbPoziom" ).Checked );
				Assert.False( Okna.Kontrolka<RadioButton>( okno, "rbPion" ).Checked );
			}
		}
	}
}
