/*
 * Shows a list of business partners read through an OLE DB connection in a checkbox grid, and
 * returns the ids of the ticked rows through Identyfikatory with DialogResult OK. The caller
 * passes the connection and may fill Identyfikatory before showing the form. On Load the grid is
 * bound to an empty table, styled and sorted. GetData then queries the database and copies the
 * rows into a fresh table, pre-ticking ids already in the list. Clicks, Space, Shift+click and the
 * Edycja menu write the w_IsSelect column, which MnWybierzClick turns back into ids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Formularz wyboru kontrahentów.
    /// </summary>
    public class frmKontrahenci : Form
    {
        #region fileds *****************************************************************

        /// <summary>
        /// Released by Dispose. The controls and menu items below are created and wired to their
        /// handlers in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem mnMiejscowosc;
        private ToolStripMenuItem mnAdres;
        private ToolStripMenuItem mnNIP;
        private ToolStripButton tcmdWybierz;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnWybierz;
        private ToolStripMenuItem mnRodzaj;
        private ToolStripMenuItem mnSymbol;
        private ToolStripMenuItem mnModul;
        /// <summary>
        /// Shown by GetData while loading, and re-centred over the grid by FrmKontrahenciResizeEnd.
        /// </summary>
        private System.Windows.Forms.Panel panelWait;
        private ToolStripMenuItem mnNazwa;
        private ToolStripMenuItem mnOdznaczWszystkie;
        private ToolStripMenuItem mnZaznaczWszystkie;
        private ToolStripMenuItem mnEdycja;
        private System.Windows.Forms.ProgressBar myProgressBar;
        /// <summary>
        /// Registered with the grid in InitializeComponent, but FormatGrid clears TableStyles, so
        /// these colours are replaced once the form has loaded.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        /// <summary>
        /// All selection state lives in this grid's dataView. The click, key and Edycja handlers
        /// write its w_IsSelect column, and MnWybierzClick reads it.
        /// </summary>
        private Dalrilin.GridView myResultGrid;
        private System.Windows.Forms.Label lWait;
        private ToolStripMenuItem mnWidok;
        private ToolStripMenuItem mnZakoncz;
        /// <summary>
        /// Its six items are matched to columns by text in SortList and by visible position in
        /// SortChanged, so their order and texts must follow the column styles built in FormatGrid.
        /// </summary>
        private ToolStripMenuItem mnUporzadkuj;
        private ToolStripMenuItem mnRosnaco;
        private ToolStripMenuItem mnMalejaco;
        private ToolStrip myToolStrip;
        private MenuStrip myMainMenu;

        #endregion

        #region properties *************************************************************
        /// <summary>
        /// Lista identyfikatorów wybranych odbiorów.
        /// </summary>
        public List<int> Identyfikatory
        {
            // Returns the same list that GetData reads for pre-ticking and MnWybierzClick refills,
            // so after an OK close it holds the confirmed ids.
            get { return this.m_listIds; }
            set
            {
                // The list instance itself is kept and refilled, so a reference obtained earlier
                // from the getter sees the new contents. AddRange throws when given null.
                this.m_listIds.Clear();
                // Duplicate ids are kept as given; they only pre-tick the same row.
                this.m_listIds.AddRange(value);
            }
        }
        #endregion

        #region fields *****************************************************************

        /// <summary>
        /// Obiekt połączenia ADO.
        /// </summary>
        private OleDbConnection m_Connection = null;
        /// <summary>
        /// Oznaczenie prowadzenia operacji.
        /// </summary>
        private bool m_bProcessing = false;
        /// <summary>
        /// Numer aktywnego rekordu przed zmianą.
        /// </summary>
        private int m_nRowNumber = 0;
        /// <summary>
        /// Lista zaznaczonych odbiorów.
        /// </summary>
        private List<int> m_listIds = new List<int>();

        #endregion

        #region construction ***********************************************************
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public frmKontrahenci(ref OleDbConnection A_Connection)
        {
            // InitializeComponent also wires Load, which runs the first query when the form is
            // shown, so the constructor itself does not touch the database.
            this.InitializeComponent();
            // The caller's connection is stored, not opened or disposed here, so the caller
            // remains its owner.
            this.m_Connection = A_Connection;
        }
        #endregion

        #region events *****************************************************************

        /// <summary>
        /// The empty structure is bound first because FormatGrid needs a table name and column
        /// indexes, and SortList reads TableStyles[0], which exists only after FormatGrid has run.
        /// </summary>
        private void FrmKontrahenciLoad(object sender, EventArgs e)
        {
            try
            {
                // Formatowanie siatki.
                myResultGrid.DataSource = this.GetTableStructure();
                this.FormatGrid(myResultGrid);
                // Aktywacja siatki.
                ActiveControl = myResultGrid;
                myResultGrid.Focus();
                // SortChanged keeps the Widok menu ticks in step with the grid. The default sort
                // that follows passes mnRodzaj, whose text "&1 Rodzaj" SortList resolves to column
                // 1.
                myResultGrid.SortChanged += new EventHandler(this.SortChanged);
                // Domyślna kolejność sortowania.
                this.SortList(this.mnUporzadkuj.DropDownItems[0], null);
                // Pobranie danych do siatki.
                this.GetData();
            }
            catch (Exception ex)
            {
                // Any failure during loading reports the message and closes the dialog without
                // DialogResult OK.
                MessageBox.Show(this, "Wystąpił błąd.\n" + ex.Message,
                                "Błąd krytyczny",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        /// <summary>
        /// Integer division rounds the offsets down.
        /// </summary>
        private void FrmKontrahenciResizeEnd(object sender, EventArgs e)
        {
            // Centres the wait panel over the grid. For example, a grid height of 263 and a panel
            // height of 52 give a top of grid top + 105.
            this.panelWait.Top = this.myResultGrid.Top + (this.myResultGrid.Height - this.panelWait.Height) / 2;
            // Same centring horizontally: a grid width of 792 and a panel width of 167 give a left
            // of grid left + 312.
            this.panelWait.Left = this.myResultGrid.Left + (this.myResultGrid.Width - this.panelWait.Width) / 2;
        }

        /// <summary>
        /// The clicked checkbox is toggled first. With Shift held, the range is then ticked but
        /// never unticked. For example, with remembered row 2, a Shift+click on row 5 ticks rows 2,
        /// 3 and 4 in the first loop, while row 5 is left to CheckUnCheckRow.
        /// </summary>
        private void MyResultGridMouseClick(object sender, MouseEventArgs e)
        {
            this.CheckUnCheckRow(true, e.X, e.Y);

            // Automatyczne zaznaczanie.
            if (ModifierKeys == Keys.Shift)
            {
                // Shift+click marks every row between the previously remembered current row and
                // the clicked one. Only one of the two loops runs, depending on direction. The
                // clicked row itself is handled by CheckUnCheckRow above.
                for (int i = this.m_nRowNumber; i < myResultGrid.CurrentRowIndex; i++)
                {
                    // Indexes go through the view, so the range follows the current sort order,
                    // not the table order.
                    myResultGrid.dataView[i]["w_IsSelect"] = 1;
                }
                // Upward range: with remembered row 5, a Shift+click on row 2 ticks rows 2, 3 and
                // 4. Row 2 was just toggled by CheckUnCheckRow, and this loop sets it back to 1,
                // so it always ends ticked.
                for (int i = myResultGrid.CurrentRowIndex; i < this.m_nRowNumber; i++)
                {
                    myResultGrid.dataView[i]["w_IsSelect"] = 1;
                }
            }
        }

        /// <summary>
        /// Only Space is handled, and it acts on the current row.
        /// </summary>
        private void MyResultGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                this.CheckUnCheckRow(false, 0, 0);
            }
        }

        private void MyResultGridCurrentCellChanged(object sender, EventArgs e)
        {
            // Remembers the current row so a later Shift+click has a starting point for the range;
            // a Shift+click moves the current row before its click handler runs, so it keeps the start.
            if (ModifierKeys != Keys.Shift)
            {
                // Keyboard navigation also changes the current cell, so an arrow-key move can set
                // the start of the next Shift+click range.
                this.m_nRowNumber = myResultGrid.CurrentRowIndex;
            }
        }

        /// <summary>
        /// First clears the flag on every table row, including rows the view may hide. It then
        /// ticks only the rows the view exposes, so hidden rows end up unticked.
        /// </summary>
        private void MnZaznaczWszystkieClick(object sender, EventArgs e)
        {
            int i;

            // Odślej kolumnę zaznaczeń.
            for (i = 0; i < myResultGrid.dataView.Table.Rows.Count; i++)
            {
                myResultGrid.dataView.Table.Rows[i]["w_IsSelect"] = 0;
            }
            // Zaznacz przska odbiorców.
            for (i = 0; i < myResultGrid.dataView.Count; i++)
            {
                myResultGrid.dataView[i]["w_IsSelect"] = 1;
            }
            // Forces a repaint so the new checkbox values show at once.
            myResultGrid.Invalidate();
        }

        /// <summary>
        /// Goes through the table rather than the view, so every row is unticked, whether the view
        /// shows it or not.
        /// </summary>
        private void MnOdznaczWszystkieClick(object sender, EventArgs e)
        {
            // Odślej kolumnę zaznaczeń.
            for (int i = 0; i < myResultGrid.dataView.Table.Rows.Count; i++)
            {
                myResultGrid.dataView.Table.Rows[i]["w_IsSelect"] = 0;
            }
            myResultGrid.Invalidate();
        }

        private void MnZakonczClick(object sender, EventArgs e)
        {
            // DialogResult is left unset here, so the caller does not receive OK. Alt+F4 is bound
            // to this item.
            Close();
        }
        #endregion

        #region private ****************************************************************
        /// <summary>
        /// Konstrukcja tabeli danych.
        /// </summary>
        private System.Data.DataView GetTableStructure()
        {
            // Builds an unbound view over a new table named "tabela". Its eight columns are in the
            // order that GetData's rowValues indexes and FormatGrid's ListNumber lookups rely on.
            System.Data.DataView dataView;
            System.Data.DataColumn dataColumn = null;

            dataView = new System.Data.DataView();
            dataView.Table = new System.Data.DataTable("tabela");
            // Int32 rather than Boolean, so a ticked row reads back as "1" through ToString in
            // CheckUnCheckRow and MnWybierzClick.
            dataView.Table.Columns.Add(new System.Data.DataColumn("w_IsSelect", System.Type.GetType("System.Int32")));
            dataColumn = new System.Data.DataColumn("w_Rodzaj", System.Type.GetType("System.String"));
            dataColumn.Caption = "Rodzaj";
            dataView.Table.Columns.Add(dataColumn);
            dataColumn = new System.Data.DataColumn("w_Symbol", System.Type.GetType("System.String"));
            dataColumn.Caption = "Symbol";
            dataView.Table.Columns.Add(dataColumn);
            dataColumn = new System.Data.DataColumn("w_Nazwa", System.Type.GetType("System.String"));
            dataColumn.Caption = "Nazwa";
            dataView.Table.Columns.Add(dataColumn);
            dataColumn = new System.Data.DataColumn("w_NIP", System.Type.GetType("System.String"));
            dataColumn.Caption = "NIP";
            dataView.Table.Columns.Add(dataColumn);
            dataColumn = new System.Data.DataColumn("w_Adres", System.Type.GetType("System.String"));
            dataColumn.Caption = "Adres";
            dataView.Table.Columns.Add(dataColumn);
            dataColumn = new System.Data.DataColumn("w_Miejscowosc", System.Type.GetType("System.String"));
            dataColumn.Caption = "Miejscowość";
            dataView.Table.Columns.Add(dataColumn);
            // Gets no caption and no column style in FormatGrid, so it is carried but not shown.
            // MnWybierzClick reads it.
            dataView.Table.Columns.Add(new System.Data.DataColumn("w_Id", System.Type.GetType("System.Int32")));

            return dataView;
        }

        /// <summary>
        /// Pobranie danych i wypełnienie grida.
        /// </summary>
        private void GetData()
        {
            // Works in three stages: query into dataViewSource, copy row by row into a new table
            // from GetTableStructure while advancing the progress bar, then bind, format and sort
            // that table. Because each call builds a new table, earlier ticks survive a reload
            // only through ids in m_listIds.
            System.Data.DataView dataView = null;
            System.Data.DataView dataViewSource = null;
            // Saved so the original cursor is restored at the end instead of the default.
            System.Windows.Forms.Cursor cr = this.Cursor;
            object[] rowValues = null;
            string strSql = string.Empty;

            // Guards against re-entry: Application.DoEvents below pumps messages, so menu actions
            // or events can call back in while loading.
            if (this.m_bProcessing)
            {
                return;
            }
            this.m_bProcessing = true;
            this.Cursor = Cursors.WaitCursor;
            // Hidden during the query itself, so only the wait label shows until the row count is
            // known.
            this.myProgressBar.Visible = false;
            this.panelWait.Visible = true;
            // Paints the wait panel before the query blocks the thread.
            this.Refresh();
            // Lista kontrahentów.
            strSql = "SELECT 0 AS w_IsSelect, kh_Id, (CASE kh_Rodzaj WHEN 0 THEN 'dost./odb.' WHEN 1 THEN 'dostawca' WHEN 2 THEN 'odbiorca' END) AS w_Rodzaj, kh_Symbol, adr_Nazwa, adr_NIP, adr_Adres, adr_Miejscowosc FROM kh__Kontrahent INNER JOIN adr__Ewid ON kh__Kontrahent.kh_Id = adr__Ewid.adr_IdObiektu";
            // Only partners that are not blocked, joined with address type 1, are listed. A
            // partner without such an address row does not appear.
            strSql += " WHERE (kh_Zablokowany = 0)";
            strSql += " AND (adr_TypAdresu = 1)";
            // The rows of dataViewSource are read below by the names given in this array.
            dataViewSource = DataInterface.GetDataView(this.m_Connection, strSql, new string[]{"w_IsSelect", "kh_Id", "w_Rodzaj", "kh_Symbol", "adr_Nazwa", "adr_NIP", "adr_Adres", "adr_Miejscowosc"});

            Application.DoEvents();

            dataView = this.GetTableStructure();
            dataView.Table.Clear();
            // BeginLoadData suspends notifications, index maintenance and constraint checks while
            // the rows are added, until EndLoadData.
            dataView.Table.BeginLoadData();
            this.myProgressBar.Minimum = 0;
            // The maximum equals the row count, so the value i + 1 reaches it exactly on the last
            // row. With 0 rows the loop does not run.
            this.myProgressBar.Maximum = dataViewSource.Count;
            this.myProgressBar.Value = this.myProgressBar.Minimum;
            this.myProgressBar.Visible = true;
            for (int i = 0; i < dataViewSource.Count; i++)
            {
                int nId = 0;

                // Pumps messages on every row so the window and the progress bar repaint during
                // the copy.
                Application.DoEvents();
                this.myProgressBar.Value = i + 1;

                // A kh_Id that cannot be parsed leaves nId at 0, and rows with id 0 are not added
                // to the grid.
                int.TryParse(dataViewSource[i]["kh_Id"].ToString(), out nId);

                if (nId != 0)
                {
                    // The positions in rowValues must follow the column order built in
                    // GetTableStructure: w_IsSelect, Rodzaj, Symbol, Nazwa, NIP, Adres,
                    // Miejscowosc, Id.
                    rowValues = new object[dataView.Table.Columns.Count];
                    // Starts from the query's constant 0, and becomes 1 only when the id is in
                    // m_listIds.
                    rowValues[0] = dataViewSource[i]["w_IsSelect"];
                    // Identifiers passed in through Identyfikatory before the dialog is shown come
                    // back as pre-ticked rows.
                    if (this.m_listIds.Exists(delegate(int A_Id)
                    {
                        if (A_Id == nId)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }))
                    {
                        // Example: with Identyfikatory set to {7, 12}, the rows whose kh_Id is 7
                        // or 12 start ticked and all others start at 0.
                        rowValues[0] = 1;
                    }
                    rowValues[1] = dataViewSource[i]["w_Rodzaj"];
                    rowValues[2] = dataViewSource[i]["kh_Symbol"];
                    rowValues[3] = dataViewSource[i]["adr_Nazwa"];
                    rowValues[4] = dataViewSource[i]["adr_NIP"];
                    rowValues[5] = dataViewSource[i]["adr_Adres"];
                    rowValues[6] = dataViewSource[i]["adr_Miejscowosc"];
                    rowValues[7] = nId;
                    // Rows.Add takes the values by position. The array was sized from the table's
                    // column count, which is 8.
                    dataView.Table.Rows.Add(rowValues);
                }
            }
            // Ends the bulk load that BeginLoadData started, before the table is bound to the
            // grid.
            dataView.Table.EndLoadData();
            Application.DoEvents();
            // Wypełnienie siatki danymi.
            this.myResultGrid.DataSource = dataView;
            // The data source is now a new table object, so the column styles are rebuilt against
            // it.
            this.FormatGrid(myResultGrid);
            // After reloading, the sort is reset to column 1 (Rodzaj) in ascending order.
            this.myResultGrid.SortAscent = true;
            this.myResultGrid.SortedColumn = 1;
            this.myResultGrid.MakeSort();
            // Aktywacja siatki.
            this.ActiveControl = myResultGrid;
            myResultGrid.Focus();
            Application.DoEvents();
            // The cursor and the wait panel are restored only on this path. An exception earlier
            // leaves m_bProcessing set.
            this.Cursor = cr;
            // Ukrycie kontrolki oczekiwania.
            this.panelWait.Visible = false;
            this.myProgressBar.Visible = false;
            this.m_bProcessing = false;
            Refresh();
            // Aktywacja siatki.
            myResultGrid.Focus();
        }

        /// <summary>
        /// Formatowanie siatki.
        /// </summary>
        private void FormatGrid(Dalrilin.GridView gv)
        {
            // Builds a fresh table style with seven column styles, one checkbox and six text
            // columns, and swaps it in for any earlier style. ListNumber gets each column's index
            // in the bound table, for example 1 for w_Rodzaj and 3 for w_Nazwa.
            var gts = new System.Windows.Forms.DataGridTableStyle();
            System.Windows.Forms.DataGridColumnStyle column = null;

            // Zaznaczanie.
            column = new System.Windows.Forms.DataGridBoolColumn();
            // TrueValue 1 and FalseValue 0 match the Int32 w_IsSelect column and the "1"
            // comparisons used elsewhere.
            column.Width = 20;
            column.MappingName = "w_IsSelect";
            column.HeaderText = string.Empty;
            // The checkbox column is never edited in place. Its values change only through the
            // handlers that write w_IsSelect in code.
            column.ReadOnly = false;
            ((System.Windows.Forms.DataGridBoolColumn)column).AllowNull = false;
            ((System.Windows.Forms.DataGridBoolColumn)column).TrueValue = 1;
            ((System.Windows.Forms.DataGridBoolColumn)column).FalseValue = 0;
            gts.GridColumnStyles.Add(column);
            // Rodzaj.
            column = new Dalrilin.TextColumn(gv, gv.Font);
            ((Dalrilin.TextColumn)column).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Rodzaj");
            column.MappingName = "w_Rodzaj";
            column.HeaderText = "Rodzaj";
            column.ReadOnly = false;
            // The column widths add up to 20 + 65 + 150 + 150 + 100 + 150 + 120 = 755 pixels.
            column.Width = 65;
            ((Dalrilin.TextColumn)column).StringAlignment = StringAlignment.Center;
            gts.GridColumnStyles.Add(column);
            // Symbol.
            column = new Dalrilin.TextColumn(gv, gv.Font);
            ((Dalrilin.TextColumn)column).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Symbol");
            column.MappingName = "w_Symbol";
            column.HeaderText = "Symbol";
            column.ReadOnly = false;
            column.Width = 150;
            gts.GridColumnStyles.Add(column);
            // Nazwa.
            column = new Dalrilin.TextColumn(gv, gv.Font);
            ((Dalrilin.TextColumn)column).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Nazwa");
            column.MappingName = "w_Nazwa";
            column.HeaderText = "Nazwa";
            column.ReadOnly = false;
            column.Width = 150;
            gts.GridColumnStyles.Add(column);
            // NIP.
            column = new Dalrilin.TextColumn(gv, gv.Font);
            ((Dalrilin.TextColumn)column).ListNumber = gv.dataView.Table.Columns.IndexOf("w_NIP");
            column.MappingName = "w_NIP";
            column.HeaderText = "NIP";
            column.ReadOnly = false;
            column.Width = 100;
            gts.GridColumnStyles.Add(column);
            // Adres.
            column = new Dalrilin.TextColumn(gv, gv.Font);
            ((Dalrilin.TextColumn)column).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Adres");
            column.MappingName = "w_Adres";
            column.HeaderText = "Adres";
            column.ReadOnly = false;
            column.Width = 150;
            gts.GridColumnStyles.Add(column);
            // Miejscowość.
            column = new Dalrilin.TextColumn(gv, gv.Font);
            ((Dalrilin.TextColumn)column).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Miejscowosc");
            column.MappingName = "w_Miejscowosc";
            column.HeaderText = "Miejscowość";
            column.ReadOnly = false;
            column.Width = 120;
            gts.GridColumnStyles.Add(column);

            // Rozstaw linii w wierszu grida.
            gv.RowHeight = (int)(this.Font.GetHeight() * 1.25) * gv.RowLines;

            // Old styles are removed so that FormatGrid can run again after GetData replaces the
            // data source.
            gv.TableStyles.Clear();
            // Header-click sorting is off; sorting goes through the Widok menu, SortList and the
            // grid's MakeSort.
            gts.AllowSorting = false;
            gts.AlternatingBackColor = Color.FromArgb(240, 240, 240);
            gts.BackColor = Color.White;
            gts.ColumnHeadersVisible = true;
            gts.DataGrid = gv;
            gts.ForeColor = gv.ForeColor;
            gts.GridLineColor = Color.FromArgb(231, 231, 234);
            gts.HeaderBackColor = Color.Gray;
            gts.HeaderForeColor = Color.FromArgb(255, 255, 255);
            // The style applies only when MappingName equals the table name, here "tabela".
            gts.MappingName = gv.dataView.Table.TableName;
            // Editing in the grid stays off, and the designer also sets the grid itself ReadOnly.
            gts.ReadOnly = true;
            gts.RowHeadersVisible = false;
            gts.RowHeaderWidth = 0;
            gts.SelectionBackColor = Color.FromArgb(12, 7, 169);
            gts.SelectionForeColor = Color.FromArgb(255, 255, 255);
            // Added after Clear, so TableStyles[0], which SortList iterates, is this style.
            gv.TableStyles.Add(gts);

            return;
        }

        /// <summary>
        /// Returns the left offset as the sum of the widths of the preceding column styles. When
        /// the name is not found, the width is 0 and the left offset is the total width of all
        /// columns.
        /// </summary>
        private Rectangle GetColumnBounds(string name)
        {
            int nLeft = 0;
            int nWidth = 0;

            foreach (System.Windows.Forms.DataGridColumnStyle dgt in this.myResultGrid.TableStyles[0].GridColumnStyles)
            {
                if (dgt.MappingName == name)
                {
                    nWidth = dgt.Width;
                    break;
                }
                nLeft += dgt.Width;
            }
            return new Rectangle(nLeft, 0, nWidth, 0);
        }

        /// <summary>
        /// Handles all eight Widok items. Rosnąco and Malejąco are matched by reference and only
        /// set the direction, keeping the current column. Each Uporządkuj item sets SortedColumn
        /// from its header position. In every case MakeSort re-sorts the grid.
        /// </summary>
        private void SortList(object sender, EventArgs arg)
        {
            // Rosnąco.
            if (sender.Equals(this.mnRosnaco))
            {
                this.mnRosnaco.Checked = true;
                this.mnMalejaco.Checked = false;
                this.myResultGrid.SortAscent = true;
            }
            // Malejąco.
            else if (sender.Equals(this.mnMalejaco))
            {
                this.mnRosnaco.Checked = false;
                this.mnMalejaco.Checked = true;
                this.myResultGrid.SortAscent = false;
            }
            else
            {
                int nColumn = 0;
                int nSortedColumn = 0;
                // Every item wired to SortList is a ToolStripMenuItem, so this cast holds for
                // their Click events.
                string strHeader = ((ToolStripMenuItem)sender).Text;

                // Drops the first three characters of the menu text, which hold the accelerator
                // and digit. For example "&3 Nazwa" becomes "Nazwa", which is then matched against
                // the column header text.
                strHeader = strHeader.Substring(3, strHeader.Length - 3).Trim();
                foreach (System.Windows.Forms.DataGridColumnStyle dgt in this.myResultGrid.TableStyles[0].GridColumnStyles)
                {
                    // Only columns with a header text are counted, so the untitled checkbox column
                    // is skipped. Rodzaj gets number 1, Symbol 2, and so on. This matches the
                    // order of the items under mnUporzadkuj.
                    if (dgt.HeaderText.Length != 0)
                    {
                        nColumn++;
                        if (dgt.HeaderText == strHeader)
                        {
                            ((ToolStripMenuItem)sender).Checked = true;
                            nSortedColumn = nColumn;
                        }
                    }
                }
                // If no header matches, nSortedColumn stays 0 and that value is passed to the grid.
                this.myResultGrid.SortedColumn = nSortedColumn;
            }
            // Runs after both branches, so a direction change re-sorts on the column already
            // chosen.
            this.myResultGrid.MakeSort();
        }

        /// <summary>
        /// Copies the grid's sort state into the menu: every Uporządkuj item is unticked, the one
        /// at the matching visible position is ticked, and Rosnąco or Malejąco follows SortAscent.
        /// </summary>
        private void SortChanged(object sender, EventArgs arg)
        {
            // SortedColumn counts from 1, as in SortList, while nItem counts visible menu items from
            // 0. For example, SortedColumn 3 checks the third available item, Nazwa.
            int nSortedItem = this.myResultGrid.SortedColumn - 1;
            // Starts at -1 so that the first available item counts as 0. With all six items
            // available and SortedColumn 0, nSortedItem is -1 and no item is ticked.
            int nItem = -1;

            for (int i = 0; i < this.mnUporzadkuj.DropDownItems.Count; i++)
            {
                // Items that are not Available are skipped in the count, so hiding an item shifts
                // the mapping for the items after it.
                if (this.mnUporzadkuj.DropDownItems[i].Available)
                {
                    nItem++;
                }
                ((ToolStripMenuItem)this.mnUporzadkuj.DropDownItems[i]).Checked = false;
                if (nSortedItem == nItem)
                {
                    ((ToolStripMenuItem)this.mnUporzadkuj.DropDownItems[i]).Checked = true;
                }
            }

            if (this.myResultGrid.SortAscent)
            {
                this.mnRosnaco.Checked = true;
                this.mnMalejaco.Checked = false;
            }
            else
            {
                this.mnRosnaco.Checked = false;
                this.mnMalejaco.Checked = true;
            }
        }

        /// <summary>
        /// Zaznaczenie wiersza.
        /// </summary>
        private void CheckUnCheckRow(bool A_bHitTest, int A_x, int A_y)
        {
            // Weryfikacja dla zdarzenia MouseClick.
            if (A_bHitTest)
            {
                // For a mouse click, only a click on a cell in column 0, the checkbox, toggles the
                // row.
                if (myResultGrid.HitTest(A_x, A_y).Type != DataGrid.HitTestType.Cell)
                {
                    // A click on a header, the background or anything other than a cell leaves the
                    // ticks unchanged.
                    return;
                }
                // Count is tested first so CurrentCell is not read on an empty grid. Column 0 is
                // the checkbox because FormatGrid adds that style first.
                if (myResultGrid.Count == 0 || myResultGrid.CurrentCell.ColumnNumber != 0)
                {
                    return;
                }
            }
            // Weryfikacja dla zdarzenia KeyDown.
            else
            {
                // For the keyboard, Space toggles the current row whatever column is selected.
                if (myResultGrid.Count == 0 || myResultGrid.CurrentCell.RowNumber < 0)
                {
                    return;
                }
            }
            // Zaznaczenie
            if (this.myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"].ToString() == "1")
            {
                // Reached only when the value reads "1", which is then cleared. Any other text,
                // such as "0" or the empty text of DBNull, goes to the else branch and becomes 1.
                this.myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"] = 0;
            }
            else
            {
                this.myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"] = 1;
            }
            myResultGrid.Invalidate();
        }

        /// <summary>
        /// Shared by the Wybierz menu item and the toolbar button.
        /// </summary>
        private void MnWybierzClick(object sender, EventArgs e)
        {
            // The previous list is replaced, not merged, so the result holds exactly the ticked
            // rows at confirmation time.
            this.m_listIds.Clear();
            // Only rows visible through the view are examined, so ticked rows hidden by its filter
            // are not returned.
            for (int i = 0; i < this.myResultGrid.dataView.Count; i++)
            {
                if (this.myResultGrid.dataView[i]["w_IsSelect"].ToString() == "1")
                {
                    int nId = 0;

                    // A w_Id that is DBNull or not numeric is skipped instead of being added as 0.
                    if (Int32.TryParse(this.myResultGrid.dataView[i]["w_Id"].ToString(), out nId))
                    {
                        // Ids are added in the view's current order, so with a sort by Nazwa the
                        // list follows the names.
                        this.m_listIds.Add(nId);
                    }
                }
            }
            // Setting DialogResult to OK lets the caller tell confirmation apart from closing with
            // Zakończ or after a load error.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region Windows Form Designer generated code ***********************************

        /// <summary>
        /// Only the designer components are released here; the connection passed to the constructor
        /// is left to its caller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, toolbar, grid and wait panel and wires every handler. SortChanged maps
        /// SortedColumn onto the position of each mnUporzadkuj item. SortList drops the first three
        /// characters of each item's text and requires the rest to match a column header.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKontrahenci));
            this.myMainMenu = new System.Windows.Forms.MenuStrip();
            this.mnModul = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWybierz = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnZakoncz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnEdycja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnZaznaczWszystkie = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOdznaczWszystkie = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWidok = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUporzadkuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRodzaj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSymbol = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNazwa = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNIP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAdres = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMiejscowosc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRosnaco = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMalejaco = new System.Windows.Forms.ToolStripMenuItem();
            this.myToolStrip = new System.Windows.Forms.ToolStrip();
            this.tcmdWybierz = new System.Windows.Forms.ToolStripButton();
            this.lWait = new System.Windows.Forms.Label();
            this.myResultGrid = new Dalrilin.GridView();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.panelWait = new System.Windows.Forms.Panel();
            this.myProgressBar = new System.Windows.Forms.ProgressBar();
            this.myMainMenu.SuspendLayout();
            this.myToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).BeginInit();
            this.panelWait.SuspendLayout();
            this.SuspendLayout();
            // 
            // myMainMenu
            // 
            this.myMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnModul,
            this.mnEdycja,
            this.mnWidok});
            this.myMainMenu.Location = new System.Drawing.Point(0, 0);
            this.myMainMenu.Name = "myMainMenu";
            this.myMainMenu.Size = new System.Drawing.Size(792, 24);
            this.myMainMenu.TabIndex = 0;
            this.myMainMenu.Text = "menuStrip1";
            // 
            // mnModul
            // 
            this.mnModul.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnWybierz,
            this.toolStripMenuItem1,
            this.mnZakoncz});
            this.mnModul.Name = "mnModul";
            this.mnModul.Size = new System.Drawing.Size(48, 20);
            this.mnModul.Text = "&Moduł";
            // 
            // mnWybierz
            // 
            this.mnWybierz.Image = ((System.Drawing.Image)(resources.GetObject("mnWybierz.Image")));
            this.mnWybierz.Name = "mnWybierz";
            this.mnWybierz.Size = new System.Drawing.Size(164, 22);
            this.mnWybierz.Text = "&Wybierz";
            this.mnWybierz.Click += new System.EventHandler(this.MnWybierzClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(161, 6);
            // 
            // mnZakoncz
            // 
            this.mnZakoncz.Image = ((System.Drawing.Image)(resources.GetObject("mnZakoncz.Image")));
            this.mnZakoncz.Name = "mnZakoncz";
            this.mnZakoncz.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.mnZakoncz.Size = new System.Drawing.Size(164, 22);
            this.mnZakoncz.Text = "&Zakończ";
            this.mnZakoncz.Click += new System.EventHandler(this.MnZakonczClick);
            // 
            // mnEdycja
            // 
            this.mnEdycja.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnZaznaczWszystkie,
            this.mnOdznaczWszystkie});
            this.mnEdycja.Name = "mnEdycja";
            this.mnEdycja.Size = new System.Drawing.Size(51, 20);
            this.mnEdycja.Text = "&Edycja";
            // 
            // mnZaznaczWszystkie
            // 
            this.mnZaznaczWszystkie.Image = ((System.Drawing.Image)(resources.GetObject("mnZaznaczWszystkie.Image")));
            this.mnZaznaczWszystkie.Name = "mnZaznaczWszystkie";
            this.mnZaznaczWszystkie.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.mnZaznaczWszystkie.Size = new System.Drawing.Size(213, 22);
            this.mnZaznaczWszystkie.Text = "&Zaznacz wszystkie";
            this.mnZaznaczWszystkie.Click += new System.EventHandler(this.MnZaznaczWszystkieClick);
            // 
            // mnOdznaczWszystkie
            // 
            this.mnOdznaczWszystkie.Image = ((System.Drawing.Image)(resources.GetObject("mnOdznaczWszystkie.Image")));
            this.mnOdznaczWszystkie.Name = "mnOdznaczWszystkie";
            this.mnOdznaczWszystkie.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.mnOdznaczWszystkie.Size = new System.Drawing.Size(213, 22);
            this.mnOdznaczWszystkie.Text = "&Odznacz wszystkie";
            this.mnOdznaczWszystkie.Click += new System.EventHandler(this.MnOdznaczWszystkieClick);
            // 
            // mnWidok
            // 
            this.mnWidok.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnUporzadkuj,
            this.mnRosnaco,
            this.mnMalejaco});
            this.mnWidok.Name = "mnWidok";
            this.mnWidok.Size = new System.Drawing.Size(48, 20);
            this.mnWidok.Text = "&Widok";
            // 
            // mnUporzadkuj
            // 
            this.mnUporzadkuj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnRodzaj,
            this.mnSymbol,
            this.mnNazwa,
            this.mnNIP,
            this.mnAdres,
            this.mnMiejscowosc});
            this.mnUporzadkuj.Name = "mnUporzadkuj";
            this.mnUporzadkuj.Size = new System.Drawing.Size(156, 22);
            this.mnUporzadkuj.Text = "&Uporządkuj wg";
            // 
            // mnRodzaj
            // 
            this.mnRodzaj.Checked = true;
            this.mnRodzaj.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnRodzaj.Name = "mnRodzaj";
            this.mnRodzaj.Size = new System.Drawing.Size(153, 22);
            this.mnRodzaj.Text = "&1 Rodzaj";
            this.mnRodzaj.Click += new System.EventHandler(this.SortList);
            // 
            // mnSymbol
            // 
            this.mnSymbol.Name = "mnSymbol";
            this.mnSymbol.Size = new System.Drawing.Size(153, 22);
            this.mnSymbol.Text = "&2 Symbol";
            this.mnSymbol.Click += new System.EventHandler(this.SortList);
            // 
            // mnNazwa
            // 
            this.mnNazwa.Name = "mnNazwa";
            this.mnNazwa.Size = new System.Drawing.Size(153, 22);
            this.mnNazwa.Text = "&3 Nazwa";
            this.mnNazwa.Click += new System.EventHandler(this.SortList);
            // 
            // mnNIP
            // 
            this.mnNIP.Name = "mnNIP";
            this.mnNIP.Size = new System.Drawing.Size(153, 22);
            this.mnNIP.Text = "&4 NIP";
            this.mnNIP.Click += new System.EventHandler(this.SortList);
            // 
            // mnAdres
            // 
            this.mnAdres.Name = "mnAdres";
            this.mnAdres.Size = new System.Drawing.Size(153, 22);
            this.mnAdres.Text = "&5 Adres";
            this.mnAdres.Click += new System.EventHandler(this.SortList);
            // 
            // mnMiejscowosc
            // 
            this.mnMiejscowosc.Name = "mnMiejscowosc";
            this.mnMiejscowosc.Size = new System.Drawing.Size(153, 22);
            this.mnMiejscowosc.Text = "&6 Miejscowość";
            this.mnMiejscowosc.Click += new System.EventHandler(this.SortList);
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
            // myToolStrip
            // 
            this.myToolStrip.CanOverflow = false;
            this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcmdWybierz});
            this.myToolStrip.Location = new System.Drawing.Point(0, 24);
            this.myToolStrip.Name = "myToolStrip";
            this.myToolStrip.Size = new System.Drawing.Size(792, 39);
            this.myToolStrip.TabIndex = 1;
            // 
            // tcmdWybierz
            // 
            this.tcmdWybierz.Image = ((System.Drawing.Image)(resources.GetObject("tcmdWybierz.Image")));
            this.tcmdWybierz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tcmdWybierz.Name = "tcmdWybierz";
            this.tcmdWybierz.Size = new System.Drawing.Size(82, 36);
            this.tcmdWybierz.Text = "Wybierz";
            this.tcmdWybierz.ToolTipText = "Wybierz zaznaczone pozycje";
            this.tcmdWybierz.Click += new System.EventHandler(this.MnWybierzClick);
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
            this.myResultGrid.Size = new System.Drawing.Size(792, 263);
            this.myResultGrid.TabIndex = 0;
            this.myResultGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this.myResultGrid.TabStop = false;
            this.myResultGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MyResultGridMouseClick);
            this.myResultGrid.CurrentCellChanged += new System.EventHandler(this.MyResultGridCurrentCellChanged);
            this.myResultGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyResultGridKeyDown);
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
            this.panelWait.Location = new System.Drawing.Point(313, 137);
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
            // frmKontrahenci
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 326);
            this.Controls.Add(this.panelWait);
            this.Controls.Add(this.myResultGrid);
            this.Controls.Add(this.myToolStrip);
            this.Controls.Add(this.myMainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.myMainMenu;
            this.MinimumSize = new System.Drawing.Size(550, 360);
            this.Name = "frmKontrahenci";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lista kontrahentów";
            this.Load += new System.EventHandler(this.FrmKontrahenciLoad);
            this.ResizeEnd += new System.EventHandler(this.FrmKontrahenciResizeEnd);
            this.myMainMenu.ResumeLayout(false);
            this.myMainMenu.PerformLayout();
            this.myToolStrip.ResumeLayout(false);
            this.myToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).EndInit();
            this.panelWait.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
