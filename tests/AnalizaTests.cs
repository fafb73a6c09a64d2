extern alias Program;

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Dalrilin;
using Program::AnalizaSprzedazy;
using Program::System.Data.OleDb;
using Xunit;

namespace Tests
{
	/// <summary>
	/// frmMain on the sample database; the figures are those of stubs/db/sample.sql's comment.
	/// </summary>
	public class AnalizaTests
	{
		public static frmMain Otworz( DateTime od, DateTime @do, string typyDok = "d1.dok_Typ IN (2,4)", string kontrahenci = "",
			int magazyn = 0, bool naLata = false )
		{
			OleDbConnection polaczenie = Okna.Polaczenie();
			frmMain okno = new frmMain( ref polaczenie, od, @do, typyDok, "FS, PA", "", "", kontrahenci, 0, 0, magazyn, naLata );
			okno.Show();
			GridView grid = Okna.Kontrolka<GridView>( okno, "myResultGrid" );
			Okna.Czekaj( () => grid.dataView.Count > 0 );
			return okno;
		}

		public static DataRowView Wiersz( Form okno, string symbol )
		{
			GridView grid = Okna.Kontrolka<GridView>( okno, "myResultGrid" );
			return grid.dataView.Cast<DataRowView>().Single( w => (string) w["w_Symbol"] == symbol );
		}

		static decimal[] Liczby( DataRowView wiersz, params string[] kolumny )
		{
			return kolumny.Select( k => Convert.ToDecimal( wiersz[k] ) ).ToArray();
		}

		public static string Razem( Form okno, string etykieta )
		{
			return Okna.Kontrolka<Label>( okno, etykieta ).Text;
		}

		[Fact]
		public void OkresOdPolowyMiesiacaMaKolumneKazdegoMiesiacaISumyPodKolumnami()
		{
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ) ) )
			{
				GridView grid = Okna.Kontrolka<GridView>( okno, "myResultGrid" );
				Assert.Equal( 6, grid.dataView.Count );
				Assert.Equal( new[] { "Rozchód - I 2024", "Rozchód - II 2024", "Rozchód - III 2024" },
					grid.TableStyles[0].GridColumnStyles.Cast<DataGridColumnStyle>().Where( c => c.MappingName.StartsWith( "w_DynCol" ) ).Select( c => c.HeaderText ) );
				string[] kolumny = { "w_StanPoczatkowy", "w_DynCol0", "w_DynCol1", "w_DynCol2", "w_Rozchod", "w_Przychod", "w_StanBiezacy" };
				Assert.Equal( new decimal[] { 134, 5, 7, 4, 16, 50, 168 }, Liczby( Wiersz( okno, "T-001" ), kolumny ) );
				Assert.Equal( new decimal[] { 40, 8, 0, 2, 10, 12, 42 }, Liczby( Wiersz( okno, "T-002" ), kolumny ) );
				Assert.Equal( ( 174m ).ToString( "0.000" ), Razem( okno, "lStanPoczatkowy" ) );
				Assert.Equal( ( 6m ).ToString( "0.000" ), Razem( okno, "lDynCol2" ) );
				Assert.Equal( ( 29m ).ToString( "0.000" ), Razem( okno, "lRozchod" ) );
				Assert.Equal( ( 72m ).ToString( "0.000" ), Razem( okno, "lPrzychod" ) );
				Assert.Equal( ( 217m ).ToString( "0.000" ), Razem( okno, "lStanBiezacy" ) );
			}
		}
	}
}
