/*
 * Collects the conditions for a sales analysis and opens a frmMain analysis with them, then stays
 * open for the next run. On load it sets the period from the first of the current month to today
 * and fills the group, feature and warehouse lists from dictionary tables, each headed by an
 * "(wszystkie)" entry with id 0. The product and contractor buttons open selection dialogs on the
 * same connection and replace the stored id lists only when OK is chosen. On Analiza, checked list
 * positions are mapped to numbers and turned into "column IN (...)" fragments, with an empty
 * string wherever nothing is chosen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace AnalizaSprzedazy {
	/// <summary>
	/// Warunki analizy sprzedaży: okres, typy dokumentów, rodzaje elementów, towary, kontrahenci,
	/// grupa, cecha i magazyn. Okno zostaje otwarte dla kolejnych analiz.
	/// </summary>
	public class frmWarunki : Form {
		private Label lOkres;
		private DateTimePicker dtpDataOd;
		private DateTimePicker dtpDataDo;
		private Label lTypyDok;
		private CheckedListBox chlTypyDok;
		private Label lRodzaje;
		private CheckedListBox chlRodzaje;
		private Button cmdTowary;
		private Button cmdKontrahenci;
		private Label lGrupa;
		private ComboBox cbGrupa;
		private Label lCecha;
		private ComboBox cbCecha;
		private Label lMagazyn;
		private ComboBox cbMagazyn;
		private CheckBox chRozbicieNaLata;
		private Button cmdOK;
		private Button cmdCancel;

		/// <summary>
		/// The connection from the constructor, passed on by ref to frmTowary, frmKontrahenci and
		/// frmMain.
		/// </summary>
		private OleDbConnection m_Connection;
		// Typy dokumentów sprzedaży: symbole na liście i ich numery dok_Typ.
		private readonly string[] m_TypyDokSymbole = { "FS", "PA" };
		/// <summary>
		/// Index-parallel with m_TypyDokSymbole and with the item order of chlTypyDok: checking the
		/// second item gives dok_Typ 4 in the filter and "PA" in the description, so a new type
		/// needs an entry in all three.
		/// </summary>
		private readonly int[] m_TypyDok = { 2, 4 };
		// Rodzaje elementów w kolejności listy, jak w frmTowary.
		private readonly int[] m_Rodzaje = { 1, 2, 4, 8 };
		/// <summary>
		/// Chosen product ids; while empty, no product condition is sent, because WarunekIN returns
		/// an empty string for an empty list.
		/// </summary>
		private List<int> m_listTowary = new List<int>();
		private List<int> m_listKontrahenci = new List<int>();

		#region Konstruktor
		/// <summary>
		/// Utworzenie okna warunków.
		/// </summary>
		/// <param name="A_Connection">Obiekt połączenia do bazy.</param>
		public frmWarunki(ref OleDbConnection A_Connection) {
			InitializeComponent();
			m_Connection = A_Connection;
		}
		#endregion

		#region Kod generowany przez projektanta
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWarunki));
			this.lOkres = new System.Windows.Forms.Label();
			this.dtpDataOd = new System.Windows.Forms.DateTimePicker();
			this.dtpDataDo = new System.Windows.Forms.DateTimePicker();
			this.lTypyDok = new System.Windows.Forms.Label();
			this.chlTypyDok = new System.Windows.Forms.CheckedListBox();
			this.lRodzaje = new System.Windows.Forms.Label();
			this.chlRodzaje = new System.Windows.Forms.CheckedListBox();
			this.cmdTowary = new System.Windows.Forms.Button();
			this.cmdKontrahenci = new System.Windows.Forms.Button();
			this.lGrupa = new System.Windows.Forms.Label();
			this.cbGrupa = new System.Windows.Forms.ComboBox();
			this.lCecha = new System.Windows.Forms.Label();
			this.cbCecha = new System.Windows.Forms.ComboBox();
			this.lMagazyn = new System.Windows.Forms.Label();
			this.cbMagazyn = new System.Windows.Forms.ComboBox();
			this.chRozbicieNaLata = new System.Windows.Forms.CheckBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// lOkres
			//
			this.lOkres.Location = new System.Drawing.Point(12, 15);
			this.lOkres.Name = "lOkres";
			this.lOkres.Size = new System.Drawing.Size(90, 16);
			this.lOkres.Text = "Okres od - do:";
			//
			// dtpDataOd
			//
			this.dtpDataOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDataOd.Location = new System.Drawing.Point(108, 12);
			this.dtpDataOd.Name = "dtpDataOd";
			this.dtpDataOd.Size = new System.Drawing.Size(110, 20);
			this.dtpDataOd.TabIndex = 0;
			//
			// dtpDataDo
			//
			this.dtpDataDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDataDo.Location = new System.Drawing.Point(228, 12);
			this.dtpDataDo.Name = "dtpDataDo";
			this.dtpDataDo.Size = new System.Drawing.Size(110, 20);
			this.dtpDataDo.TabIndex = 1;
			//
			// lTypyDok
			//
			this.lTypyDok.Location = new System.Drawing.Point(12, 44);
			this.lTypyDok.Name = "lTypyDok";
			this.lTypyDok.Size = new System.Drawing.Size(160, 16);
			this.lTypyDok.Text = "Typy dokumentów:";
			//
			// chlTypyDok
			//
			this.chlTypyDok.CheckOnClick = true;
			this.chlTypyDok.Items.AddRange(new object[] {
				"FS - faktura sprzedaży",
				"PA - paragon"});
			this.chlTypyDok.Location = new System.Drawing.Point(12, 62);
			this.chlTypyDok.Name = "chlTypyDok";
			this.chlTypyDok.Size = new System.Drawing.Size(160, 64);
			this.chlTypyDok.TabIndex = 2;
			//
			// lRodzaje
			//
			this.lRodzaje.Location = new System.Drawing.Point(182, 44);
			this.lRodzaje.Name = "lRodzaje";
			this.lRodzaje.Size = new System.Drawing.Size(156, 16);
			this.lRodzaje.Text = "Rodzaje elementów:";
			//
			// chlRodzaje
			//
			this.chlRodzaje.CheckOnClick = true;
			this.chlRodzaje.Items.AddRange(new object[] {
				"towar",
				"usługa",
				"opakowanie",
				"komplet"});
			this.chlRodzaje.Location = new System.Drawing.Point(182, 62);
			this.chlRodzaje.Name = "chlRodzaje";
			this.chlRodzaje.Size = new System.Drawing.Size(156, 64);
			this.chlRodzaje.TabIndex = 3;
			//
			// cmdTowary
			//
			this.cmdTowary.Location = new System.Drawing.Point(12, 136);
			this.cmdTowary.Name = "cmdTowary";
			this.cmdTowary.Size = new System.Drawing.Size(160, 23);
			this.cmdTowary.TabIndex = 4;
			this.cmdTowary.Text = "&Towary...";
			this.cmdTowary.Click += new System.EventHandler(this.CmdTowaryClick);
			//
			// cmdKontrahenci
			//
			this.cmdKontrahenci.Location = new System.Drawing.Point(182, 136);
			this.cmdKontrahenci.Name = "cmdKontrahenci";
			this.cmdKontrahenci.Size = new System.Drawing.Size(156, 23);
			this.cmdKontrahenci.TabIndex = 5;
			this.cmdKontrahenci.Text = "&Kontrahenci...";
			this.cmdKontrahenci.Click += new System.EventHandler(this.CmdKontrahenciClick);
			//
			// lGrupa
			//
			this.lGrupa.Location = new System.Drawing.Point(12, 172);
			this.lGrupa.Name = "lGrupa";
			this.lGrupa.Size = new System.Drawing.Size(90, 16);
			this.lGrupa.Text = "Grupa:";
			//
			// cbGrupa
			//
			this.cbGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGrupa.Location = new System.Drawing.Point(108, 169);
			this.cbGrupa.Name = "cbGrupa";
			this.cbGrupa.Size = new System.Drawing.Size(230, 21);
			this.cbGrupa.TabIndex = 6;
			//
			// lCecha
			//
			this.lCecha.Location = new System.Drawing.Point(12, 199);
			this.lCecha.Name = "lCecha";
			this.lCecha.Size = new System.Drawing.Size(90, 16);
			this.lCecha.Text = "Cecha:";
			//
			// cbCecha
			//
			this.cbCecha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCecha.Location = new System.Drawing.Point(108, 196);
			this.cbCecha.Name = "cbCecha";
			this.cbCecha.Size = new System.Drawing.Size(230, 21);
			this.cbCecha.TabIndex = 7;
			//
			// lMagazyn
			//
			this.lMagazyn.Location = new System.Drawing.Point(12, 226);
			this.lMagazyn.Name = "lMagazyn";
			this.lMagazyn.Size = new System.Drawing.Size(90, 16);
			this.lMagazyn.Text = "Magazyn:";
			//
			// cbMagazyn
			//
			this.cbMagazyn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMagazyn.Location = new System.Drawing.Point(108, 223);
			this.cbMagazyn.Name = "cbMagazyn";
			this.cbMagazyn.Size = new System.Drawing.Size(230, 21);
			this.cbMagazyn.TabIndex = 8;
			//
			// chRozbicieNaLata
			//
			this.chRozbicieNaLata.Location = new System.Drawing.Point(12, 252);
			this.chRozbicieNaLata.Name = "chRozbicieNaLata";
			this.chRozbicieNaLata.Size = new System.Drawing.Size(200, 20);
			this.chRozbicieNaLata.TabIndex = 9;
			this.chRozbicieNaLata.Text = "Rozbicie na &lata";
			//
			// cmdOK
			//
			this.cmdOK.Location = new System.Drawing.Point(182, 284);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 10;
			this.cmdOK.Text = "&Analiza";
			this.cmdOK.Click += new System.EventHandler(this.CmdOKClick);
			//
			// cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(263, 284);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 11;
			this.cmdCancel.Text = "&Zakończ";
			this.cmdCancel.Click += new System.EventHandler(this.CmdCancelClick);
			//
			// frmWarunki
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(350, 319);
			this.Controls.Add(this.lOkres);
			this.Controls.Add(this.dtpDataOd);
			this.Controls.Add(this.dtpDataDo);
			this.Controls.Add(this.lTypyDok);
			this.Controls.Add(this.chlTypyDok);
			this.Controls.Add(this.lRodzaje);
			this.Controls.Add(this.chlRodzaje);
			this.Controls.Add(this.cmdTowary);
			this.Controls.Add(this.cmdKontrahenci);
			this.Controls.Add(this.lGrupa);
			this.Controls.Add(this.cbGrupa);
			this.Controls.Add(this.lCecha);
			this.Controls.Add(this.cbCecha);
			this.Controls.Add(this.lMagazyn);
			this.Controls.Add(this.cbMagazyn);
			this.Controls.Add(this.chRozbicieNaLata);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmWarunki";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Analiza sprzedaży - warunki";
			this.Load += new System.EventHandler(this.FrmWarunkiLoad);
			this.ResumeLayout(false);
		}
		#endregion

		#region Obsługa formularza
		void FrmWarunkiLoad(object sender, EventArgs e) {
			// For example, if today is the 15th, the period runs from the 1st of this month to the
			// 15th.
			dtpDataOd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			dtpDataDo.Value = DateTime.Today;
			try {
				// If any query throws, the remaining lists stay unfilled and the window closes
				// after the message.
				WypelnijListe(cbGrupa, "SELECT grt_Id, grt_Nazwa FROM sl_GrupaTw ORDER BY grt_Nazwa", "grt_Id", "grt_Nazwa");
				WypelnijListe(cbCecha, "SELECT ctw_Id, ctw_Nazwa FROM sl_CechaTw ORDER BY ctw_Nazwa", "ctw_Id", "ctw_Nazwa");
				WypelnijListe(cbMagazyn, "SELECT mag_Id, mag_Nazwa FROM sl_Magazyn ORDER BY mag_Nazwa", "mag_Id", "mag_Nazwa");
			} catch(Exception E) {
				MessageBox.Show(this, "Wystąpił błąd.\n" + E.Message, "Błąd krytyczny", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
			}
		}
		void CmdCancelClick(object sender, EventArgs e) {
			this.Close();
		}
		#endregion

		#region Wybór towarów i kontrahentów
		void CmdTowaryClick(object sender, EventArgs e) {
			using (frmTowary ZmTowary = new frmTowary(ref m_Connection)) {
				// The stored list is handed in as the starting selection, and the result is copied
				// into a new list only on OK, so Cancel keeps the previous choice.
				ZmTowary.Identyfikatory = m_listTowary;
				if(ZmTowary.ShowDialog(this) == DialogResult.OK) {
					m_listTowary = new List<int>(ZmTowary.Identyfikatory);
				}
			}
		}
		void CmdKontrahenciClick(object sender, EventArgs e) {
			using (frmKontrahenci ZmKontrahenci = new frmKontrahenci(ref m_Connection)) {
				ZmKontrahenci.Identyfikatory = m_listKontrahenci;
				if(ZmKontrahenci.ShowDialog(this) == DialogResult.OK) {
					m_listKontrahenci = new List<int>(ZmKontrahenci.Identyfikatory);
				}
			}
		}
		#endregion

		#region Analiza
		/// <summary>
		/// Otwarcie analizy dla zebranych warunków; bez zaznaczonego typu dokumentu analiza nie
		/// jest otwierana, bo każde zapytanie o rozchód wymaga tego warunku.
		/// </summary>
		void CmdOKClick(object sender, EventArgs e) {
			List<string> typyDok = new List<string>();
			List<string> typyDokOpis = new List<string>();
			List<string> rodzaje = new List<string>();

			// CheckedIndices are positions in chlTypyDok, used as indices into the parallel
			// arrays; checking both items gives typyDok {"2","4"} and the description "FS, PA".
			foreach(int i in chlTypyDok.CheckedIndices) {
				typyDok.Add(m_TypyDok[i].ToString());
				typyDokOpis.Add(m_TypyDokSymbole[i]);
			}
			if(typyDok.Count == 0) {
				MessageBox.Show(this, "Zaznacz co najmniej jeden typ dokumentu.", "Analiza sprzedaży", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// With no kind checked, rodzaje stays empty and WarunekIN adds no tw_Rodzaj condition.
			foreach(int i in chlRodzaje.CheckedIndices) {
				rodzaje.Add(m_Rodzaje[i].ToString());
			}
			// Dates are cut to whole days with .Date, the IN fragments may be empty strings, and a
			// combo id of 0 stands for "(wszystkie)"; the analysis is modal, so this window
			// returns afterwards.
			using (frmMain Analiza = new frmMain(ref m_Connection, dtpDataOd.Value.Date, dtpDataDo.Value.Date,
				"d1.dok_Typ IN (" + string.Join(",", typyDok) + ")", string.Join(", ", typyDokOpis),
				WarunekIN("tw_Rodzaj", rodzaje), WarunekIN("tw_Id", m_listTowary.ConvertAll(x => x.ToString())),
				WarunekIN("kh__Kontrahent.kh_Id", m_listKontrahenci.ConvertAll(x => x.ToString())),
				(int)cbGrupa.SelectedValue, (int)cbCecha.SelectedValue, (int)cbMagazyn.SelectedValue, chRozbicieNaLata.Checked)) {
				Analiza.ShowDialog(this);
			}
		}
		/// <summary>
		/// Wyrażenie "kolumna IN (…)" dla liczb z listy; pusta lista - brak warunku.
		/// </summary>
		private static string WarunekIN(string A_strKolumna, List<string> A_Liczby) {
			// For example, ("tw_Id", {"5","9"}) gives "tw_Id IN (5,9)", while an empty list gives
			// "" and never "IN ()".
			if(A_Liczby.Count == 0) {
				return string.Empty;
			}
			return A_strKolumna + " IN (" + string.Join(",", A_Liczby) + ")";
		}
		/// <summary>
		/// Wypełnienie listy wyboru wierszami słownika, z pozycją "(wszystkie)" o identyfikatorze 0
		/// na początku.
		/// </summary>
		private void WypelnijListe(ComboBox A_Lista, string A_strSQL, string A_strId, string A_strNazwa) {
			DataView dataView = DataInterface.GetDataView(m_Connection, A_strSQL, A_strId, A_strNazwa);
			DataRow wszystkie = dataView.Table.NewRow();

			// Id 0 marks the "(wszystkie)" entry, and CmdOKClick passes it on like any other
			// selected id.
			wszystkie[A_strId] = 0;
			wszystkie[A_strNazwa] = "(wszystkie)";
			dataView.Table.Rows.InsertAt(wszystkie, 0);
			A_Lista.DisplayMember = A_strNazwa;
			A_Lista.ValueMember = A_strId;
			// DisplayMember and ValueMember are set before DataSource, so the binding uses the
			// name and id columns from the start.
			A_Lista.DataSource = dataView;
		}
		#endregion
	}
}
