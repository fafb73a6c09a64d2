/*
 * Tests for the pick lists frmTowary and frmKontrahenci, the conditions window frmWarunki and the
 * program start, against the sample database. Input is simulated without a real mouse or keyboard.
 * Zdarzenie calls Control's protected On* handlers by reflection, and Shift sets the Shift entry
 * in the X11 key table. Kliknij and Spacja make a row current before sending the click or the
 * Space key. Kolumna reads one column of the grid's view as strings, so tick states and row orders
 * compare as arrays.
 */
extern alias Program;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalrilin;
using Program::AnalizaSprzedazy;
using Program::System.Data.OleDb;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The product and contractor lists, the conditions window and the start, on the sample
	/// database.
	/// </summary>
	public class ListyTests
	{
		static GridView Lista( Form okno )
		{
			// The form is shown before the grid is looked up, and the grid is returned only once
			// Okna.Gotowa holds.
			okno.Show();
			GridView grid = Okna.Kontrolka<GridView>( okno, "myResultGrid" );
			Okna.Czekaj( () => Okna.Gotowa( okno ) );
			return grid;
		}

		static void Zdarzenie( Control kontrolka, string metoda, EventArgs argumenty )
		{
			// NonPublic and Instance together find protected handlers declared on Control, such as
			// OnMouseClick and OnKeyDown. Invoke dispatches virtually, so the grid's own overrides
			// still run.
			typeof( Control ).GetMethod( metoda, BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( kontrolka, new object[] { argumenty } );
		}

		/// <summary>
		/// Holds Shift down, or lets it go, in Mono's X11 keyboard state, which Control.ModifierKeys
		/// reads.
		/// </summary>
		static void Shift( bool wcisniety )
		{
			object klawiatura = typeof( Control ).Assembly.GetType( "System.Windows.Forms.XplatUIX11" )
				.GetField( "Keyboard", BindingFlags.NonPublic | BindingFlags.Static ).GetValue( null );
			byte[] klawisze = (byte[]) klawiatura.GetType().GetField( "key_state_table", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( klawiatura );
			klawisze[(int) Keys.ShiftKey] = (byte) ( wcisniety ? 0x80 : 0 );
		}

		/// <summary>
		/// A click in the check column: the grid moves its current cell first, then the click
		/// arrives, as with the mouse.
		/// </summary>
		static void Kliknij( GridView grid, int wiersz, bool shift = false )
		{
			// Shift is released in finally, so a failing click cannot leave it held for later
			// tests.
			Shift( shift );
			try
			{
				grid.CurrentCell = new DataGridCell( wiersz, 0 );
				Rectangle komorka = grid.GetCellBounds( wiersz, 0 );
				// The click lands at the centre of the row's column-0 cell, which is the check
				// column.
				Zdarzenie( grid, "OnMouseClick", new MouseEventArgs( MouseButtons.Left, 1, komorka.X + komorka.Width / 2, komorka.Y + komorka.Height / 2, 0 ) );
			}
			finally
			{
				Shift( false );
			}
		}

		static void Spacja( GridView grid, int wiersz )
		{
			// The row is made current first, because the key acts on the current row.
			grid.CurrentCell = new DataGridCell( wiersz, 1 );
			Zdarzenie( grid, "OnKeyDown", new KeyEventArgs( Keys.Space ) );
		}

		static string[] Kolumna( GridView grid, string nazwa )
		{
			return grid.dataView.Cast<System.Data.DataRowView>().Select( w => w[nazwa].ToString() ).ToArray();
		}

		[Fact]
		public void TowaryZaznaczoneKliknieciemSpacjaLubWszystkieWracajaJakoIdentyfikatory()
		{
			OleDbConnection polaczenie = Okna.Polaczenie();
			using ( frmTowary okno = new frmTowary( ref polaczenie ) )
			{
				// Identyfikatory is set before the list is shown, which preselects product 2; it
				// appears as T-002 ticked.
				okno.Identyfikatory = new List<int> { 2 };
				GridView grid = Lista( okno );
				Okna.Menu( okno, "mnSymbol" ).PerformClick();
				Assert.Equal( new[] { "K-001", "O-001", "T-001", "T-002", "T-003", "U-001" }, Kolumna( grid, "w_Symbol" ) );
				Assert.Equal( new[] { "0", "0", "0", "1", "0", "0" }, Kolumna( grid, "w_IsSelect" ) );
				Okna.Menu( okno, "mnMalejaco" ).PerformClick();
				Assert.Equal( "U-001", grid.dataView[0]["w_Symbol"] );

				Okna.Menu( okno, "mnZaznaczWszystkie" ).PerformClick();
				Assert.DoesNotContain( "0", Kolumna( grid, "w_IsSelect" ) );
				Okna.Menu( okno, "mnOdznaczWszystkie" ).PerformClick();
				Assert.DoesNotContain( "1", Kolumna( grid, "w_IsSelect" ) );

				// Shift+click ticks the range from the row clicked before down to the one clicked.
				Kliknij( grid, 1 );
				Kliknij( grid, 4, true );
				Assert.Equal( new[] { "0", "1", "1", "1", "1", "0" }, Kolumna( grid, "w_IsSelect" ) );
				Okna.Menu( okno, "mnOdznaczWszystkie" ).PerformClick();

				// Clicking row 3 ticks it, Space ticks row 1, and Space twice on row 0 ticks it
				// and then unticks it.
				Kliknij( grid, 3 );
				Spacja( grid, 1 );
				Spacja( grid, 0 );
				Spacja( grid, 0 );
				Assert.Equal( new[] { "0", "1", "0", "1", "0", "0" }, Kolumna( grid, "w_IsSelect" ) );
				// mnWybierz closes the list with OK and returns the ticked ids in list order,
				// T-003 before T-001 in the descending list.
				Okna.Menu( okno, "mnWybierz" ).PerformClick();
				Assert.Equal( DialogResult.OK, okno.DialogResult );
				Assert.Equal( new[] { 3, 1 }, okno.Identyfikatory );
			}
		}

		[Fact]
		public void KontrahenciSortowaniWgRodzajuPoInnymSortowaniuIWybierani()
		{
			OleDbConnection polaczenie = Okna.Polaczenie();
			using ( frmKontrahenci okno = new frmKontrahenci( ref polaczenie ) )
			{
				// DOST1, id 3, starts out ticked.
				okno.Identyfikatory = new List<int> { 3 };
				GridView grid = Lista( okno );
				Okna.Menu( okno, "mnNazwa" ).PerformClick();
				Assert.Equal( new[] { "DOST1", "ODB2", "ODB1" }, Kolumna( grid, "w_Symbol" ) );
				// Sorting by kind depends on the sort applied before it: ODB2 still comes before
				// ODB1, as it did when sorted by name.
				Okna.Menu( okno, "mnRodzaj" ).PerformClick();
				Assert.Equal( new[] { "ODB2", "DOST1", "ODB1" }, Kolumna( grid, "w_Symbol" ) );
				Assert.True( Okna.Menu( okno, "mnRodzaj" ).Checked );
				Assert.False( Okna.Menu( okno, "mnNazwa" ).Checked );

				// Shift+click ticks the range from the row clicked before up to the one clicked.
				Spacja( grid, 1 );
				Kliknij( grid, 2 );
				Kliknij( grid, 0, true );
				Assert.Equal( new[] { "1", "1", "1" }, Kolumna( grid, "w_IsSelect" ) );
				// Back to the tick that was passed in, on DOST1.
				Spacja( grid, 0 );
				Spacja( grid, 2 );

				// Ticking ODB1 again leaves DOST1 and ODB1 ticked, which come back as ids 3 and 1.
				Spacja( grid, 2 );
				Okna.Menu( okno, "mnWybierz" ).PerformClick();
				Assert.Equal( new[] { 3, 1 }, okno.Identyfikatory );
			}
		}

		[Fact]
		public void WarunkiOtwierajaAnalizeZWybranymiFiltrami()
		{
			OleDbConnection polaczenie = Okna.Polaczenie();
			using ( frmWarunki okno = new frmWarunki( ref polaczenie ) )
			{
				okno.Show();
				// The test ticks only the first document type and the first kind, and sets the
				// group by its text.
				Okna.Kontrolka<DateTimePicker>( okno, "dtpDataOd" ).Value = new DateTime( 2024, 1, 15 );
				Okna.Kontrolka<DateTimePicker>( okno, "dtpDataDo" ).Value = new DateTime( 2024, 3, 10 );
				Okna.Kontrolka<CheckedListBox>( okno, "chlTypyDok" ).SetItemChecked( 0, true );
				Okna.Kontrolka<CheckedListBox>( okno, "chlRodzaje" ).SetItemChecked( 0, true );
				Okna.Kontrolka<ComboBox>( okno, "cbGrupa" ).Text = "Napoje";
				// Each list opens modally from its button. Okna.Gotowa is the readiness check that
				// must hold before Wybierz ticks the named symbols.
				Okna.Modalne<frmTowary>( () => Okna.Kontrolka<Button>( okno, "cmdTowary" ).PerformClick(),
					lista => Okna.Wybierz( lista, "w_Symbol", "T-001", "T-002", "U-001" ), Okna.Gotowa );
				Okna.Modalne<frmKontrahenci>( () => Okna.Kontrolka<Button>( okno, "cmdKontrahenci" ).PerformClick(),
					lista => Okna.Wybierz( lista, "w_Symbol", "ODB2" ), Okna.Gotowa );

				string[] symbole = null;
				decimal[] rozchod = null;
				// OK opens the analysis modally. Its figures are copied out and the window is
				// closed inside the callback.
				Okna.Modalne<frmMain>( () => Okna.Kontrolka<Button>( okno, "cmdOK" ).PerformClick(), analiza =>
				{
					GridView grid = Okna.Kontrolka<GridView>( analiza, "myResultGrid" );
					symbole = Kolumna( grid, "w_Symbol" );
					rozchod = Kolumna( grid, "w_Rozchod" ).Select( decimal.Parse ).ToArray();
					analiza.Close();
				}, Okna.Gotowa );
				// FS only, to ODB2: the February PA of T-001 and every sale of T-002 fall out; the
				// usługa U-001 is not a towar.
				Assert.Equal( new[] { "T-001", "T-002" }, symbole );
				Assert.Equal( new[] { 4m, 0m }, rozchod );
				// The conditions window stays open after the analysis closes.
				Assert.True( okno.Visible );

				Okna.Kontrolka<CheckedListBox>( okno, "chlTypyDok" ).SetItemChecked( 0, false );
				// With no document type ticked, OK shows some other form instead of an analysis,
				// and no frmMain is open while it is up. The predicate skips okno itself.
				Okna.Modalne<Form>( () => Okna.Kontrolka<Button>( okno, "cmdOK" ).PerformClick(), komunikat =>
				{
					Assert.Empty( Application.OpenForms.OfType<frmMain>() );
					komunikat.Close();
				}, f => f != okno );
			}
		}

		[Fact]
		public void StartPokazujeOknoWarunkow()
		{
			// Main runs inside Modalne, so the conditions window it shows can be checked and
			// closed; its warehouse box starts on "(wszystkie)".
			Okna.Modalne<frmWarunki>( () => Program::AnalizaSprzedazy.Program.Main(), okno =>
			{
				Assert.Equal( "(wszystkie)", Okna.Kontrolka<ComboBox>( okno, "cbMagazyn" ).Text );
				okno.Close();
			} );
		}
	}
}
