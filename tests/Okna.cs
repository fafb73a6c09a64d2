extern alias Program;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using Dalrilin;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Program::AnalizaSprzedazy;
using Program::System.Data.OleDb;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Helpers for driving the program's windows: the sample database's connection, the controls
	/// of a form by name, and the handling of a modal window while its caller waits.
	/// </summary>
	static class Okna
	{
		public static OleDbConnection Polaczenie()
		{
			OleDbConnection polaczenie = new OleDbConnection( ConfigurationManager.AppSettings["Polaczenie"] );
			polaczenie.Open();
			return polaczenie;
		}

		public static void CzyscRejestr()
		{
			Registry.CurrentUser.DeleteSubKeyTree( DataInterface.AppRegistryPath, false );
		}

		public static T Kontrolka<T>( Control okno, string nazwa ) where T : Control
		{
			return (T) okno.Controls.Find( nazwa, true ).Single();
		}

		public static ToolStripMenuItem Menu( Form okno, string nazwa )
		{
			return Pozycje( okno.MainMenuStrip.Items ).Single( p => p.Name == nazwa );
		}

		static IEnumerable<ToolStripMenuItem> Pozycje( ToolStripItemCollection pozycje )
		{
			foreach ( ToolStripMenuItem pozycja in pozycje.OfType<ToolStripMenuItem>() )
			{
				yield return pozycja;
				foreach ( ToolStripMenuItem podrzedna in Pozycje( pozycja.DropDownItems ) )
				{
					yield return podrzedna;
				}
			}
		}

		/// <summary>
		/// Runs otworz, which shows a modal window of type T, and hands that window to obsluz once
		/// it is shown; obsluz must close it.
		/// </summary>
		public static void Modalne<T>( Action otworz, Action<T> obsluz, Func<T, bool> ktore = null ) where T : Form
		{
			Exception blad = null;
			bool obsluzone = false;
			Timer timer = new Timer();

			timer.Interval = 50;
			timer.Tick += ( s, e ) =>
			{
				T okno = Application.OpenForms.OfType<T>().FirstOrDefault( f => f.Visible && ( ktore == null || ktore( f ) ) );
				if ( okno == null || obsluzone )
				{
					return;
				}
				obsluzone = true;
				timer.Stop();
				try
				{
					obsluz( okno );
				}
				catch ( Exception ex )
				{
					blad = ex;
					okno.Close();
				}
			};
			timer.Start();
			otworz();
			timer.Dispose();
			if ( blad != null )
			{
				throw new Exception( "Modal " + typeof( T ).Name, blad );
			}
			if ( !obsluzone )
			{
				throw new Exception( typeof( T ).Name + " was not shown" );
			}
		}

		/// <summary>
		/// Whether a list window has its rows: loading fills the grid and ends by hiding the wait
		/// panel, with no message pumped after that.
		/// </summary>
		public static bool Gotowa( Form lista )
		{
			return Kontrolka<GridView>( lista, "myResultGrid" ).Count > 0 && !Kontrolka<Panel>( lista, "panelWait" ).Visible;
		}

		/// <summary>
		/// Ticks the rows of a list window (frmTowary, frmKontrahenci) whose column holds one of the
		/// values, then confirms the choice with Wybierz.
		/// </summary>
		public static void Wybierz( Form lista, string kolumna, params string[] wartosci )
		{
			GridView grid = Kontrolka<GridView>( lista, "myResultGrid" );
			foreach ( DataRowView wiersz in grid.dataView )
			{
				wiersz["w_IsSelect"] = wartosci.Contains( (string) wiersz[kolumna] ) ? 1 : 0;
			}
			Menu( lista, "mnWybierz" ).PerformClick();
		}

		/// <summary>
		/// Pumps messages until warunek holds, for at most 20 seconds.
		/// </summary>
		public static void Czekaj( Func<bool> warunek )
		{
			DateTime koniec = DateTime.Now.AddSeconds( 20 );
			while ( !warunek() )
			{
				if ( DateTime.Now > koniec )
				{
					throw new TimeoutException();
				}
				Application.DoEvents();
				System.Threading.Thread.Sleep( 10 );
			}
		}
	}
}
