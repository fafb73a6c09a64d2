/*
 * Shows a table for the products that match the caller's filters, with one row per product holding
 * opening stock, outgoing quantity per month or per year, total outgoing, incoming and current
 * stock. The values come from one SQL query per product and period, run on the OleDb connection
 * the caller passes in. On Load the form builds an empty table whose period columns depend on the
 * date range, styles the grid, adds sort menu items and total labels for those columns, and starts
 * a one-shot timer that then runs GetData, DoFilter and SetRazem. The count m_DynamicColumns,
 * reset by each GetTableStructure call, ties the table, grid styles, menu, total labels, sum array
 * and printout together, and all of them reach the later columns as 4 + n. Window bounds, column
 * widths and row height are kept under the current user's registry key. The filter dialog narrows
 * the grid's view by symbol and name, and the totals follow the rows that pass it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using KJReport_4_8;

using Microsoft.Win32;

using Dalrilin;

namespace AnalizaSprzedazy {
	/// <summary>
	/// Analiza sprzedaży wg asortymentu.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form {
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private ToolStripButton tcmdPrintParam;
		private ToolStripMenuItem mnParametry;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tcmdPrint;
		private ToolStripButton tcmdPrintPreview;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem mnPrint;
		private ToolStripMenuItem mnPrintPreview;
		private Panel panelRazem;
		private Label lStanBiezacy;
		private Label lPrzychod;
		private Label lRozchod;
		private Label lStanPoczatkowy;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerLoadData;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem mnKopiuj;
		private ToolStripMenuItem mnStanPoczatkowy;
		private System.Windows.Forms.ToolStripMenuItem mnSymbol;
		private System.Windows.Forms.ToolStripMenuItem mnModul;
		private System.Windows.Forms.Panel panelWait;
		private System.Windows.Forms.ToolStripMenuItem mnNazwa;
		private ToolStripButton tbDeleteFilter;
		private ToolStripButton tbFilter;
		private System.Windows.Forms.ToolStripMenuItem mnDeleteFilter;
		private System.Windows.Forms.ToolStripMenuItem mnFilter;
		private System.Windows.Forms.ProgressBar myProgressBar;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private GridView myResultGrid;
		private Label lWait;
		private System.Windows.Forms.ToolStripMenuItem mnWidok;
		private System.Windows.Forms.ToolStripMenuItem mnZakoncz;
		private System.Windows.Forms.ToolStripMenuItem mnUporzadkuj;
		private System.Windows.Forms.ToolStripMenuItem mnRosnaco;
		private System.Windows.Forms.ToolStripMenuItem mnMalejaco;
		private ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStrip myToolStrip;
		private System.Windows.Forms.MenuStrip myMainMenu;

		/// <summary>
		/// Default window size, used when the registry holds no saved bounds.
		/// </summary>
		const int m_StartWidth = 750;
		const int m_StartHeight = 360;
		/// <summary>
		/// Fixed width of the leading arrow column, which is not read from the registry.
		/// </summary>
		const int m_MinColumnWidth = 20;
		/// <summary>
		/// The filter dialog is kept while a filter is active, so reopening it shows the last
		/// conditions; null means no filter, and DoFilter reads its text boxes directly.
		/// </summary>
		private frmFilter myFilter;
		/// <summary>
		/// Analysed period, inclusive at both ends; its length decides how many period columns
		/// exist.
		/// </summary>
		private DateTime m_DataOd = DateTime.Today;
		private DateTime m_DataDo = DateTime.Today;
		private string m_strTypDokFilter = string.Empty;
		private string m_strTypDokOpis = string.Empty;
		/// <summary>
		/// WHERE fragments supplied by the caller and pasted into SQL inside parentheses; an empty
		/// string adds no condition.
		/// </summary>
		private string m_strTypElemFilter = string.Empty;
		private string m_strElemFilter = string.Empty;
		private string m_strKhFilter = string.Empty;
		/// <summary>
		/// Connection owned by the caller; the form only runs commands on it and never opens or
		/// closes it itself.
		/// </summary>
		private OleDbConnection m_Connection;
		/// <summary>
		/// Set for the whole of GetData so a reentrant call, possible through DoEvents, returns at
		/// once.
		/// </summary>
		private bool m_bProcessing;
		/// <summary>
		/// Zero or below means no group, feature or warehouse restriction; positive values go into
		/// the SQL as ids.
		/// </summary>
		private int m_nIdGrupy;
		private int m_nIdCechy;
		private int m_nIdMagazynu;
		/// <summary>
		/// True splits outgoing quantity by calendar year, false by calendar month.
		/// </summary>
		private bool m_bRozbicieNaLata;
		private bool m_bSetControls;
		/// <summary>
		/// Count of period columns, recomputed by every GetTableStructure call and read by all code
		/// that indexes the columns after the first four.
		/// </summary>
		private int m_DynamicColumns;

		#region Konstruktor
		/// <summary>
		/// Utworzenie okna analizy sprzedaży.
		/// </summary>
		/// <param name="A_Connection">Obiekt połączenia do bazy.</param>
		/// <param name="A_DataOd">Data okresu od.</param>
		/// <param name="A_DataDo">Data okresu do.</param>
		/// <param name="A_strTypDokFilter">Wyrażenie WHERE dla wybranych typów dokumentów.</param>
		/// <param name="A_strTypDokOpis">Opis rodzajów wybranych typów dokumentów.</param>
		/// <param name="A_strTypElemFilter">Wyrażenie WHERE dla wybranych rodzajów elementów.</param>
		/// <param name="A_strElemFilter">Wyrażenie WHERE dla wybranych elementów.</param>
		/// <param name="A_strKhFilter">Wyrażenie WHERE dla filtra na kontrahenta.</param>
		/// <param name="A_nIdGrupy">Identyfikator grupy towarowej do selektu.</param>
		/// <param name="A_nIdCechy">Identyfikator cechy elementu do selektu.</param>
		/// <param name="A_nIdMagazynu">Identyfikator magazynu do selektu.</param>
		public frmMain(ref OleDbConnection A_Connection, DateTime A_DataOd, DateTime A_DataDo,
			string A_strTypDokFilter, string A_strTypDokOpis, string A_strTypElemFilter, string A_strElemFilter,
			string A_strKhFilter, int A_nIdGrupy, int A_nIdCechy, int A_nIdMagazynu, bool A_bRozbicieNaLata) {
			//
			// Wymagane dla obsługi projektanta formularzy Windows Forms
			//
			InitializeComponent();
			// The constructor only stores the parameters; nothing is read from the database until
			// the load timer fires after Load.
			m_Connection = A_Connection;
			m_DataOd = A_DataOd;
			m_DataDo = A_DataDo;
			m_strTypDokFilter = A_strTypDokFilter;
			m_strTypDokOpis = A_strTypDokOpis;
			m_strTypElemFilter = A_strTypElemFilter;
			m_strElemFilter = A_strElemFilter;
			m_strKhFilter = A_strKhFilter;
			m_nIdGrupy = A_nIdGrupy;
			m_nIdCechy = A_nIdCechy;
			m_nIdMagazynu = A_nIdMagazynu;
			m_bRozbicieNaLata = A_bRozbicieNaLata;
		}
		#endregion

		#region Kod generowany przez projektanta
		/// <summary>
		/// The components container owns the load timer, so disposing it stops and frees the timer
		/// before the base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Menu items and toolbar buttons share the same handlers, the delete-filter items start
		/// checked to mark that no filter is active, and the grid's Scroll and SizeChanged events
		/// realign the total labels.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.myMainMenu = new System.Windows.Forms.MenuStrip();
			this.mnModul = new System.Windows.Forms.ToolStripMenuItem();
			this.mnPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.mnPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.mnParametry = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnKopiuj = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnZakoncz = new System.Windows.Forms.ToolStripMenuItem();
			this.mnWidok = new System.Windows.Forms.ToolStripMenuItem();
			this.mnUporzadkuj = new System.Windows.Forms.ToolStripMenuItem();
			this.mnSymbol = new System.Windows.Forms.ToolStripMenuItem();
			this.mnNazwa = new System.Windows.Forms.ToolStripMenuItem();
			this.mnStanPoczatkowy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnRosnaco = new System.Windows.Forms.ToolStripMenuItem();
			this.mnMalejaco = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.mnDeleteFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.myToolStrip = new System.Windows.Forms.ToolStrip();
			this.tcmdPrintPreview = new System.Windows.Forms.ToolStripButton();
			this.tcmdPrint = new System.Windows.Forms.ToolStripButton();
			this.tcmdPrintParam = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbFilter = new System.Windows.Forms.ToolStripButton();
			this.tbDeleteFilter = new System.Windows.Forms.ToolStripButton();
			this.lWait = new System.Windows.Forms.Label();
			this.myResultGrid = new Dalrilin.GridView();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.panelWait = new System.Windows.Forms.Panel();
			this.myProgressBar = new System.Windows.Forms.ProgressBar();
			this.timerLoadData = new System.Windows.Forms.Timer(this.components);
			this.panelRazem = new System.Windows.Forms.Panel();
			this.lStanBiezacy = new System.Windows.Forms.Label();
			this.lPrzychod = new System.Windows.Forms.Label();
			this.lRozchod = new System.Windows.Forms.Label();
			this.lStanPoczatkowy = new System.Windows.Forms.Label();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.myMainMenu.SuspendLayout();
			this.myToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).BeginInit();
			this.panelWait.SuspendLayout();
			this.panelRazem.SuspendLayout();
			this.SuspendLayout();
			//
			// myMainMenu
			//
			this.myMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnModul,
				this.mnWidok});
			this.myMainMenu.Location = new System.Drawing.Point(0, 0);
			this.myMainMenu.Name = "myMainMenu";
			this.myMainMenu.Size = new System.Drawing.Size(727, 24);
			this.myMainMenu.TabIndex = 0;
			this.myMainMenu.Text = "menuStrip1";
			//
			// mnModul
			//
			this.mnModul.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnParametry,
				this.toolStripMenuItem4,
				this.mnPrintPreview,
				this.mnPrint,
				this.toolStripMenuItem3,
				this.mnKopiuj,
				this.toolStripMenuItem1,
				this.mnZakoncz});
			this.mnModul.Name = "mnModul";
			this.mnModul.Size = new System.Drawing.Size(48, 20);
			this.mnModul.Text = "&Moduł";
			//
			// mnPrintPreview
			//
			this.mnPrintPreview.Image = ((System.Drawing.Image)(resources.GetObject("mnPrintPreview.Image")));
			this.mnPrintPreview.Name = "mnPrintPreview";
			this.mnPrintPreview.Size = new System.Drawing.Size(212, 22);
			this.mnPrintPreview.Text = "&Podgląd wydruku...";
			this.mnPrintPreview.Click += new System.EventHandler(this.MnPrintPreviewClick);
			//
			// mnPrint
			//
			this.mnPrint.Image = ((System.Drawing.Image)(resources.GetObject("mnPrint.Image")));
			this.mnPrint.Name = "mnPrint";
			this.mnPrint.Size = new System.Drawing.Size(212, 22);
			this.mnPrint.Text = "&Wydruk...";
			this.mnPrint.Click += new System.EventHandler(this.MnPrintClick);
			//
			// mnParametry
			//
			this.mnParametry.Image = ((System.Drawing.Image)(resources.GetObject("mnParametry.Image")));
			this.mnParametry.Name = "mnParametry";
			this.mnParametry.Size = new System.Drawing.Size(212, 22);
			this.mnParametry.Text = "Parametry...";
			this.mnParametry.Click += new System.EventHandler(this.MnParametryClick);
			//
			// toolStripMenuItem3
			//
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(209, 6);
			//
			// mnKopiuj
			//
			this.mnKopiuj.Image = ((System.Drawing.Image)(resources.GetObject("mnKopiuj.Image")));
			this.mnKopiuj.Name = "mnKopiuj";
			this.mnKopiuj.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.mnKopiuj.Size = new System.Drawing.Size(212, 22);
			this.mnKopiuj.Text = "&Kopiuj do schowka";
			this.mnKopiuj.Click += new System.EventHandler(this.MnKopiujClick);
			//
			// toolStripMenuItem1
			//
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(209, 6);
			//
			// mnZakoncz
			//
			this.mnZakoncz.Image = ((System.Drawing.Image)(resources.GetObject("mnZakoncz.Image")));
			this.mnZakoncz.Name = "mnZakoncz";
			this.mnZakoncz.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
			this.mnZakoncz.Size = new System.Drawing.Size(212, 22);
			this.mnZakoncz.Text = "&Zakończ";
			this.mnZakoncz.Click += new System.EventHandler(this.MnZakonczClick);
			//
			// mnWidok
			//
			this.mnWidok.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnUporzadkuj,
				this.mnRosnaco,
				this.mnMalejaco,
				this.toolStripMenuItem2,
				this.mnFilter,
				this.mnDeleteFilter});
			this.mnWidok.Name = "mnWidok";
			this.mnWidok.Size = new System.Drawing.Size(48, 20);
			this.mnWidok.Text = "&Widok";
			//
			// mnUporzadkuj
			//
			this.mnUporzadkuj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnSymbol,
				this.mnNazwa,
				this.mnStanPoczatkowy});
			this.mnUporzadkuj.Name = "mnUporzadkuj";
			this.mnUporzadkuj.Size = new System.Drawing.Size(156, 22);
			this.mnUporzadkuj.Text = "&Uporządkuj wg";
			//
			// mnSymbol
			//
			this.mnSymbol.Checked = true;
			this.mnSymbol.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnSymbol.Name = "mnSymbol";
			this.mnSymbol.Size = new System.Drawing.Size(176, 22);
			this.mnSymbol.Text = "&1 Symbol";
			this.mnSymbol.Click += new System.EventHandler(this.SortList);
			//
			// mnNazwa
			//
			this.mnNazwa.Name = "mnNazwa";
			this.mnNazwa.Size = new System.Drawing.Size(176, 22);
			this.mnNazwa.Text = "&2 Nazwa";
			this.mnNazwa.Click += new System.EventHandler(this.SortList);
			//
			// mnStanPoczatkowy
			//
			this.mnStanPoczatkowy.Name = "mnStanPoczatkowy";
			this.mnStanPoczatkowy.Size = new System.Drawing.Size(176, 22);
			this.mnStanPoczatkowy.Text = "&3 Stan początkowy";
			this.mnStanPoczatkowy.Click += new System.EventHandler(this.SortList);
			//
			// mnRosnaco
			//
			this.mnRosnaco.Checked = true;
			this.mnRosnaco.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnRosnaco.Image = ((System.Drawing.Image)(resources.GetObject("mnRosnaco.Image")));
			this.mnRosnaco.Name = "mnRosnaco";
			this.mnRosnaco.Size = new System.Drawing.Size(156, 22);
			this.mnRosnaco.Text = "&Rosnąco";
			this.mnRosnaco.Click += new System.EventHandler(this.SortList);
			//
			// mnMalejaco
			//
			this.mnMalejaco.Image = ((System.Drawing.Image)(resources.GetObject("mnMalejaco.Image")));
			this.mnMalejaco.Name = "mnMalejaco";
			this.mnMalejaco.Size = new System.Drawing.Size(156, 22);
			this.mnMalejaco.Text = "&Malejąco";
			this.mnMalejaco.Click += new System.EventHandler(this.SortList);
			//
			// toolStripMenuItem2
			//
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(153, 6);
			//
			// mnFilter
			//
			this.mnFilter.Image = ((System.Drawing.Image)(resources.GetObject("mnFilter.Image")));
			this.mnFilter.Name = "mnFilter";
			this.mnFilter.Size = new System.Drawing.Size(156, 22);
			this.mnFilter.Text = "&Filtruj...";
			this.mnFilter.Click += new System.EventHandler(this.MnFilterClick);
			//
			// mnDeleteFilter
			//
			this.mnDeleteFilter.Checked = true;
			this.mnDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnDeleteFilter.Image = ((System.Drawing.Image)(resources.GetObject("mnDeleteFilter.Image")));
			this.mnDeleteFilter.Name = "mnDeleteFilter";
			this.mnDeleteFilter.Size = new System.Drawing.Size(156, 22);
			this.mnDeleteFilter.Text = "Usuń filtr";
			this.mnDeleteFilter.Click += new System.EventHandler(this.MnDeleteFilterClick);
			//
			// myToolStrip
			//
			this.myToolStrip.CanOverflow = false;
			this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.myToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tcmdPrintParam,
				this.toolStripSeparator2,
				this.tcmdPrintPreview,
				this.tcmdPrint,
				this.toolStripSeparator1,
				this.tbFilter,
				this.tbDeleteFilter});
			this.myToolStrip.Location = new System.Drawing.Point(0, 24);
			this.myToolStrip.Name = "myToolStrip";
			this.myToolStrip.Size = new System.Drawing.Size(727, 39);
			this.myToolStrip.TabIndex = 1;
			//
			// tcmdPrintPreview
			//
			this.tcmdPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tcmdPrintPreview.Image = ((System.Drawing.Image)(resources.GetObject("tcmdPrintPreview.Image")));
			this.tcmdPrintPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tcmdPrintPreview.Name = "tcmdPrintPreview";
			this.tcmdPrintPreview.Size = new System.Drawing.Size(36, 36);
			this.tcmdPrintPreview.ToolTipText = "Podgląd wydruku listy pozycji";
			this.tcmdPrintPreview.Click += new System.EventHandler(this.MnPrintPreviewClick);
			//
			// tcmdPrint
			//
			this.tcmdPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tcmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("tcmdPrint.Image")));
			this.tcmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tcmdPrint.Name = "tcmdPrint";
			this.tcmdPrint.Size = new System.Drawing.Size(36, 36);
			this.tcmdPrint.ToolTipText = "Drukowanie listy pozycji";
			this.tcmdPrint.Click += new System.EventHandler(this.MnPrintClick);
			//
			// tcmdPrintParam
			//
			this.tcmdPrintParam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tcmdPrintParam.Image = ((System.Drawing.Image)(resources.GetObject("tcmdPrintParam.Image")));
			this.tcmdPrintParam.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tcmdPrintParam.Name = "tcmdPrintParam";
			this.tcmdPrintParam.Size = new System.Drawing.Size(36, 36);
			this.tcmdPrintParam.ToolTipText = "Ustawienia kolumn na wydruku";
			this.tcmdPrintParam.Click += new System.EventHandler(this.MnParametryClick);
			//
			// toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
			//
			// tbFilter
			//
			this.tbFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbFilter.Image")));
			this.tbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbFilter.Name = "tbFilter";
			this.tbFilter.Size = new System.Drawing.Size(36, 36);
			this.tbFilter.ToolTipText = "Włączenie filtrowania";
			this.tbFilter.Click += new System.EventHandler(this.MnFilterClick);
			//
			// tbDeleteFilter
			//
			this.tbDeleteFilter.Checked = true;
			this.tbDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tbDeleteFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbDeleteFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbDeleteFilter.Image")));
			this.tbDeleteFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbDeleteFilter.Name = "tbDeleteFilter";
			this.tbDeleteFilter.Size = new System.Drawing.Size(36, 36);
			this.tbDeleteFilter.ToolTipText = "Usunięcie filtrowania";
			this.tbDeleteFilter.Click += new System.EventHandler(this.MnDeleteFilterClick);
			//
			// lWait
			//
			this.lWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lWait.Dock = System.Windows.Forms.DockStyle.Top;
			this.lWait.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lWait.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lWait.Location = new System.Drawing.Point(0, 0);
			this.lWait.Name = "lWait";
			this.lWait.Size = new System.Drawing.Size(167, 33);
			this.lWait.TabIndex = 0;
			this.lWait.Text = "Proszę czekać ...";
			this.lWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// myResultGrid
			//
			this.myResultGrid.AllowSorting = false;
			this.myResultGrid.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
			this.myResultGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.myResultGrid.BackgroundColor = System.Drawing.SystemColors.Control;
			this.myResultGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.myResultGrid.CaptionVisible = false;
			this.myResultGrid.DataMember = "";
			this.myResultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myResultGrid.FlatMode = true;
			this.myResultGrid.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.myResultGrid.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
			this.myResultGrid.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
			this.myResultGrid.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.myResultGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.myResultGrid.Location = new System.Drawing.Point(0, 63);
			this.myResultGrid.Name = "myResultGrid";
			this.myResultGrid.ReadOnly = true;
			this.myResultGrid.RowHeadersVisible = false;
			this.myResultGrid.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
			this.myResultGrid.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.myResultGrid.Size = new System.Drawing.Size(727, 315);
			this.myResultGrid.TabIndex = 0;
			this.myResultGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle1});
			this.myResultGrid.TabStop = false;
			this.myResultGrid.Scroll += new System.EventHandler(this.SetControlPositionAndWidth);
			this.myResultGrid.SizeChanged += new System.EventHandler(this.SetControlPositionAndWidth);
			//
			// dataGridTableStyle1
			//
			this.dataGridTableStyle1.AllowSorting = false;
			this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.dataGridTableStyle1.BackColor = System.Drawing.Color.White;
			this.dataGridTableStyle1.DataGrid = this.myResultGrid;
			this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
			this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.dataGridTableStyle1.ReadOnly = true;
			this.dataGridTableStyle1.RowHeadersVisible = false;
			this.dataGridTableStyle1.RowHeaderWidth = 0;
			this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.MediumOrchid;
			this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.Yellow;
			//
			// panelWait
			//
			this.panelWait.Controls.Add(this.myProgressBar);
			this.panelWait.Controls.Add(this.lWait);
			this.panelWait.Location = new System.Drawing.Point(280, 176);
			this.panelWait.Name = "panelWait";
			this.panelWait.Size = new System.Drawing.Size(167, 52);
			this.panelWait.TabIndex = 4;
			this.panelWait.Visible = false;
			//
			// myProgressBar
			//
			this.myProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.myProgressBar.Location = new System.Drawing.Point(0, 33);
			this.myProgressBar.Name = "myProgressBar";
			this.myProgressBar.Size = new System.Drawing.Size(167, 19);
			this.myProgressBar.TabIndex = 1;
			this.myProgressBar.Visible = false;
			//
			// timerLoadData
			//
			this.timerLoadData.Interval = 300;
			this.timerLoadData.Tick += new System.EventHandler(this.TimerLoadDataTick);
			//
			// panelRazem
			//
			this.panelRazem.Controls.Add(this.lStanBiezacy);
			this.panelRazem.Controls.Add(this.lPrzychod);
			this.panelRazem.Controls.Add(this.lRozchod);
			this.panelRazem.Controls.Add(this.lStanPoczatkowy);
			this.panelRazem.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelRazem.Location = new System.Drawing.Point(0, 378);
			this.panelRazem.Name = "panelRazem";
			this.panelRazem.Size = new System.Drawing.Size(727, 26);
			this.panelRazem.TabIndex = 5;
			//
			// lStanBiezacy
			//
			this.lStanBiezacy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lStanBiezacy.Location = new System.Drawing.Point(586, 6);
			this.lStanBiezacy.Name = "lStanBiezacy";
			this.lStanBiezacy.Size = new System.Drawing.Size(47, 16);
			this.lStanBiezacy.TabIndex = 3;
			this.lStanBiezacy.Text = "0,000";
			this.lStanBiezacy.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// lPrzychod
			//
			this.lPrzychod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lPrzychod.Location = new System.Drawing.Point(533, 6);
			this.lPrzychod.Name = "lPrzychod";
			this.lPrzychod.Size = new System.Drawing.Size(47, 16);
			this.lPrzychod.TabIndex = 2;
			this.lPrzychod.Text = "0,000";
			this.lPrzychod.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// lRozchod
			//
			this.lRozchod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lRozchod.Location = new System.Drawing.Point(480, 6);
			this.lRozchod.Name = "lRozchod";
			this.lRozchod.Size = new System.Drawing.Size(47, 16);
			this.lRozchod.TabIndex = 1;
			this.lRozchod.Text = "0,000";
			this.lRozchod.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// lStanPoczatkowy
			//
			this.lStanPoczatkowy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lStanPoczatkowy.Location = new System.Drawing.Point(416, 6);
			this.lStanPoczatkowy.Name = "lStanPoczatkowy";
			this.lStanPoczatkowy.Size = new System.Drawing.Size(47, 16);
			this.lStanPoczatkowy.TabIndex = 0;
			this.lStanPoczatkowy.Text = "0,000";
			this.lStanPoczatkowy.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// toolStripSeparator2
			//
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
			//
			// toolStripMenuItem4
			//
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(209, 6);
			//
			// frmMain
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(727, 404);
			this.Controls.Add(this.panelWait);
			this.Controls.Add(this.myResultGrid);
			this.Controls.Add(this.panelRazem);
			this.Controls.Add(this.myToolStrip);
			this.Controls.Add(this.myMainMenu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.myMainMenu;
			this.MinimumSize = new System.Drawing.Size(550, 360);
			this.Name = "frmMain";
			this.Text = "Analiza sprzedaży wg asortymentu";
			this.Load += new System.EventHandler(this.FrmMainLoad);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMainFormClosed);
			this.ResizeEnd += new System.EventHandler(this.FrmMainResizeEnd);
			this.myMainMenu.ResumeLayout(false);
			this.myMainMenu.PerformLayout();
			this.myToolStrip.ResumeLayout(false);
			this.myToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).EndInit();
			this.panelWait.ResumeLayout(false);
			this.panelRazem.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Obsługa formularza
		/// <summary>
		/// Inicjalizacja okna.
		/// </summary>
		void FrmMainLoad(object sender, System.EventArgs e) {
			RegistryKey rk = null;
			string regKey = DataInterface.AppRegistryPath + @"\ListaWynikowa";
			int number = 0;

			try {
				// The grid needs a data source with the full column set before FormatGrid runs,
				// because each column style looks up its column index in the grid's view.
				myResultGrid.DataSource = GetTableStructure();
				FormatGrid(myResultGrid);
				this.ActiveControl = myResultGrid;
				myResultGrid.Focus();
				// SortChanged keeps the check marks on the sort-column and direction items in step
				// with the grid's sort column and direction.
				myResultGrid.SortChanged += new System.EventHandler(SortChanged);
				// Applies the default sort (Symbol, ascending) to the empty structure before the
				// data arrives.
				SortList(mnUporzadkuj.DropDownItems[0], null);
				// CreateMenu and CreateRazem depend on m_DynamicColumns, which the
				// GetTableStructure calls above have already set for this date range.
				CreateMenu();
				CreateRazem();
				// Enabled only after CreateRazem has added the dynamic labels, because
				// SetControlPositionAndWidth finds them by name and casts them.
				m_bSetControls = true;
				SetControlPositionAndWidth(null, null);
				// The data is loaded by the timer after Load, so the window is painted first and
				// the wait panel can be shown.
				timerLoadData.Enabled = true;
				// This key is the same one FormatGrid reads for column widths and row height and
				// WriteToRegistry writes on close.
				rk = Registry.CurrentUser.OpenSubKey(regKey);
				if(rk == null) {
					rk = Registry.CurrentUser.CreateSubKey(regKey);
				}
				if(rk != null) {
					// The registry value is stored as an int. Maximized is restored as is;
					// otherwise the saved bounds are used, with a 750×360 window centred on the
					// primary screen as the default.
					if((int)rk.GetValue("State", FormWindowState.Normal) == (int)FormWindowState.Maximized) {
						this.WindowState = FormWindowState.Maximized;
					} else {
						number = m_StartWidth;
						// When a stored value is not an integer, TryParse sets number to 0 rather
						// than keeping the default, and the form's MinimumSize then raises the
						// size to at least 550×360.
						int.TryParse(rk.GetValue("Width", number).ToString(), out number);
						this.Width = number;
						number = m_StartHeight;
						int.TryParse(rk.GetValue("Height", number).ToString(), out number);
						this.Height = number;
						// The centred default depends on the width and height just set. Example: a
						// 1920 px wide screen and width 750 give X = (1920 - 750) / 2 = 585.
						number = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
						int.TryParse(rk.GetValue("X", number).ToString(), out number);
						this.Left = number;
						number = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
						int.TryParse(rk.GetValue("Y", number).ToString(), out number);
						this.Top = number;
					}
					// Called directly so the wait panel and the total labels follow the restored
					// bounds at once.
					FrmMainResizeEnd(null, null);
					rk.Close();
				}
			} catch(Exception E) {
				// Any failure during setup, including registry access or building the grid, ends
				// here and closes the window.
				MessageBox.Show(this, "Wystąpił błąd.\n" + E.Message, "Błąd krytyczny", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
			}
		}
		void FrmMainFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
			// Bounds and row height are saved on every close, including the close that follows a
			// load error.
			WriteToRegistry();
		}
		void FrmMainResizeEnd(object sender, System.EventArgs e) {
			// Centres the wait panel over the grid. Example: grid top 63, height 315 and panel
			// height 52 give 63 + (315 - 52) / 2 = 63 + 131 = 194.
			panelWait.Top = myResultGrid.Top + (myResultGrid.Height - panelWait.Height) / 2;
			panelWait.Left = myResultGrid.Left + (myResultGrid.Width - panelWait.Width) / 2;
			SetControlPositionAndWidth(null, null);
		}
		#endregion

		#region Obsługa filtrowania
		void MnDeleteFilterClick(object sender, EventArgs e) {
			// Does nothing when no filter is active, so no refresh is needed.
			if(mnDeleteFilter.Checked) {
				return;
			}
			mnFilter.Checked = false;
			mnDeleteFilter.Checked = true;
			tbFilter.Checked = false;
			tbDeleteFilter.Checked = true;
			if(myFilter != null) {
				// Dropping the dialog discards the typed conditions, so DoFilter applies only its
				// base condition and the next filter starts with empty boxes.
				myFilter.Close();
				myFilter = null;
			}
			DoFilter();
		}
		void MnFilterClick(object sender, System.EventArgs e) {
			// The check marks switch to the filtered state before the dialog opens; this also lets
			// the MnDeleteFilterClick call that follows a Cancel get past its early return.
			mnFilter.Checked = true;
			mnDeleteFilter.Checked = false;
			tbFilter.Checked = true;
			tbDeleteFilter.Checked = false;
			// An existing dialog is reused, so its boxes still hold the previous symbol and name
			// fragments.
			if(myFilter == null) {
				myFilter = new frmFilter();
			}
			// ShowDialog returns when OK or Cancel sets DialogResult, or when the dialog is closed
			// some other way, which also counts as not OK.
			myFilter.ShowDialog(this);
			if(myFilter.DialogResult == DialogResult.OK) {
				DoFilter();
			} else {
				// Cancelling the dialog removes the filter and closes the dialog.
				MnDeleteFilterClick(null, null);
			}
		}
		#endregion

		#region Obsługa menu Moduł
		private void MnZakonczClick(object sender, System.EventArgs e) {
			this.Close();
		}
		void MnKopiujClick(object sender, System.EventArgs e) {
			// w_Id is passed to TableToString, which receives the grid and that column name.
			Clipboard.SetDataObject(DataInterface.TableToString(myResultGrid, "w_Id"), true);
		}
		#endregion

		#region Obsługa zdarzeń z timerów
		/// <summary>
		/// Pobranie danych na listę.
		/// </summary>
		void TimerLoadDataTick(object sender, EventArgs e) {
			// The timer runs only once: it is turned off before the slow load so it can't fire
			// again.
			timerLoadData.Enabled = false;
			// GetData replaces the grid's data source, so DoFilter has to run after it to put the
			// filter on the new view, and the totals are summed over that filtered view.
			GetData();
			DoFilter();
			SetRazem();
		}
		#endregion

		void MnPrintPreviewClick(object sender, EventArgs e) {
			// Printing is skipped when no rows pass the filter.
			if(myResultGrid.dataView.Count == 0) {
				return;
			}
			PrintList(true);
		}
		void MnPrintClick(object sender, EventArgs e) {
			if(myResultGrid.dataView.Count == 0) {
				return;
			}
			PrintList(false);
		}
		void MnParametryClick(object sender, EventArgs e) {
			// PrintList reads the print settings from the registry on every print, so nothing has
			// to be passed back from this dialog.
			using (frmParametry ZmParametry = new frmParametry()) {
				ZmParametry.ShowDialog(this);
			}
		}

		private DataView GetTableStructure() {
			DataView tableView = new DataView();
			DataColumn col = null;
			DateTime tmpData = m_DataOd;

			// GetTableStructure is called again by FormatGrid, CreateMenu and PrintList. Resetting
			// the count keeps it equal to the number of dynamic columns instead of adding up
			// across calls.
			m_DynamicColumns = 0;
			// The column order is fixed: id, symbol, name, opening stock, the period columns
			// w_DynCol0 to w_DynCol(n-1), then total outgoing, incoming and current stock. Grid
			// styles, totals and printing all index by this order.
			tableView.Table = new DataTable("tabela");
			// The id column has no caption; FormatGrid shows it as the header-less arrow column
			// and PrintList hides it.
			tableView.Table.Columns.Add(new DataColumn("w_Id", System.Type.GetType("System.Int32")));

			col = new DataColumn("w_Symbol", System.Type.GetType("System.String"));
			col.Caption = "Symbol";
			tableView.Table.Columns.Add(col);

			col = new DataColumn("w_Nazwa", System.Type.GetType("System.String"));
			col.Caption = "Nazwa";
			tableView.Table.Columns.Add(col);

			col = new DataColumn("w_StanPoczatkowy", System.Type.GetType("System.Decimal"));
			col.Caption = "Stan początkowy";
			tableView.Table.Columns.Add(col);

			if(m_bRozbicieNaLata) {
				// One column is added per year or per month from m_DataOd up to m_DataDo
				// inclusive; after the first, each period starts on the 1st, as in the period
				// loop of GetData, which fills exactly m_DynamicColumns slots. Example: 15 Jan to
				// 10 Mar gives 3 month columns.
				while(tmpData <= m_DataDo) {
					// The caption also serves as the grid header, the sort menu text and the
					// registry value name for the saved width.
					col = new DataColumn("w_DynCol" + m_DynamicColumns.ToString(), System.Type.GetType("System.Decimal"));
					col.Caption = @"Rozchód - " + tmpData.Year.ToString("0000");
					tableView.Table.Columns.Add(col);
					m_DynamicColumns++;
					// AddDays(1 - DayOfYear) goes back to 1 January and AddYears(1) moves on a
					// year. Example: 15 Mar 2021 becomes 1 Jan 2022.
					tmpData = tmpData.AddDays(1 - tmpData.DayOfYear).AddYears(1);
				}
			} else {
				// When m_DataOd is later than m_DataDo neither loop runs and the table has no
				// period columns, so every later index falls back to 4 + 0.
				while(tmpData <= m_DataDo) {
					col = new DataColumn("w_DynCol" + m_DynamicColumns.ToString(), System.Type.GetType("System.Decimal"));
					col.Caption = @"Rozchód - " + DataInterface.RomeNameOfMonth(tmpData.Month) + " " + tmpData.Year.ToString("0000");
					tableView.Table.Columns.Add(col);
					m_DynamicColumns++;
					// AddDays(1 - Day) goes back to the 1st and AddMonths(1) moves on a month.
					// Example: 31 Jan becomes 1 Jan and then 1 Feb, which avoids skipping short
					// months.
					tmpData = tmpData.AddDays(1 - tmpData.Day).AddMonths(1);
				}
			}

			col = new DataColumn("w_Rozchod", System.Type.GetType("System.Decimal"));
			col.Caption = "Rozchód - razem";
			tableView.Table.Columns.Add(col);

			col = new DataColumn("w_Przychod", System.Type.GetType("System.Decimal"));
			col.Caption = "Przychód";
			tableView.Table.Columns.Add(col);

			col = new DataColumn("w_StanBiezacy", System.Type.GetType("System.Decimal"));
			col.Caption = "Stan bieżący";
			tableView.Table.Columns.Add(col);

			return tableView;
		}
		private void GetData() {
			OleDbCommand Command = null;
			DataView dataView = null;
			DataView dataViewTw = null;
			DataView dataViewToCh = null;
			Cursor cr = this.Cursor;
			object[] tmpRow = null;
			string strSQL = string.Empty;
			object objTmp = null;
			decimal decTmp = 0;
			decimal decRozchodRaz = 0;

			// Guards against running again while DoEvents inside the loop lets other events in.
			if(m_bProcessing) {
				return;
			}
			m_bProcessing = true;
			// Refresh paints the wait panel straight away, because the UI thread stays busy until
			// the DoEvents calls in the loop below.
			this.Cursor = Cursors.WaitCursor;
			myProgressBar.Visible = false;
			panelWait.Visible = true;
			this.Refresh();

			// Lists products that are neither locked nor deleted, narrowed by the caller's type
			// and product fragments and an optional group id.
			strSQL = "SELECT tw_Id, tw_Symbol, tw_Nazwa FROM tw__Towar";
			strSQL += " WHERE (tw_Zablokowany = 0)";
			strSQL += " AND (tw_Usuniety = 0)";
			if(m_strTypElemFilter.Length > 0) {
				strSQL += " AND (" + m_strTypElemFilter + ")";
			}
			if(m_strElemFilter.Length > 0) {
				strSQL += " AND (" + m_strElemFilter + ")";
			}
			if(m_nIdGrupy > 0) {
				strSQL += " AND (tw_IdGrupa = " + m_nIdGrupy.ToString() + ")";
			}
			dataViewTw = DataInterface.GetDataView(m_Connection, strSQL, "tw_Id", "tw_Symbol", "tw_Nazwa");
			// DoEvents keeps the window responsive between the long queries.
			Application.DoEvents();

			if(m_nIdCechy > 0) {
				strSQL = "SELECT cht_IdTowar, cht_IdCecha FROM tw_CechaTw";
				strSQL += " WHERE cht_IdCecha = " + m_nIdCechy.ToString();
				dataViewToCh = DataInterface.GetDataView(m_Connection, strSQL, "cht_IdTowar", "cht_IdCecha");
				Application.DoEvents();
			}

			// A new table is built rather than clearing the grid's own, so the old rows stay on
			// screen until the new view is assigned after the loop.
			dataView = GetTableStructure();
			dataView.Table.Clear();
			// BeginLoadData turns off notifications, index upkeep and constraint checks while rows
			// are added, until EndLoadData.
			dataView.Table.BeginLoadData();
			myProgressBar.Minimum = 0;
			// The bar has one step per listed product, so products skipped by the feature filter
			// still move it forward.
			myProgressBar.Maximum = dataViewTw.Count;
			myProgressBar.Value = myProgressBar.Minimum;
			myProgressBar.Visible = true;
			// One command serves every per-product query; only CommandText changes, and the using
			// block disposes it when the loop ends.
			using (Command = new OleDbCommand()) {
				Command.Connection = m_Connection;
				for(int i = 0; i < dataViewTw.Count; i++) {
					// Each product starts its period walk again at m_DataOd; tmpDataDo is reset
					// here and recomputed for each period.
					DateTime tmpDataOd = m_DataOd;
					DateTime tmpDataDo = m_DataOd;
					decimal decStanPocz = 0;

					Application.DoEvents();
					myProgressBar.Value = i + 1;

					//Filtr po cesze towaru
					if(m_nIdCechy > 0) {
						// When a feature filter is set, products without a matching feature row
						// are skipped and get no row in the list.
						dataViewToCh.RowFilter = "cht_IdTowar = " + dataViewTw[i]["tw_Id"].ToString();
						if(dataViewToCh.Count == 0) {
							continue;
						}
					}

					decRozchodRaz = 0;
					// Row slots: 0 id, 1 symbol, 2 name, 3 opening stock, 4..3+n periods, then
					// total outgoing, incoming and current stock. This follows the column order in
					// GetTableStructure.
					tmpRow = new object[dataView.Table.Columns.Count];
					tmpRow[0] = dataViewTw[i]["tw_Id"];
					tmpRow[1] = dataViewTw[i]["tw_Symbol"];
					tmpRow[2] = dataViewTw[i]["tw_Nazwa"];
					//Stan początkowy
					decStanPocz = 0;
					// Opening stock: sums movement quantities for the product dated up to m_DataOd
					// and subtracts quantities of later movements linked by mr_DoId dated before
					// m_DataOd. ISNULL turns an empty result into 0, so products without movements
					// get 0 rather than DBNull.
					strSQL = "SELECT ISNULL(SUM(CASE WHEN P.mr_Ilosc IS NULL THEN 0 ELSE P.mr_Ilosc END) - SUM(CASE WHEN R.w_Ilosc IS NULL THEN 0 ELSE R.w_Ilosc END), 0)";
					strSQL += " FROM dok_magruch AS P";
					strSQL += " LEFT JOIN (SELECT mr_DoId, SUM(mr_Ilosc) AS w_Ilosc FROM dok_magruch WHERE mr_DoId IS NOT NULL";
					// Dates go into the SQL as dd-MM-yyyy text literals, so the comparisons depend
					// on the server reading day, month and year in that order.
					strSQL += " AND (mr_TowId = " + dataViewTw[i]["tw_Id"].ToString() + ") AND (mr_Data < '"
						+ m_DataOd.ToString("dd-MM-yyyy") + "') GROUP BY mr_DoId) AS R ON P.mr_Id = R.mr_DoId";
					strSQL += " WHERE (mr_TowId = " + dataViewTw[i]["tw_Id"].ToString() + ")";
					strSQL += " AND (mr_Data <= '" + m_DataOd.ToString("dd-MM-yyyy") + "')";
					if(m_nIdMagazynu > 0) {
						strSQL += " AND (mr_MagId = " + m_nIdMagazynu.ToString() + ")";
					} else {
						// Without a warehouse id, movements in every warehouse are summed, but
						// movements with no warehouse are left out.
						strSQL += " AND (mr_MagId IS NOT NULL)";
					}
					Command.CommandText = strSQL;
					objTmp = Command.ExecuteScalar();
					if(objTmp != null && !Convert.IsDBNull(objTmp)) {
						// A value that fails to parse sets decStanPocz to 0, so a bad scalar shows
						// as zero stock.
						decimal.TryParse(objTmp.ToString(), out decStanPocz);
					}
					tmpRow[3] = decStanPocz;
					//Kolumny dynamiczne
					for(int j = 0; j < m_DynamicColumns; j++) {
						//Wyznaczamy koniec okresu
						if(m_bRozbicieNaLata) {
							// The period end is the last day of the year (per year) or of the
							// month (per month). It is capped at m_DataDo, so the last column
							// covers only part of a period.
							tmpDataDo = DateTime.Parse(tmpDataOd.Year.ToString("0000") + "-12-31");
						} else {
							// DaysInMonth supplies the month end. Example: a period starting 15
							// Feb 2024 ends on 2024-02-29.
							tmpDataDo = DateTime.Parse(tmpDataOd.Year.ToString("0000") + "-" +
								tmpDataOd.Month.ToString("00") + "-" +
								DateTime.DaysInMonth(tmpDataOd.Year, tmpDataOd.Month).ToString("00"));
						}
						// Example: monthly columns over 15 Jan to 10 Mar query 15–31 Jan, 1–29 Feb
						// and 1–10 Mar.
						if(tmpDataDo > m_DataDo) {
							tmpDataDo = m_DataDo;
						}
						// Reset before each query so a period whose SUM comes back NULL, which
						// happens when no rows match, is recorded as 0.
						decTmp = 0;
						//Poszczególne okresy
						if(m_nIdMagazynu > 0) {
							// For a given warehouse, outgoing counts movements whose own warehouse
							// is empty or different. The movement must belong to that warehouse,
							// or point through mr_DoId to a movement in it.
							strSQL = "SELECT SUM(CASE WHEN r.mr_magid IS NULL or r.mr_magid <> " + m_nIdMagazynu.ToString() + " THEN r.mr_ilosc ELSE 0 END) FROM dok_magruch r";
							// A movement counts when its position belongs to a document that
							// matches d1 either as the warehouse document or as the trade
							// document.
							strSQL += " INNER JOIN dok_Pozycja ON r.mr_PozId = dok_Pozycja.ob_Id";
							strSQL += " INNER JOIN dok__Dokument d1 ON dok_Pozycja.ob_DokMagId = d1.dok_Id OR dok_Pozycja.ob_DokHanId = d1.dok_Id";
							if(m_strKhFilter.Length > 0) {
								// The customer joins reach the contractor through the document's
								// recipient address history, so m_strKhFilter can test contractor
								// columns.
								strSQL += " INNER JOIN adr_Historia ON d1.dok_OdbiorcaAdreshId = adr_Historia.adrh_Id";
								strSQL += " INNER JOIN adr__Ewid ON adr_Historia.adrh_IdAdresu = adr__Ewid.adr_Id";
								strSQL += " INNER JOIN kh__Kontrahent ON adr__Ewid.adr_IdObiektu = kh__Kontrahent.kh_Id";
							}
							// This opening clause gives every later condition a place to start
							// with AND, whichever warehouse branch built the query.
							strSQL += "   WHERE (r.mr_towid <> -1)";
							strSQL += " AND ((mr_magid = " + m_nIdMagazynu.ToString() + ")";
							strSQL += " OR (r.mr_doid in (select x.mr_id from dok_magruch x where x.mr_id = r.mr_doid and x.mr_magid = " + m_nIdMagazynu.ToString() + ")))";
						} else {
							// With no warehouse chosen, only movements without a warehouse are
							// counted as outgoing.
							strSQL = "SELECT SUM(CASE WHEN r.mr_magid IS NULL THEN r.mr_ilosc ELSE 0 END) FROM dok_MagRuch r";
							strSQL += " INNER JOIN dok_Pozycja ON r.mr_PozId = dok_Pozycja.ob_Id";
							strSQL += " INNER JOIN dok__Dokument d1 ON dok_Pozycja.ob_DokMagId = d1.dok_Id OR dok_Pozycja.ob_DokHanId = d1.dok_Id";
							strSQL += " LEFT JOIN dok_MagRuch z ON z.mr_Id = r.mr_DoId";
							if(m_strKhFilter.Length > 0) {
								strSQL += " INNER JOIN adr_Historia ON d1.dok_OdbiorcaAdreshId = adr_Historia.adrh_Id";
								strSQL += " INNER JOIN adr__Ewid ON adr_Historia.adrh_IdAdresu = adr__Ewid.adr_Id";
								strSQL += " INNER JOIN kh__Kontrahent ON adr__Ewid.adr_IdObiektu = kh__Kontrahent.kh_Id";
							}
							strSQL += "   WHERE (r.mr_towid <> -1)";
						}
						strSQL += "   AND (r.mr_towid = " + dataViewTw[i]["tw_Id"].ToString() + ")";
						// Both period ends are inclusive, and consecutive periods neither overlap
						// nor leave gaps because each starts the day after the previous end.
						strSQL += " AND (r.mr_data >= '" + tmpDataOd.ToString("dd-MM-yyyy") + "')";
						strSQL += " AND (r.mr_data <= '" + tmpDataDo.ToString("dd-MM-yyyy") + "')";
						// m_strTypDokFilter is added with no check for length. Every outgoing
						// query assumes the caller passes a non-empty condition.
						strSQL += " AND (" + m_strTypDokFilter + ")";
						if(m_strKhFilter.Length > 0) {
							strSQL += " AND (" + m_strKhFilter + ")";
						}
						Command.CommandText = strSQL;
						objTmp = Command.ExecuteScalar();
						if(objTmp != null && !Convert.IsDBNull(objTmp)) {
							decimal.TryParse(objTmp.ToString(), out decTmp);
						}
						// Period j goes to slot 4 + j, which is column w_DynCol j in the table.
						tmpRow[4 + j] = decTmp;
						// The total outgoing column is the sum of the period columns, not a
						// separate query, so it always equals them.
						decRozchodRaz += decTmp;
						// The next period starts the day after this one ends. When the start date
						// falls mid-month, only the first column is partial; later columns start
						// on the 1st.
						tmpDataOd = tmpDataDo.AddDays(1.0);
					}
					//Rozchód - razem
					tmpRow[4 + m_DynamicColumns] = decRozchodRaz;
					//Przychód
					decTmp = 0;
					// For a chosen warehouse, rows linked to it through mr_DoId pass the WHERE,
					// but only rows in that warehouse add quantity through the CASE.
					if(m_nIdMagazynu > 0) {
						strSQL = "SELECT SUM(CASE WHEN r.mr_magid IS NOT NULL and r.mr_magid = " + m_nIdMagazynu.ToString() + " THEN r.mr_ilosc ELSE 0 END) FROM dok_magruch r";
						strSQL += "   WHERE (r.mr_towid = " + dataViewTw[i]["tw_Id"].ToString() + ")";
						// Incoming covers the whole period in a single figure; it is not split
						// like outgoing.
						strSQL += " AND (r.mr_data >= '" + m_DataOd.ToString("dd-MM-yyyy") + "')";
						strSQL += " AND (r.mr_data <= '" + m_DataDo.ToString("dd-MM-yyyy") + "')";
						strSQL += " AND ((mr_magid = " + m_nIdMagazynu.ToString() + ")";
						strSQL += " OR (r.mr_doid in (select x.mr_id from dok_magruch x where x.mr_id = r.mr_doid and x.mr_magid = " + m_nIdMagazynu.ToString() + ")))";
					} else {
						// With no warehouse chosen, incoming counts movements that have a
						// warehouse and are not linked to a movement that has one, so transfers
						// between warehouses are left out.
						strSQL = "SELECT SUM(CASE WHEN r.mr_magid IS NOT NULL AND z.mr_MagId IS NULL THEN r.mr_ilosc ELSE 0 END) FROM dok_MagRuch r";
						strSQL += " LEFT JOIN dok_MagRuch z ON z.mr_Id = r.mr_DoId";
						strSQL += "   WHERE (r.mr_towid = " + dataViewTw[i]["tw_Id"].ToString() + ")";
						// Only the date range and product restrict incoming here; the document
						// type, customer and feature conditions of the outgoing queries are not
						// applied.
						strSQL += " AND (r.mr_data >= '" + m_DataOd.ToString("dd-MM-yyyy") + "')";
						strSQL += " AND (r.mr_data <= '" + m_DataDo.ToString("dd-MM-yyyy") + "')";
					}
					Command.CommandText = strSQL;
					objTmp = Command.ExecuteScalar();
					if(objTmp != null && !Convert.IsDBNull(objTmp)) {
						decimal.TryParse(objTmp.ToString(), out decTmp);
					}
					// Incoming goes in the slot after total outgoing, and current stock in the one
					// after that, matching the last three table columns.
					tmpRow[5 + m_DynamicColumns] = decTmp;
					//Stan bieżący
					decTmp = 0;
					// Current stock uses the same formula as opening stock but cut off at
					// m_DataDo.
					strSQL = "SELECT ISNULL(SUM(CASE WHEN P.mr_Ilosc IS NULL THEN 0 ELSE P.mr_Ilosc END) - SUM(CASE WHEN R.w_Ilosc IS NULL THEN 0 ELSE R.w_Ilosc END), 0)";
					strSQL += " FROM dok_magruch AS P";
					strSQL += " LEFT JOIN (SELECT mr_DoId, SUM(mr_Ilosc) AS w_Ilosc FROM dok_magruch WHERE mr_DoId IS NOT NULL";
					strSQL += " AND (mr_TowId = " + dataViewTw[i]["tw_Id"].ToString() + ") AND (mr_Data < '"
						+ m_DataDo.ToString("dd-MM-yyyy") + "') GROUP BY mr_DoId) AS R ON P.mr_Id = R.mr_DoId";
					strSQL += " WHERE (mr_TowId = " + dataViewTw[i]["tw_Id"].ToString() + ")";
					strSQL += " AND (mr_Data <= '" + m_DataDo.ToString("dd-MM-yyyy") + "')";
					if(m_nIdMagazynu > 0) {
						strSQL += " AND (mr_MagId = " + m_nIdMagazynu.ToString() + ")";
					} else {
						strSQL += " AND (mr_MagId IS NOT NULL)";
					}
					Command.CommandText = strSQL;
					objTmp = Command.ExecuteScalar();
					if(objTmp != null && !Convert.IsDBNull(objTmp)) {
						decimal.TryParse(objTmp.ToString(), out decTmp);
					}
					tmpRow[6 + m_DynamicColumns] = decTmp;
					// Rows.Add fills the array by position, so the slot order must match the
					// column order from GetTableStructure.
					dataView.Table.Rows.Add(tmpRow);
				}
			}
			dataView.Table.EndLoadData();
			Application.DoEvents();
			// The new view replaces the grid's data source, so FormatGrid runs again to map the
			// styles onto the new table.
			myResultGrid.DataSource = dataView;
			FormatGrid(myResultGrid);
			// The list is sorted by the first visible column (Symbol) in ascending order after
			// every load.
			myResultGrid.SortAscent = true;
			myResultGrid.SortedColumn = 1;
			myResultGrid.MakeSort();
			this.ActiveControl = myResultGrid;
			myResultGrid.Focus();
			Application.DoEvents();
			this.Cursor = cr;
			panelWait.Visible = false;
			myProgressBar.Visible = false;
			// The flag is cleared only after the grid is reloaded and the wait panel hidden.
			m_bProcessing = false;
			this.Refresh();
			myResultGrid.Focus();
		}

		private void SetRazem() {
			decimal decStanPocz = 0;
			decimal decRozchod = 0;
			decimal decPrzychod = 0;
			decimal decStanBiez = 0;
			// Sized by the current m_DynamicColumns, so it always matches the lDynCol labels that
			// CreateRazem made.
			decimal[] decDynCol = new decimal[m_DynamicColumns];
			decimal decTmp = 0;

			// The loop walks the grid's view, so only rows that pass the current RowFilter are
			// summed.
			for(int i = 0; i < myResultGrid.dataView.Count; i++) {
				decTmp = 0;
				// A DBNull cell converts to empty text, and TryParse then gives 0, so empty cells
				// add nothing.
				decimal.TryParse(myResultGrid.dataView[i]["w_StanPoczatkowy"].ToString(), out decTmp);
				decStanPocz += decTmp;
				//Dynamiczne
				for(int j = 0; j < m_DynamicColumns; j++) {
					decTmp = 0;
					decimal.TryParse(myResultGrid.dataView[i]["w_DynCol" + j.ToString()].ToString(), out decTmp);
					decDynCol[j] += decTmp;
				}
				//Rozchód raz
				decTmp = 0;
				decimal.TryParse(myResultGrid.dataView[i]["w_Rozchod"].ToString(), out decTmp);
				decRozchod += decTmp;
				decTmp = 0;
				decimal.TryParse(myResultGrid.dataView[i]["w_Przychod"].ToString(), out decTmp);
				decPrzychod += decTmp;
				decTmp = 0;
				decimal.TryParse(myResultGrid.dataView[i]["w_StanBiezacy"].ToString(), out decTmp);
				decStanBiez += decTmp;
			}
			lStanPoczatkowy.Text = decStanPocz.ToString("0.000");
			for(int i = 0; i < m_DynamicColumns; i++) {
				// The labels are found by the names CreateRazem gave them; a missing one would
				// throw here.
				panelRazem.Controls["lDynCol" + i.ToString()].Text = decDynCol[i].ToString("0.000");
			}
			lRozchod.Text = decRozchod.ToString("0.000");
			lPrzychod.Text = decPrzychod.ToString("0.000");
			lStanBiezacy.Text = decStanBiez.ToString("0.000");
		}

		private void FormatGrid(GridView gv) {
			// A new style is built on every call and replaces the previous one below, so widths
			// are read from the registry again each time.
			DataGridTableStyle styl = new DataGridTableStyle();
			DataGridColumnStyle col = null;
			RegistryKey rk = null;
			int tmpWidth = 0;

			gv.RegisterPrefsPath = DataInterface.AppRegistryPath + @"\ListaWynikowa";
			// Read-only key; a missing key is created so the width and row-height reads below have
			// somewhere to look.
			rk = Registry.CurrentUser.OpenSubKey(gv.RegisterPrefsPath);
			if(rk == null) {
				rk = Registry.CurrentUser.CreateSubKey(gv.RegisterPrefsPath);
			}
			//Identyfikator obiektu
			col = new Dalrilin.ArrowColumn(gv);
			// The arrow column is mapped to w_Id and its header is empty, which SortList relies on
			// to skip it.
			col.Width = m_MinColumnWidth;
			((Dalrilin.ArrowColumn)col).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Id");
			col.MappingName = "w_Id";
			col.HeaderText = string.Empty;
			styl.GridColumnStyles.Add(col);

			//Symbol
			col = new Dalrilin.TextColumn(gv, gv.Font);
			((Dalrilin.TextColumn)col).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Symbol");
			col.MappingName = "w_Symbol";
			col.HeaderText = "Symbol";
			// 150 is the default width when the registry has no value named after this column's
			// header.
			tmpWidth = 150;
			if(rk != null) {
				// The registry value name is the header text, so renaming a header drops its saved
				// width.
				int.TryParse(rk.GetValue(col.HeaderText, tmpWidth).ToString(), out tmpWidth);
			}
			col.Width = tmpWidth;
			styl.GridColumnStyles.Add(col);

			//Nazwa
			col = new Dalrilin.TextColumn(gv, gv.Font);
			((Dalrilin.TextColumn)col).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Nazwa");
			col.MappingName = "w_Nazwa";
			col.HeaderText = "Nazwa";
			tmpWidth = 150;
			if(rk != null) {
				int.TryParse(rk.GetValue(col.HeaderText, tmpWidth).ToString(), out tmpWidth);
			}
			col.Width = tmpWidth;
			styl.GridColumnStyles.Add(col);

			//Stan początkowy
			col = new Dalrilin.TextColumn(gv, gv.Font);
			((Dalrilin.TextColumn)col).ListNumber = gv.dataView.Table.Columns.IndexOf("w_StanPoczatkowy");
			col.MappingName = "w_StanPoczatkowy";
			col.HeaderText = "Stan początkowy";
			((Dalrilin.TextColumn)col).StringAlignment = StringAlignment.Far;
			((Dalrilin.TextColumn)col).StringFormat = "{0:#,##0.000}";
			tmpWidth = 100;
			if(rk != null) {
				int.TryParse(rk.GetValue(col.HeaderText, tmpWidth).ToString(), out tmpWidth);
			}
			col.Width = tmpWidth;
			// Changing the width of a column that has a total label realigns all the labels
			// through SetControlPositionAndWidth.
			col.WidthChanged += new EventHandler(SetControlPositionAndWidth);
			styl.GridColumnStyles.Add(col);

			//Rozchod-dynamicznie
			DataView tableView = GetTableStructure();
			for(int i = 0; i < m_DynamicColumns; i++) {
				col = new Dalrilin.TextColumn(gv, gv.Font);
				((Dalrilin.TextColumn)col).ListNumber = gv.dataView.Table.Columns.IndexOf("w_DynCol" + i.ToString());
				col.MappingName = "w_DynCol" + i.ToString();
				// Headers come from a fresh structure because the captions are dropped by the
				// GridView's table. The header text is also the registry key for the saved width.
				col.HeaderText = tableView.Table.Columns[4 + i].Caption;
				((Dalrilin.TextColumn)col).StringAlignment = StringAlignment.Far;
				((Dalrilin.TextColumn)col).StringFormat = "{0:#,##0.000}";
				tmpWidth = 100;
				if(rk != null) {
					int.TryParse(rk.GetValue(col.HeaderText, tmpWidth).ToString(), out tmpWidth);
				}
				col.Width = tmpWidth;
				col.WidthChanged += new EventHandler(SetControlPositionAndWidth);
				styl.GridColumnStyles.Add(col);
			}

			//Rozchod-razem
			col = new Dalrilin.TextColumn(gv, gv.Font);
			((Dalrilin.TextColumn)col).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Rozchod");
			col.MappingName = "w_Rozchod";
			// This header must match the menu text CreateMenu gives the item, "Rozchód-razem",
			// because SortList finds the column by header text.
			col.HeaderText = "Rozchód-razem";
			((Dalrilin.TextColumn)col).StringAlignment = StringAlignment.Far;
			((Dalrilin.TextColumn)col).StringFormat = "{0:#,##0.000}";
			tmpWidth = 100;
			if(rk != null) {
				int.TryParse(rk.GetValue(col.HeaderText, tmpWidth).ToString(), out tmpWidth);
			}
			col.Width = tmpWidth;
			col.WidthChanged += new EventHandler(SetControlPositionAndWidth);
			styl.GridColumnStyles.Add(col);

			//Przychód-razem
			col = new Dalrilin.TextColumn(gv, gv.Font);
			((Dalrilin.TextColumn)col).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Przychod");
			col.MappingName = "w_Przychod";
			col.HeaderText = "Przychód";
			((Dalrilin.TextColumn)col).StringAlignment = StringAlignment.Far;
			((Dalrilin.TextColumn)col).StringFormat = "{0:#,##0.000}";
			tmpWidth = 100;
			if(rk != null) {
				int.TryParse(rk.GetValue(col.HeaderText, tmpWidth).ToString(), out tmpWidth);
			}
			col.Width = tmpWidth;
			col.WidthChanged += new EventHandler(SetControlPositionAndWidth);
			styl.GridColumnStyles.Add(col);

			//Stan bieżący
			col = new Dalrilin.TextColumn(gv, gv.Font);
			((Dalrilin.TextColumn)col).ListNumber = gv.dataView.Table.Columns.IndexOf("w_StanBiezacy");
			col.MappingName = "w_StanBiezacy";
			col.HeaderText = "Stan bieżący";
			((Dalrilin.TextColumn)col).StringAlignment = StringAlignment.Far;
			((Dalrilin.TextColumn)col).StringFormat = "{0:#,##0.000}";
			tmpWidth = 100;
			if(rk != null) {
				int.TryParse(rk.GetValue(col.HeaderText, tmpWidth).ToString(), out tmpWidth);
			}
			col.Width = tmpWidth;
			col.WidthChanged += new EventHandler(SetControlPositionAndWidth);
			styl.GridColumnStyles.Add(col);

			// The default row height is the font height × 1.25 × RowLines. A saved RowHeight value
			// in the registry overrides it.
			tmpWidth = (int)(this.Font.GetHeight() * 1.25) * gv.RowLines;
			// rk is used here without a null check, unlike the column widths above.
			int.TryParse(rk.GetValue("RowHeight", tmpWidth).ToString(), out tmpWidth);
			// Worked value: a font height of 13.0 gives (int)16.25 = 16, multiplied by RowLines.
			rk.Close();
			gv.RowHeight = tmpWidth;

			// The style's MappingName is the table name "tabela", which ties it to the grid's
			// table in place of the cleared styles.
			gv.TableStyles.Clear();
			styl.AllowSorting = false;
			styl.AlternatingBackColor = Color.FromArgb(240, 240, 240);
			styl.BackColor = Color.White;
			styl.ColumnHeadersVisible = true;
			styl.DataGrid = gv;
			styl.ForeColor = gv.ForeColor;
			styl.GridLineColor = Color.FromArgb(231, 231, 234);
			styl.HeaderBackColor = Color.Gray;
			styl.HeaderForeColor = Color.White;
			styl.MappingName = gv.dataView.Table.TableName;
			styl.ReadOnly = true;
			styl.RowHeadersVisible = false;
			styl.RowHeaderWidth = 0;
			styl.SelectionBackColor = Color.FromArgb(12, 7, 169);
			styl.SelectionForeColor = Color.FromArgb(255, 255, 255);
			gv.TableStyles.Add(styl);
		}

		private void DoFilter() {
			string strFilter = string.Empty;

			// This condition is always true and serves only as a base, so every later part can
			// start with AND.
			strFilter = "(w_Id <> -1)";
			// With no dialog the filter is only the base condition, so every row shows.
			if(myFilter != null) {
				if(myFilter.txtSymbol.Text.Trim().Length > 0) {
					// Single quotes are doubled so the text is treated as a literal inside the
					// RowFilter LIKE pattern.
					strFilter += " AND (w_Symbol LIKE '%" + myFilter.txtSymbol.Text.Trim().Replace("'", "''") + "%')";
				}
				// Symbol and name conditions are joined with AND, so a row must contain both
				// fragments; a blank box adds nothing.
				if(myFilter.txtNazwa.Text.Trim().Length > 0) {
					strFilter += " AND (w_Nazwa LIKE '%" + myFilter.txtNazwa.Text.Trim().Replace("'", "''") + "%')";
				}
			}
			// Setting RowFilter on the grid's own view updates the visible rows without reloading
			// data.
			myResultGrid.dataView.RowFilter = strFilter;
			// The totals are recomputed over the filtered rows only.
			SetRazem();
		}
		private Rectangle GetColumnBounds(string name) {
			int l = 0;
			int w = 0;

			foreach(DataGridColumnStyle dc in myResultGrid.TableStyles[0].GridColumnStyles) {
				if(dc.MappingName == name) {
					w = dc.Width;
					break;
				}
				l += dc.Width;
			}
			return new Rectangle(l, 0, w, 0);
		}

		void SortList(object sender, System.EventArgs arg) {
			// The direction items change only SortAscent and keep the current sort column.
			if(sender.Equals(mnRosnaco)) {
				mnRosnaco.Checked = true;
				mnMalejaco.Checked = false;
				myResultGrid.SortAscent = true;
			} else if(sender.Equals(mnMalejaco)) {
				mnRosnaco.Checked = false;
				mnMalejaco.Checked = true;
				myResultGrid.SortAscent = false;
			} else {
				int curCol = 0;
				int retCol = 0;
				string headerText = ((ToolStripMenuItem)sender).Text;

				// Strips the "&N " accelerator prefix (3 characters) to get the header text.
				// Numbers 10 and above have no "&" prefix, so the cut is off by the extra digit.
				headerText = headerText.Substring(3, headerText.Length - 3).Trim();
				// Counting skips the arrow column, so the count matches SortedColumn numbering,
				// where Symbol is 1.
				foreach(DataGridColumnStyle dc in myResultGrid.TableStyles[0].GridColumnStyles) {
					// The arrow column has an empty header and is not counted, so indexes start at
					// 1 for Symbol.
					if(dc.HeaderText.Length == 0) {
						continue;
					}
					curCol++;
					// Example: "&2 Nazwa" becomes "Nazwa", which matches the second counted
					// header, so retCol is 2.
					if(dc.HeaderText == headerText) {
						((ToolStripMenuItem)sender).Checked = true;
						// If no header matches, retCol stays 0 and that is what SortedColumn
						// receives.
						retCol = curCol;
					}
				}
				myResultGrid.SortedColumn = retCol;
			}
			// Every branch ends in MakeSort, which uses the grid's current column and direction.
			myResultGrid.MakeSort();
		}

		void SortChanged(object sender, System.EventArgs arg) {
			// SortedColumn counts from 1 and the menu items from 0. Only available items are
			// counted, so hidden ones don't shift the match.
			int currentCol = myResultGrid.SortedColumn - 1;
			// Example: SortedColumn 2 (Nazwa) gives currentCol 1; the second available item,
			// Nazwa, is the one left checked and all the others are cleared.
			int currentIdx = -1;

			for(int i = 0; i < mnUporzadkuj.DropDownItems.Count; i++) {
				if(mnUporzadkuj.DropDownItems[i].Available) {
					currentIdx++;
				}
				((ToolStripMenuItem)mnUporzadkuj.DropDownItems[i]).Checked = false;
				if(currentCol == currentIdx) {
					((ToolStripMenuItem)mnUporzadkuj.DropDownItems[i]).Checked = true;
				}
			}
			// The direction check marks follow the grid's own SortAscent, whatever started the
			// sort.
			if(myResultGrid.SortAscent) {
				mnRosnaco.Checked = true;
				mnMalejaco.Checked = false;
			} else {
				mnRosnaco.Checked = false;
				mnMalejaco.Checked = true;
			}
		}

		private void WriteToRegistry() {
			RegistryKey rk = null;
			string regKey = DataInterface.AppRegistryPath + @"\ListaWynikowa";

			// Position and size are not saved while minimised, because they would be meaningless.
			// They are saved only in Normal state, so a maximised window keeps its last normal
			// bounds.
			if(this.WindowState != FormWindowState.Minimized) {
				// Opened with write access; SetValue needs a writable key.
				rk = Registry.CurrentUser.OpenSubKey(regKey, true);
				if(rk == null) {
					rk = Registry.CurrentUser.CreateSubKey(regKey);
				}
				if(rk != null) {
					// The state is stored as an int, and Load compares it with Maximized when the
					// form opens.
					rk.SetValue("State", (int)this.WindowState);
					if(this.WindowState == FormWindowState.Normal) {
						rk.SetValue("X", this.Left);
						rk.SetValue("Y", this.Top);
						rk.SetValue("Width", this.Width);
						rk.SetValue("Height", this.Height);
					}
					rk.Close();
				}
			}
			// Row height is saved in every window state, including minimised, and FormatGrid reads
			// it back on the next run.
			rk = Registry.CurrentUser.OpenSubKey(regKey, true);
			if(rk == null) {
				rk = Registry.CurrentUser.CreateSubKey(regKey);
			}
			if(rk != null) {
				rk.SetValue("RowHeight", myResultGrid.RowHeight);
				rk.Close();
			}
		}
		private void CreateMenu() {
			ToolStripMenuItem mnTmp = null;
			DataView tableView = GetTableStructure();
			string strName = string.Empty;
			// Numbering starts at 4 because the designer items Symbol, Nazwa and Stan początkowy
			// are 1 to 3.
			int liczba = 4;

			//Sortowanie dynamicznie
			for(int i = 0; i < m_DynamicColumns; i++) {
				mnTmp = new ToolStripMenuItem();
				// Only items 1–9 get a keyboard accelerator "&N". Later items are numbered without
				// one.
				if(liczba < 10) {
					strName = "&" + liczba.ToString() + @" " + tableView.Table.Columns[4 + i].Caption;
				} else {
					strName = liczba.ToString() + @" " + tableView.Table.Columns[4 + i].Caption;
				}
				liczba++;
				// Example: three month columns take numbers 4 to 6, then Rozchód-razem 7, Przychód
				// 8 and Stan bieżący 9, all with accelerators.
				mnTmp.Name = "mnDynCol" + i.ToString();
				mnTmp.Text = strName;
				mnTmp.Click += new EventHandler(SortList);
				// Items are appended in column order after the three designer items, so item index
				// equals SortedColumn - 1, as SortChanged expects.
				mnUporzadkuj.DropDownItems.Add(mnTmp);
			}
			mnTmp = new ToolStripMenuItem();
			if(liczba < 10) {
				// The text after the prefix must match the grid header exactly for SortList to
				// find the column.
				strName = "&" + liczba.ToString() + " Rozchód-razem";
			} else {
				strName = liczba.ToString() + " Rozchód-razem";
			}
			liczba++;
			mnTmp.Name = "mnRozchod";
			mnTmp.Text = strName;
			mnTmp.Click += new EventHandler(SortList);
			mnUporzadkuj.DropDownItems.Add(mnTmp);

			mnTmp = new ToolStripMenuItem();
			if(liczba < 10) {
				strName = "&" + liczba.ToString() + " Przychód";
			} else {
				strName = liczba.ToString() + " Przychód";
			}
			liczba++;
			mnTmp.Name = "mnPrzychod";
			mnTmp.Text = strName;
			mnTmp.Click += new EventHandler(SortList);
			mnUporzadkuj.DropDownItems.Add(mnTmp);

			mnTmp = new ToolStripMenuItem();
			if(liczba < 10) {
				strName = "&" + liczba.ToString() + " Stan bieżący";
			} else {
				strName = liczba.ToString() + " Stan bieżący";
			}
			liczba++;
			mnTmp.Name = "mnStanBiezacy";
			mnTmp.Text = strName;
			mnTmp.Click += new EventHandler(SortList);
			mnUporzadkuj.DropDownItems.Add(mnTmp);
		}
		private void CreateRazem() {
			Label lTmp = null;

			//Dynamicznie
			for(int i = 0; i < m_DynamicColumns; i++) {
				lTmp = new Label();
				lTmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
					((byte)(238)));
				// The dynamic total labels start at a fixed spot. SetControlPositionAndWidth later
				// lines them up under their columns.
				lTmp.Location = new System.Drawing.Point(586, 6);
				// SetRazem and SetControlPositionAndWidth look the label up by this name.
				lTmp.Name = "lDynCol" + i.ToString();
				lTmp.Size = new System.Drawing.Size(47, 16);
				lTmp.Text = "0,000";
				lTmp.TextAlign = System.Drawing.ContentAlignment.TopRight;
				// Created once, in Load; the period columns and their labels do not change
				// afterwards.
				panelRazem.Controls.Add(lTmp);
			}
		}

		private void SetControlPositionAndWidth(object sender, System.EventArgs e) {
			// Stays off until Load has built the table style and labels. Scroll and SizeChanged
			// fire earlier, during initialisation.
			if(!m_bSetControls) {
				return;
			}
			//Stan początkowy
			lStanPoczatkowy.Left = GetColumnPosition(3);
			// Style indexes equal table indexes because FormatGrid adds the styles in table order,
			// with the arrow column at 0, so index 3 is opening stock.
			lStanPoczatkowy.Width = GetColumnWidth(3);
			//Dynamiczne
			for(int i = 0; i < m_DynamicColumns; i++) {
				// The cast requires every lDynCol label created by CreateRazem to be present.
				Label lTmp = (Label)panelRazem.Controls["lDynCol" + i.ToString()];
				lTmp.Left = GetColumnPosition(4 + i);
				lTmp.Width = GetColumnWidth(4 + i);
			}
			//Rozchód - razem
			lRozchod.Left = GetColumnPosition(4 + m_DynamicColumns);
			// The last three labels sit after the period columns, at 4, 5 and 6 +
			// m_DynamicColumns.
			lRozchod.Width = GetColumnWidth(4 + m_DynamicColumns);
			//Przychód
			lPrzychod.Left = GetColumnPosition(5 + m_DynamicColumns);
			lPrzychod.Width = GetColumnWidth(5 + m_DynamicColumns);
			//Stan bieżący
			lStanBiezacy.Left = GetColumnPosition(6 + m_DynamicColumns);
			lStanBiezacy.Width = GetColumnWidth(6 + m_DynamicColumns);
		}
		private int GetColumnPosition(int A_nIndexColumn) {
			int iPosition = 0;
			int i = 0;
			int iScrollX = 0;

			// The horizontal offset is read from the grid's child HScrollBar, which stays 0 when
			// no such bar is found.
			foreach(System.Windows.Forms.Control objCtrl in myResultGrid.Controls) {
				if(objCtrl.GetType().Equals(typeof(System.Windows.Forms.HScrollBar))) {
					iScrollX = ((HScrollBar)objCtrl).Value;
				}
			}
			if(myResultGrid.TableStyles.Count < 1) {
				return iPosition;
			}
			// Sums the widths of all columns to the left. Example: 20 + 150 + 150 = 320 for
			// opening stock with default widths and no scrolling.
			for(i = 0; i < A_nIndexColumn; i++) {
				// Indexes past the defined styles add nothing, so a short style list doesn't
				// throw.
				if(i < myResultGrid.TableStyles[0].GridColumnStyles.Count) {
					iPosition += myResultGrid.TableStyles[0].GridColumnStyles[i].Width;
				}
			}
			// The left edge is shifted by the grid's horizontal scroll offset, so the totals move
			// with the scrolled columns.
			iPosition = myResultGrid.Left - iScrollX + iPosition;
			return iPosition;
		}
		private int GetColumnWidth(int A_nIndexColumn) {
			int iWidth = 0;

			if(myResultGrid.TableStyles.Count < 1) {
				return iWidth;
			}
			// Indexes past the defined columns give width 0, so a missing column hides its label
			// rather than throwing.
			if(A_nIndexColumn >= myResultGrid.TableStyles[0].GridColumnStyles.Count) {
				return iWidth;
			}
			iWidth = myResultGrid.TableStyles[0].GridColumnStyles[A_nIndexColumn].Width;
			return iWidth;
		}

		private void PrintList(bool A_bPreview) {
			ReportDocument RepWydruk;
			RegistryKey rk = null;
			string regKey = DataInterface.AppRegistryPath + @"\Parametry\Wydruk";
			string strTmp = string.Empty;
			int iTmp = 0;
			//Parametry
			bool bOrientLandscape = false;
			bool bSymbol = true;
			bool bNazwa = true;
			bool bStanPocz = true;
			bool bRozchodRaz = true;
			bool bPrzychod = true;
			bool bStanBiez = true;
			// Flags for the period columns; they default to hidden until the registry turns them
			// on.
			bool[] bRozchodXX = new bool[12];
			//Szerokości
			int iSzerPoziom = 1110;
			int iSzerPion = 770;
			int iNadmiar = 0;
			int iSzerokosc = 0;

			DataView tableView;

			for(int i = 0; i < 12; i++) {
				bRozchodXX[i] = false;
			}
			//Odczytanie parametrów wydruku
			rk = Registry.CurrentUser.OpenSubKey(regKey);
			if(rk == null) {
				rk = Registry.CurrentUser.CreateSubKey(regKey);
			}
			if(rk != null) {
				iTmp = 0;
				// Missing orientation defaults to 0, meaning portrait.
				int.TryParse(rk.GetValue("OrientacjaPozioma", iTmp).ToString(), out iTmp);
				bOrientLandscape = (iTmp == 0 ? false : true);
			}
			if(rk != null) {
				// The fixed columns default to 1, so they print unless the registry sets them to
				// 0.
				iTmp = 1;
				int.TryParse(rk.GetValue("Symbol", iTmp).ToString(), out iTmp);
				bSymbol = (iTmp == 0 ? false : true);

				iTmp = 1;
				int.TryParse(rk.GetValue("Nazwa", iTmp).ToString(), out iTmp);
				bNazwa = (iTmp == 0 ? false : true);

				iTmp = 1;
				int.TryParse(rk.GetValue("StanPoczatkowy", iTmp).ToString(), out iTmp);
				bStanPocz = (iTmp == 0 ? false : true);

				iTmp = 1;
				int.TryParse(rk.GetValue("RozchodRazem", iTmp).ToString(), out iTmp);
				bRozchodRaz = (iTmp == 0 ? false : true);

				iTmp = 1;
				int.TryParse(rk.GetValue("Przychod", iTmp).ToString(), out iTmp);
				bPrzychod = (iTmp == 0 ? false : true);

				iTmp = 1;
				int.TryParse(rk.GetValue("StanBiezacy", iTmp).ToString(), out iTmp);
				bStanBiez = (iTmp == 0 ? false : true);

				for(int i = 0; i < 12; i++) {
					// Values Rozchod1 to Rozchod12 map to period columns 0 to 11; a missing value
					// keeps that column hidden.
					iTmp = 0;
					int.TryParse(rk.GetValue("Rozchod" + (i + 1).ToString(), iTmp).ToString(), out iTmp);
					bRozchodXX[i] = (iTmp == 0 ? false : true);
				}
				rk.Close();
			}
			//Pracujemy na obiekcie report
			//Tytuł i informacje
			RepWydruk = new ReportDocument();
			RepWydruk.Title = this.Text;
			RepWydruk.SubTitle = string.Empty;
			// The header shows today's date, not the analysed period.
			RepWydruk.UpTitleRight = string.Format("{0:dd-MM-yyyy}", DateTime.Today);
			RepWydruk.FooterLeft = " ";
			RepWydruk.Font = new Font("Times New Roman", 6.0F);
			RepWydruk.MarginLeft = 30;
			RepWydruk.MarginRight = 30;
			RepWydruk.MarginTop = 30;
			RepWydruk.MarginBottom = 30;
			//Parametry
			if(bOrientLandscape) {
				RepWydruk.DefaultPageSettings.Landscape = true;
			}
			//Pola
			RepWydruk.AutoDiscover = true;
			// The report prints the grid's filtered view, so it holds the same rows the list
			// shows.
			RepWydruk.DataSource = myResultGrid.dataView;
			// Report columns are indexed in table column order, from w_Id at 0 to current stock at
			// 6 + m_DynamicColumns.
			RepWydruk.Columns[0].Visible = false;
			RepWydruk.Columns[1].Width = 140;
			RepWydruk.Columns[1].Name = "Symbol";
			RepWydruk.Columns[1].Visible = bSymbol;
			if(bSymbol) {
				iSzerokosc += RepWydruk.Columns[1].Width;
			}
			RepWydruk.Columns[2].Width = 140;
			RepWydruk.Columns[2].Name = "Nazwa";
			RepWydruk.Columns[2].Visible = bNazwa;
			if(bNazwa) {
				iSzerokosc += RepWydruk.Columns[2].Width;
			}
			RepWydruk.Columns[3].Width = 50;
			RepWydruk.Columns[3].Align = ColumnJustification.Right;
			RepWydruk.Columns[3].Format = "{0:#,##0.000}";
			RepWydruk.Columns[3].Name = "Stan pocz.";
			RepWydruk.Columns[3].Visible = bStanPocz;
			if(bStanPocz) {
				iSzerokosc += RepWydruk.Columns[3].Width;
			}

			//Struktura - pomocnicza
			tableView = GetTableStructure();

			//Dynamiczne
			for(int i = 0; i < m_DynamicColumns; i++) {
				// Only 12 flags are read from the registry. Dynamic columns past the twelfth are
				// always hidden on the printout, whatever the settings.
				bool bRozchodVisible = i < bRozchodXX.Length && bRozchodXX[i];

				// Every period column gets width 50, but only visible ones count towards the total
				// width used below.
				RepWydruk.Columns[4 + i].Width = 50;
				RepWydruk.Columns[4 + i].Align = ColumnJustification.Right;
				RepWydruk.Columns[4 + i].Format = "{0:#,##0.000}";
				strTmp = tableView.Table.Columns[4 + i].Caption;
				// The printed header keeps only the text after the first "-" in the caption, so
				// "Rozchód - 2020" prints as " 2020".
				RepWydruk.Columns[4 + i].Name = strTmp.Substring(strTmp.IndexOf("-") + 1);
				RepWydruk.Columns[4 + i].Visible = bRozchodVisible;
				if(bRozchodVisible) {
					iSzerokosc += RepWydruk.Columns[4 + i].Width;
				}
			}

			RepWydruk.Columns[4 + m_DynamicColumns].Width = 50;
			RepWydruk.Columns[4 + m_DynamicColumns].Align = ColumnJustification.Right;
			RepWydruk.Columns[4 + m_DynamicColumns].Format = "{0:#,##0.000}";
			RepWydruk.Columns[4 + m_DynamicColumns].Name = "Rozchód-razem";
			RepWydruk.Columns[4 + m_DynamicColumns].Visible = bRozchodRaz;
			if(bRozchodRaz) {
				iSzerokosc += RepWydruk.Columns[4 + m_DynamicColumns].Width;
			}

			RepWydruk.Columns[5 + m_DynamicColumns].Width = 50;
			RepWydruk.Columns[5 + m_DynamicColumns].Align = ColumnJustification.Right;
			RepWydruk.Columns[5 + m_DynamicColumns].Format = "{0:#,##0.000}";
			RepWydruk.Columns[5 + m_DynamicColumns].Name = "Przychód";
			RepWydruk.Columns[5 + m_DynamicColumns].Visible = bPrzychod;
			if(bPrzychod) {
				iSzerokosc += RepWydruk.Columns[5 + m_DynamicColumns].Width;
			}

			RepWydruk.Columns[6 + m_DynamicColumns].Width = 50;
			RepWydruk.Columns[6 + m_DynamicColumns].Align = ColumnJustification.Right;
			RepWydruk.Columns[6 + m_DynamicColumns].Format = "{0:#,##0.000}";
			RepWydruk.Columns[6 + m_DynamicColumns].Name = "Stan bieżący";
			RepWydruk.Columns[6 + m_DynamicColumns].Visible = bStanBiez;
			if(bStanBiez) {
				iSzerokosc += RepWydruk.Columns[6 + m_DynamicColumns].Width;
			}

			//Modyfikacja szerokości kolumn
			iNadmiar = (bOrientLandscape ? iSzerPoziom : iSzerPion) - iSzerokosc;
			// The loop stops as soon as the excess reaches zero. If the visible columns are
			// already wider than the page, the excess is negative and no column is changed.
			for(int i = 0; i < 7 + m_DynamicColumns && iNadmiar > 0; i++) {
				// Hidden columns neither gain width nor use up the excess.
				if(RepWydruk.Columns[i].Visible) {
					// Spreads the unused page width over the visible columns in proportion to
					// their width. Example: portrait 770 with visible widths 140+140+50 = 330
					// gives an excess of 440, so the 140 column gains floor(140/330*440) = 186.
					// Flooring keeps the total at or below the page width.
					iTmp = (int)Math.Floor((decimal)RepWydruk.Columns[i].Width / (decimal)iSzerokosc * (decimal)iNadmiar);
					RepWydruk.Columns[i].Width += iTmp;
					iNadmiar -= iTmp;
				}
			}

			//Generujemy raport
			RepWydruk.DoAutoDiscover(true);

			//Drukowanie lub podgląd
			if(A_bPreview) {
				PrintPreviewDialog DlgWydruk;

				// The preview opens maximised and is disposed after it closes, before the report
				// itself is disposed.
				DlgWydruk = new PrintPreviewDialog();
				DlgWydruk.Document = RepWydruk;
				DlgWydruk.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				DlgWydruk.ShowDialog();
				DlgWydruk.Dispose();
			} else {
				// Printing starts at once with the document's printer settings; no printer dialog
				// is shown.
				RepWydruk.Print();
			}
			// A new report is built for every print or preview, so disposing it here leaves no
			// state behind.
			RepWydruk.Dispose();
		}
	}
}
