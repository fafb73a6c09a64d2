/*
 * Drives the sales analysis window frmMain end to end against the sample database. Otworz builds
 * the window over an open connection with a date range and filters, shows it, and returns only
 * after Okna.Gotowa holds. The tests then read grid rows through Wiersz and Liczby and the total
 * labels through Razem. Menus are run with PerformClick and dialogs through Okna.Modalne. Output
 * is checked on the clipboard, in a print preview, in a PDF read back with pdftotext, and in
 * settings stored in the registry. Tests that depend on stored settings call Okna.CzyscRejestr
 * first, so values saved by earlier runs cannot leak in.
 */
extern alias Program;

using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dalrilin;
using System.Drawing.Printing;
using KJReport_4_8;
using Microsoft.Win32;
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
		/// <summary>
		/// By default it selects document types 2 and 4, has no contractor condition, uses magazyn
		/// 0 and makes one column per month; naLata switches to one column per year. The connection
		/// is passed by ref as the frmMain constructor takes it. The window is returned only after
		/// Okna.Gotowa holds, so callers always see a filled grid.
		/// </summary>
		public static frmMain Otworz( DateTime od, DateTime @do, string typyDok = "d1.dok_Typ IN (2,4)", string kontrahenci = "",
			int magazyn = 0, bool naLata = false )
		{
			OleDbConnection polaczenie = Okna.Polaczenie();
			frmMain okno = new frmMain( ref polaczenie, od, @do, typyDok, "FS, PA", "", "", kontrahenci, 0, 0, magazyn, naLata );
			okno.Show();
			Okna.Czekaj( () => Okna.Gotowa( okno ) );
			return okno;
		}

		public static DataRowView Wiersz( Form okno, string symbol )
		{
			GridView grid = Okna.Kontrolka<GridView>( okno, "myResultGrid" );
			// Single throws when the symbol is missing or appears twice, so each symbol must match
			// exactly one row of the grid's current view, after any filter.
			return grid.dataView.Cast<DataRowView>().Single( w => (string) w["w_Symbol"] == symbol );
		}

		static decimal[] Liczby( DataRowView wiersz, params string[] kolumny )
		{
			// Each named cell goes through Convert.ToDecimal in the order given, so the expected
			// arrays line up position by position with the column list.
			return kolumny.Select( k => Convert.ToDecimal( wiersz[k] ) ).ToArray();
		}

		public static string Razem( Form okno, string etykieta )
		{
			// Totals are compared as the label's text, so the tests format their expected values
			// with "0.000" in the current culture before comparing.
			return Okna.Kontrolka<Label>( okno, etykieta ).Text;
		}

		[Fact]
		public void OkresOdPolowyMiesiacaMaKolumneKazdegoMiesiacaISumyPodKolumnami()
		{
			// The range 15 January to 10 March still gives three month columns even though the
			// first and last months are partial.
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ) ) )
			{
				GridView grid = Okna.Kontrolka<GridView>( okno, "myResultGrid" );
				Assert.Equal( 6, grid.dataView.Count );
				Assert.Equal( new[] { "Rozchód - I 2024", "Rozchód - II 2024", "Rozchód - III 2024" },
					grid.TableStyles[0].GridColumnStyles.Cast<DataGridColumnStyle>().Where( c => c.MappingName.StartsWith( "w_DynCol" ) ).Select( c => c.HeaderText ) );
				string[] kolumny = { "w_StanPoczatkowy", "w_DynCol0", "w_DynCol1", "w_DynCol2", "w_Rozchod", "w_Przychod", "w_StanBiezacy" };
				// T-001 traced: opening stock 134, month sales 5 + 7 + 4 = 16 in w_Rozchod,
				// receipts 50, and closing stock 134 - 16 + 50 = 168.
				Assert.Equal( new decimal[] { 134, 5, 7, 4, 16, 50, 168 }, Liczby( Wiersz( okno, "T-001" ), kolumny ) );
				// T-002 traced: 8 + 0 + 2 = 10 sold, and 40 - 10 + 12 = 42 left.
				Assert.Equal( new decimal[] { 40, 8, 0, 2, 10, 12, 42 }, Liczby( Wiersz( okno, "T-002" ), kolumny ) );
				// The labels sum every row. Closing stock is 174 - 29 + 72 = 217, and lDynCol2 is
				// T-001's 4 plus T-002's 2 = 6.
				Assert.Equal( ( 174m ).ToString( "0.000" ), Razem( okno, "lStanPoczatkowy" ) );
				Assert.Equal( ( 6m ).ToString( "0.000" ), Razem( okno, "lDynCol2" ) );
				Assert.Equal( ( 29m ).ToString( "0.000" ), Razem( okno, "lRozchod" ) );
				Assert.Equal( ( 72m ).ToString( "0.000" ), Razem( okno, "lPrzychod" ) );
				Assert.Equal( ( 217m ).ToString( "0.000" ), Razem( okno, "lStanBiezacy" ) );
			}
		}
	
		[Fact]
		public void MagazynIKontrahentZawezajaRozchod()
		{
			string[] kolumny = { "w_StanPoczatkowy", "w_DynCol0", "w_DynCol1", "w_DynCol2", "w_Rozchod", "w_Przychod", "w_StanBiezacy" };
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ), magazyn: 1 ) )
			{
				// With magazyn 1, T-001 keeps its receipts of 50, but its opening stock drops to
				// 104 and its March sale drops out: 5 + 7 = 12 sold and 104 - 12 + 50 = 142.
				Assert.Equal( new decimal[] { 104, 5, 7, 0, 12, 50, 142 }, Liczby( Wiersz( okno, "T-001" ), kolumny ) );
			}
			// The contractor condition is passed as raw SQL on kh__Kontrahent. With contractor 1,
			// only T-001's January sale of 5 remains.
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ), kontrahenci: "kh__Kontrahent.kh_Id IN (1)" ) )
			{
				Assert.Equal( new decimal[] { 5, 0, 0, 5 }, Liczby( Wiersz( okno, "T-001" ), "w_DynCol0", "w_DynCol1", "w_DynCol2", "w_Rozchod" ) );
			}
		}

		[Fact]
		public void OkresOdPolowyRokuMaKolumneKazdegoRoku()
		{
			// With naLata the columns are years: 6 in 2023 plus 22 in 2024 gives the total of 28.
			// The second column's header then carries the year alone.
			using ( frmMain okno = Otworz( new DateTime( 2023, 6, 15 ), new DateTime( 2024, 3, 1 ), naLata: true ) )
			{
				Assert.Equal( new decimal[] { 6, 22, 28 }, Liczby( Wiersz( okno, "T-001" ), "w_DynCol0", "w_DynCol1", "w_Rozchod" ) );
				Assert.Equal( "Rozchód - 2024", Okna.Kontrolka<GridView>( okno, "myResultGrid" ).TableStyles[0].GridColumnStyles["w_DynCol1"].HeaderText );
			}
		}

		[Fact]
		public void MenuUporzadkujSortujeListeTakzeWgKolumnyMiesiaca()
		{
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ) ) )
			{
				GridView grid = Okna.Kontrolka<GridView>( okno, "myResultGrid" );
				// Before any menu is used, K-001 is the first row.
				Assert.Equal( "K-001", grid.dataView[0]["w_Symbol"] );
				// mnNazwa sorts by name, and mnMalejaco then reverses the direction on the same
				// key.
				Okna.Menu( okno, "mnNazwa" ).PerformClick();
				Assert.Equal( "Czekolada", grid.dataView[0]["w_Nazwa"] );
				Okna.Menu( okno, "mnMalejaco" ).PerformClick();
				Assert.Equal( "Zestaw prezentowy", grid.dataView[0]["w_Nazwa"] );
				// Choosing a month column keeps the descending direction, so T-001 with its 7 in
				// February comes before T-003.
				Okna.Menu( okno, "mnDynCol1" ).PerformClick();
				Assert.Equal( new[] { "T-001", "T-003" }, new[] { grid.dataView[0]["w_Symbol"], grid.dataView[1]["w_Symbol"] } );
				// Only one sort-key item is ticked at a time, while the direction item keeps its
				// tick across key changes.
				Assert.True( Okna.Menu( okno, "mnDynCol1" ).Checked );
				Assert.False( Okna.Menu( okno, "mnNazwa" ).Checked );
				Assert.True( Okna.Menu( okno, "mnMalejaco" ).Checked );
			}
		}

		[Fact]
		public void FiltrZawezaListeISumyAUsuniecieGoPrzywraca()
		{
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ) ) )
			{
				GridView grid = Okna.Kontrolka<GridView>( okno, "myResultGrid" );
				// Okna.Modalne gets the click that opens frmFilter and runs the steps inside it.
				// Symbol "T-00" and name "ok" together leave only T-002.
				Okna.Modalne<frmFilter>( () => Okna.Menu( okno, "mnFilter" ).PerformClick(), filtr =>
				{
					filtr.txtSymbol.Text = "T-00";
					filtr.txtNazwa.Text = "ok";
					Okna.Kontrolka<Button>( filtr, "cmdOK" ).PerformClick();
				} );
				Assert.Equal( "T-002", Assert.Single( grid.dataView.Cast<DataRowView>() )["w_Symbol"] );
				// The totals follow the filter: 40 and 10 are T-002's own figures.
				Assert.Equal( ( 40m ).ToString( "0.000" ), Razem( okno, "lStanPoczatkowy" ) );
				Assert.Equal( ( 10m ).ToString( "0.000" ), Razem( okno, "lRozchod" ) );

				// Removing the filter brings back all six rows and the full opening total of 174.
				Okna.Menu( okno, "mnDeleteFilter" ).PerformClick();
				Assert.Equal( 6, grid.dataView.Count );
				Assert.Equal( ( 174m ).ToString( "0.000" ), Razem( okno, "lStanPoczatkowy" ) );
			}
		}

		[Fact]
		public void SiatkaPokazujeWierszePoSortowaniuIPoUsunieciuFiltraBezWierszy()
		{
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ) ) )
			{
				GridView grid = Okna.Kontrolka<GridView>( okno, "myResultGrid" );
				// Update paints the grid before the first capture, so the comparison starts from
				// what is really on screen.
				grid.Update();
				string przed = Obraz( grid );
				Okna.Menu( okno, "mnMalejaco" ).PerformClick();
				// The screen is captured until it differs from before. This proves the grid
				// repainted after the sort, not only that its view changed.
				Okna.Czekaj( () => Obraz( grid ) != przed );

				Okna.Modalne<frmFilter>( () => Okna.Menu( okno, "mnFilter" ).PerformClick(), filtr =>
				{
					filtr.txtNazwa.Text = "brak takiej nazwy";
					Okna.Kontrolka<Button>( filtr, "cmdOK" ).PerformClick();
				} );
				// A filter that matches no name must leave no visible rows. Removing it must bring
				// all six rows back to the screen, not just to the view.
				Okna.Czekaj( () => grid.VisibleRowCount == 0 );
				Okna.Menu( okno, "mnDeleteFilter" ).PerformClick();
				Okna.Czekaj( () => grid.VisibleRowCount == 6 );
			}
		}

		/// <summary>
		/// The control as it is painted on the screen.
		/// </summary>
		static string Obraz( Control kontrolka )
		{
			// CopyFromScreen reads the real screen, so the window must be shown and not covered.
			// The bitmap is saved as BMP and turned into base64 only to get a string that compares
			// pixel for pixel.
			using ( System.Drawing.Bitmap obraz = new System.Drawing.Bitmap( kontrolka.Width, kontrolka.Height ) )
			using ( System.Drawing.Graphics g = System.Drawing.Graphics.FromImage( obraz ) )
			using ( MemoryStream strumien = new MemoryStream() )
			{
				g.CopyFromScreen( kontrolka.PointToScreen( System.Drawing.Point.Empty ), System.Drawing.Point.Empty, obraz.Size );
				obraz.Save( strumien, System.Drawing.Imaging.ImageFormat.Bmp );
				return Convert.ToBase64String( strumien.ToArray() );
			}
		}

		[Fact]
		public void KopiujDajeListeWBiezacejKolejnosci()
		{
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ) ) )
			{
				Okna.Menu( okno, "mnKopiuj" ).PerformClick();
				// The copy goes through the system clipboard as tab-separated text with CRLF line
				// ends. Empty entries are dropped, so a trailing line break does not count as a
				// row.
				string[] wiersze = Clipboard.GetText().Split( new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries );
				// The header uses column captions, with one column per month between opening stock
				// and total sales.
				Assert.Equal( "Symbol\tNazwa\tStan początkowy\tRozchód - I 2024\tRozchód - II 2024\tRozchód - III 2024\tRozchód-razem\tPrzychód\tStan bieżący", wiersze[0] );
				// Seven lines means the header plus six rows, with K-001 first, as in the grid's
				// current order.
				Assert.Equal( 7, wiersze.Length );
				Assert.StartsWith( "K-001\tZestaw prezentowy\t", wiersze[1] );
			}
		}

		[Fact]
		public void PodgladWydrukuPokazujeKolumnyZUstawien()
		{
			Okna.CzyscRejestr();
			// Print settings are written before the window opens. Nazwa 0 hides the name column,
			// Rozchod2 1 shows the second month column only, and OrientacjaPozioma 1 gives
			// landscape pages.
			RegistryKey klucz = Registry.CurrentUser.CreateSubKey( DataInterface.AppRegistryPath + @"\Parametry\Wydruk" );
			klucz.SetValue( "Nazwa", 0 );
			klucz.SetValue( "Rozchod2", 1 );
			klucz.SetValue( "OrientacjaPozioma", 1 );
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ) ) )
			{
				ReportDocument raport = null;
				// The preview dialog is modal, so the document is taken and the dialog closed
				// inside the callback; raport is read only after Modalne returns.
				Okna.Modalne<PrintPreviewDialog>( () => Okna.Menu( okno, "mnPrintPreview" ).PerformClick(), podglad =>
				{
					raport = (ReportDocument) podglad.Document;
					podglad.Close();
				} );
				Assert.Equal( new[] { "Symbol", "Stan pocz.", " II 2024", "Rozchód-razem", "Przychód", "Stan bieżący" },
					raport.Columns.Where( c => c.Visible ).Select( c => c.Name ) );
				Assert.True( raport.DefaultPageSettings.Landscape );
				// PreviewPrintController renders pages into memory instead of sending them to a
				// printer, and the whole report must fit on a single page.
				PreviewPrintController strony = new PreviewPrintController();
				raport.PrintController = strony;
				raport.Print();
				Assert.Single( strony.GetPreviewPageInfo() );
			}
		}

		[Fact]
		public void WydrukNaDrukarceMaNaglowekIWierszeListyZLiczbami()
		{
			Okna.CzyscRejestr();
			// The print is expected as a PDF in the PDF folder of the user profile. Only files
			// written after poczatek count, with one second of slack for coarse file times.
			DirectoryInfo katalog = new DirectoryInfo( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.UserProfile ), "PDF" ) );
			DateTime poczatek = DateTime.Now.AddSeconds( -1 );
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ) ) )
			{
				Okna.Menu( okno, "mnPrint" ).PerformClick();
			}
			string tekst = null;
			// The folder is polled until a new PDF gives text containing the header. Tekst returns
			// null while the file cannot yet be read, which keeps the polling going.
			Okna.Czekaj( () =>
			{
				katalog.Refresh();
				FileInfo plik = katalog.Exists ? katalog.GetFiles( "*.pdf" ).Where( f => f.LastWriteTime > poczatek ).FirstOrDefault() : null;
				tekst = plik == null ? null : Tekst( plik.FullName );
				return tekst != null && tekst.Contains( "Stan bieżący" );
			} );
			// The numbers are joined with " +" so the pattern accepts any run of spaces between
			// layout columns. For T-001 they are opening 134, total sold 16, receipts 50 and
			// closing 168, with no month columns by default.
			string liczby = string.Join( " +", new[] { 134m, 16m, 50m, 168m }.Select( l => l.ToString( "#,##0.000" ) ) );
			Assert.Matches( "Symbol +Nazwa +Stan pocz\\. +Rozchód-razem +Przychód +Stan bieżący", tekst );
			Assert.Matches( "T-001 +Woda mineralna +" + liczby, tekst );
			// Six lines start, after the layout's leading spaces, with a product symbol: one line
			// per row.
			Assert.Equal( 6, tekst.Split( '\n' ).Count( w => System.Text.RegularExpressions.Regex.IsMatch( w, "^ *[TUOK]-00" ) ) );
		}

		static string Tekst( string pdf )
		{
			// -layout keeps each table row on its own line, and the final - sends the text to
			// standard output.
			ProcessStartInfo start = new ProcessStartInfo( "pdftotext", "-layout \"" + pdf + "\" -" );
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			using ( Process proces = Process.Start( start ) )
			{
				// Output is read to the end before WaitForExit, so a full pipe cannot stall the
				// child process. A non-zero exit code returns null, which callers treat as not
				// ready yet.
				string tekst = proces.StandardOutput.ReadToEnd();
				proces.WaitForExit();
				return proces.ExitCode == 0 ? tekst : null;
			}
		}

		[Fact]
		public void RozmiarOknaWysokoscWierszaISzerokoscKolumnyWracajaZRejestru()
		{
			// With the registry cleared, the first window starts from defaults. Closing it must
			// store the window size, row height and column width, and the second window must read
			// them back.
			Okna.CzyscRejestr();
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ) ) )
			{
				GridView grid = Okna.Kontrolka<GridView>( okno, "myResultGrid" );
				okno.Size = new System.Drawing.Size( 820, 530 );
				grid.RowHeight = 31;
				grid.TableStyles[0].GridColumnStyles["w_Nazwa"].Width = 222;
				okno.Close();
			}
			using ( frmMain okno = Otworz( new DateTime( 2024, 1, 15 ), new DateTime( 2024, 3, 10 ) ) )
			{
				GridView grid = Okna.Kontrolka<GridView>( okno, "myResultGrid" );
				Assert.Equal( new System.Drawing.Size( 820, 530 ), okno.Size );
				Assert.Equal( 31, grid.RowHeight );
				Assert.Equal( 222, grid.TableStyles[0].GridColumnStyles["w_Nazwa"].Width );
			}
		}
	}
}
