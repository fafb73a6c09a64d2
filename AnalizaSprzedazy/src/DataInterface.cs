using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;

using Dalrilin;

namespace AnalizaSprzedazy {
	/// <summary>
	/// Wspólne funkcje dostępu do danych i ustawień programu.
	/// </summary>
	public static class DataInterface {
		/// <summary>
		/// Klucz programu w gałęzi HKEY_CURRENT_USER.
		/// </summary>
		public const string AppRegistryPath = @"Software\AnalizaSprzedazy";

		#region Dane
		/// <summary>
		/// Wykonanie zapytania i zwrócenie jego wierszy z podanymi kolumnami, w podanej kolejności.
		/// </summary>
		/// <param name="A_Connection">Obiekt połączenia do bazy.</param>
		/// <param name="A_strSQL">Treść zapytania.</param>
		/// <param name="A_Kolumny">Nazwy kolumn wyniku.</param>
		public static DataView GetDataView(OleDbConnection A_Connection, string A_strSQL, params string[] A_Kolumny) {
			DataTable wynik = new DataTable("tabela");
			DataTable tabela = new DataTable();

			using (OleDbDataAdapter adapter = new OleDbDataAdapter(A_strSQL, A_Connection)) {
				adapter.Fill(tabela);
			}
			foreach(string nazwa in A_Kolumny) {
				wynik.Columns.Add(nazwa, tabela.Columns[nazwa].DataType);
			}
			wynik.BeginLoadData();
			foreach(DataRow wiersz in tabela.Rows) {
				object[] wartosci = new object[A_Kolumny.Length];
				for(int i = 0; i < A_Kolumny.Length; i++) {
					wartosci[i] = wiersz[A_Kolumny[i]];
				}
				wynik.Rows.Add(wartosci);
			}
			wynik.EndLoadData();
			return new DataView(wynik);
		}
		#endregion

		#region Teksty
		/// <summary>
		/// Numer miesiąca zapisany cyframi rzymskimi, np. 4 - "IV".
		/// </summary>
		public static string RomeNameOfMonth(int A_nMiesiac) {
			string[] nazwy = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI", "XII" };

			return nazwy[A_nMiesiac - 1];
		}
		/// <summary>
		/// Wiersze listy w bieżącej kolejności i z bieżącym filtrem, jako wiersze tekstu z polami
		/// rozdzielonymi tabulatorem, pod wierszem nagłówków kolumn.
		/// </summary>
		/// <param name="A_Grid">Siatka z listą.</param>
		/// <param name="A_strPominKolumne">Kolumna pomijana w tekście.</param>
		public static string TableToString(GridView A_Grid, string A_strPominKolumne) {
			StringBuilder tekst = new StringBuilder();
			GridColumnStylesCollection kolumny = A_Grid.TableStyles[0].GridColumnStyles;
			string separator = string.Empty;

			foreach(DataGridColumnStyle kolumna in kolumny) {
				if(kolumna.MappingName != A_strPominKolumne) {
					tekst.Append(separator + kolumna.HeaderText);
					separator = "\t";
				}
			}
			tekst.Append("\r\n");
			for(int i = 0; i < A_Grid.dataView.Count; i++) {
				separator = string.Empty;
				foreach(DataGridColumnStyle kolumna in kolumny) {
					if(kolumna.MappingName != A_strPominKolumne) {
						tekst.Append(separator + A_Grid.dataView[i][kolumna.MappingName].ToString());
						separator = "\t";
					}
				}
				tekst.Append("\r\n");
			}
			return tekst.ToString();
		}
		#endregion
	}
}
