/*
 * Opens the database connection from the Polaczenie setting; if opening fails it shows an error
 * and exits, otherwise it runs the conditions window over that connection.
 */
using System;
using System.Configuration;
using System.Data.OleDb;
using System.Windows.Forms;

namespace AnalizaSprzedazy {
	/// <summary>
	/// Start programu: połączenie do bazy z ustawienia "Polaczenie" i okno warunków analizy.
	/// </summary>
	public static class Program {
		[STAThread]
		public static void Main() {
			OleDbConnection polaczenie = new OleDbConnection(ConfigurationManager.AppSettings["Polaczenie"]);

			Application.EnableVisualStyles();
			try {
				polaczenie.Open();
			} catch(Exception E) {
				MessageBox.Show("Nie można połączyć się z bazą danych.\n" + E.Message, "Błąd krytyczny", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The finally closes the connection even when the window's message loop throws.
			try {
				Application.Run(new frmWarunki(ref polaczenie));
			} finally {
				polaczenie.Close();
			}
		}
	}
}
