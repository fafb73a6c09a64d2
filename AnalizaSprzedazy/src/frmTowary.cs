/*
 * Shows a modal list of goods read from the database, lets the user tick one or more rows and
 * returns the ticked row ids. A caller may preset ids through Identyfikatory before showing the
 * form. On load, an empty table is bound so the grid can be styled, the default sort is applied,
 * and then GetData fills the grid, ticking rows whose ids are already in the list. Ticks are
 * changed by mouse, Space, shift-click ranges and the select/deselect menu items, and they live
 * only in the grid's table. Only MnWybierzClick copies the ticked ids back into m_listIds and sets
 * DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using Dalrilin;

namespace AnalizaSprzedazy

    /**
    * Modal window - list of goods
    * Allows to sort goods and select one
    * or multiple
    */
{ public class frmTowary : Form

    {
        /// <summary>
        /// Connection handed in by the caller; it is only read through DataInterface here, and
        /// Dispose does not close it.
        /// </summary>
        private OleDbConnection m_Connection;
        /// <summary>
        /// Re-entrancy flag for GetData, which calls Application.DoEvents and could otherwise be
        /// entered again while a load is running.
        /// </summary>
        private bool m_bProcessing = false;
        /// <summary>
        /// Anchor row for shift-click range selection, kept by MyResultGridCurrentCellChanged.
        /// </summary>
        private int m_nRowNumber;
        /// <summary>
        /// Ids used both to preselect rows in GetData and to return the user's choice; the same
        /// list instance is kept for the life of the form.
        /// </summary>
        private List <int> m_listIds = new List<int> (); 

        /// <summary>
        /// Selected items
        /// </summary>
        public List<int> Identyfikatory
        {
            // Returns the live list, so a caller that changes it after MnWybierzClick changes the
            // form's result too.
            get
            {
                return m_listIds;
            }
            // Copies the values into the existing list rather than replacing it; a null value
            // throws from AddRange after the list has already been cleared.
            set
            {
                // The previous contents are discarded, so presetting ids replaces the old
                // selection rather than adding to it.
                m_listIds.Clear ();
                m_listIds.AddRange (value);
            }
        }

/*-----------------------------PUBLIC SECTION-----------------------------*/

        /**
        * Constructor
        *
        * In: A_Connection database connection
        */
        public frmTowary(ref OleDbConnection A_Connection)
        {
            // The designer controls must exist before anything else touches the grid or the menus.
            InitializeComponent();

            // Only the reference is stored; the ref keyword lets the callee reassign the caller's
            // variable, but nothing here does.
            m_Connection = A_Connection;
        }

/*-----------------------------PRIVATE SECTION-----------------------------*/

        private System.Data.DataView GetTableStructure()
        {
            // create DataView with table structure
            System.Data.DataView lView = new System.Data.DataView();
            // Builds the in-memory table the grid shows, named "tabela", whose column order (0
            // selection, 1 kind, 2 symbol, 3 name, 4 group, 5 id) must match the indexes GetData
            // writes into lRowValues.
            System.Data.DataColumn column = null;

            // create columns
            lView.Table = new System.Data.DataTable("tabela");
            // Selection flag kept as Int32, 1 for ticked and 0 for not, which FormatGrid maps to a
            // check box.
            lView.Table.Columns.Add(new System.Data.DataColumn("w_IsSelect", System.Type.GetType("System.Int32")));

            column = new System.Data.DataColumn("w_Rodzaj", System.Type.GetType("System.String"));
            column.Caption = "Rodzaj";
            lView.Table.Columns.Add(column);

            column = new System.Data.DataColumn("w_Symbol", System.Type.GetType("System.String"));
            column.Caption = "Symbol";
            lView.Table.Columns.Add(column);

            column = new System.Data.DataColumn("w_Nazwa", System.Type.GetType("System.String"));
            column.Caption = "Nazwa";
            lView.Table.Columns.Add(column);

            column = new System.Data.DataColumn("w_Grupa", System.Type.GetType("System.String"));
            column.Caption = "Grupa";
            lView.Table.Columns.Add(column);

            // The id column has no style in FormatGrid, so it is never displayed but is read back
            // by MnWybierzClick.
            lView.Table.Columns.Add(new System.Data.DataColumn("w_Id", System.Type.GetType("System.Int32")));

            return lView;
        }

        /**
        * Gets list of goods
        *
        */
        private void GetData()
        {
            // current pointer
            Cursor lCursor = Cursor;
            // Loads the goods into a fresh table, shows a wait panel and progress bar while
            // copying, then binds, styles and sorts the grid.
            object[] lRowValues = null;
            System.Data.DataView lDataViewTemp = null;
            System.Data.DataView lDataView = null;
            string lSql = String.Empty;

            // A second call during a running load returns at once instead of rebuilding the table
            // twice.
            if (m_bProcessing)
            {
                return;
            }
            m_bProcessing = true;

            Cursor = Cursors.WaitCursor;

            myProgressBar.Visible = false;

            panelWait.Visible = true;

            // Forces the wait panel to paint before the blocking query starts.
            Refresh();

            /*------------------prepare read data-----------------------*/

            lSql = "SELECT 0 AS w_IsSelect";
            // The CASE turns the numeric kind into a label; a kind code not listed yields NULL, so
            // the row shows an empty kind.
            lSql += ", tw_Id";
            lSql += ", (CASE tw_Rodzaj WHEN 1 THEN 'towar'";
            lSql += " WHEN 2 THEN 'usługa' WHEN 4 THEN 'opakowanie' WHEN 8 THEN 'komplet' END) AS w_Rodzaj";
            lSql += ", tw_Symbol";
            lSql += ", tw_Nazwa";
            lSql += ", grt_Nazwa";
            lSql += ", tw_IdGrupa";
            lSql += ", tw_PodstKodKresk";
            lSql += " FROM tw__Towar";
            // A LEFT JOIN keeps goods that have no group; their group columns come back as NULL.
            lSql += " LEFT JOIN sl_GrupaTw";
            lSql += " ON tw__Towar.tw_IdGrupa=sl_GrupaTw.grt_Id";
            // Blocked and deleted goods are filtered out in SQL, so they can never be ticked or
            // returned.
            lSql += " WHERE (tw_Zablokowany = 0)";
            lSql += " AND (tw_Usuniety = 0)";

            lDataView = DataInterface.GetDataView(
                                                m_Connection,
                                                lSql,
                                                new string[] { 
                                                    "w_IsSelect",
                                                    "tw_Id", 
                                                    "w_Rodzaj", 
                                                    "tw_Symbol", 
                                                    "tw_Nazwa", 
                                                    "grt_Nazwa", 
                                                    "tw_IdGrupa", 
                                                    "tw_PodstKodKresk" });

            // Lets the UI process pending messages after the query, which is why the m_bProcessing
            // guard is needed.
            Application.DoEvents ();

            lDataViewTemp = GetTableStructure();
            // Clear is applied to the freshly built table, and BeginLoadData suspends
            // notifications and constraints while rows are added in bulk.
            lDataViewTemp.Table.Clear();
            lDataViewTemp.Table.BeginLoadData();

            myProgressBar.Minimum = 0;
            // The maximum equals the row count, and the loop sets Value to i + 1, so the last row
            // lands exactly on Maximum; with zero rows the loop does not run.
            myProgressBar.Maximum = lDataView.Count;
            myProgressBar.Value = myProgressBar.Minimum;
            myProgressBar.Visible = true;

            for (int i = 0; i < lDataView.Count; i++)
            {
                int nId = 0;

                Application.DoEvents();

                myProgressBar.Value = i + 1;

                // If tw_Id is not a valid integer, TryParse leaves nId at 0, and such rows are
                // skipped by the check below.
                Int32.TryParse (lDataView[i]["tw_Id"].ToString (), out nId);

                if (nId != 0)
                {
                   lRowValues = new object[lDataViewTemp.Table.Columns.Count];

                   // The query always returns 0 here; the flag becomes 1 only when the id was
                   // preset through Identyfikatory.
                   lRowValues[0] = lDataView[i]["w_IsSelect"];
             
                   // For example, if ids 7 and 12 were preset, the rows with tw_Id 7 and 12 start
                   // ticked and all others start unticked.
                   if (m_listIds.Exists ((int A_Id) => { return A_Id == nId; }))
                   {
                       lRowValues[0] = 1;
                   }

                   lRowValues[1] = lDataView[i]["w_Rodzaj"];
                   lRowValues[2] = lDataView[i]["tw_Symbol"];
                   lRowValues[3] = lDataView[i]["tw_Nazwa"];
                   // For a row without a group, tw_IdGrupa is NULL and an empty string is stored
                   // instead of the NULL group name; otherwise the joined group name is used.
                   lRowValues[4] = Convert.IsDBNull (lDataView[i]["tw_IdGrupa"]) ? String.Empty : lDataView[i]["grt_Nazwa"];
                   lRowValues[5] = nId;

                   lDataViewTemp.Table.Rows.Add(lRowValues);
                }
            }

            // Ends bulk loading, re-enabling the notifications and constraints suspended by
            // BeginLoadData.
            lDataViewTemp.Table.EndLoadData();

            Application.DoEvents();

            // The filled table replaces the empty one bound in FrmTowaryLoad, so FormatGrid is run
            // again to rebuild the table style for the new data view.
            myResultGrid.DataSource = lDataViewTemp;
            FormatGrid(myResultGrid);
            myResultGrid.SortAscent = true;
            // Column 1 counts only styled columns with a header text, as SortList does, so it is
            // the kind column; this resets any sort the user chose before the reload.
            myResultGrid.SortedColumn = 1;
            myResultGrid.MakeSort();

            ActiveControl = myResultGrid;
            myResultGrid.Focus ();

            Application.DoEvents ();

            Cursor = lCursor;

            panelWait.Visible = false;

            myProgressBar.Visible = false;

            // The flag is cleared only on this normal path; every exit above it keeps the flag
            // set.
            m_bProcessing = false;

            Refresh ();

            myResultGrid.Focus();
        }

        /**
        * Format grid to show list of goods
        *
        * IN: gv: datagrid to show data
        */
        private void FormatGrid(GridView gv)
        {
            // Replaces all table styles on the grid with one style for the table bound to gv,
            // showing the check box and four text columns and leaving the id column hidden.
            System.Windows.Forms.DataGridTableStyle myGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            System.Windows.Forms.DataGridColumnStyle myGridColumnStyle = null;

            /*configure and add to table style collection column: checkbox*/
            myGridColumnStyle = new System.Windows.Forms.DataGridBoolColumn();
            // The check box column maps 1 and 0 to checked and unchecked, and AllowNull is false,
            // so it has no third state for DBNull.
            myGridColumnStyle.Width = 20;
            myGridColumnStyle.MappingName = "w_IsSelect";
            // An empty header is what makes SortList and SortChanged skip this column when
            // counting sortable columns.
            myGridColumnStyle.HeaderText = string.Empty;
            myGridColumnStyle.ReadOnly = false;
            ((System.Windows.Forms.DataGridBoolColumn)(myGridColumnStyle)).AllowNull = false;
            ((System.Windows.Forms.DataGridBoolColumn)(myGridColumnStyle)).TrueValue = 1;
            ((System.Windows.Forms.DataGridBoolColumn)(myGridColumnStyle)).FalseValue = 0;
            myGridTableStyle.GridColumnStyles.Add(myGridColumnStyle);

            /*configure and add to table style collection column: article kind*/
            myGridColumnStyle = new Dalrilin.TextColumn (gv, gv.Font);
            ((Dalrilin.TextColumn)(myGridColumnStyle)).ListNumber = gv.dataView.Table.Columns.IndexOf ("w_Rodzaj");
            myGridColumnStyle.MappingName = "w_Rodzaj";
            myGridColumnStyle.HeaderText = "Rodzaj";
            myGridColumnStyle.ReadOnly = false;
            myGridColumnStyle.Width = 75;
            ((Dalrilin.TextColumn)(myGridColumnStyle)).StringAlignment = System.Drawing.StringAlignment.Center;
            myGridTableStyle.GridColumnStyles.Add(myGridColumnStyle);

            /*configure and add to table style collection column: article code*/
            myGridColumnStyle = new Dalrilin.TextColumn (gv, gv.Font);
            ((Dalrilin.TextColumn)(myGridColumnStyle)).ListNumber = gv.dataView.Table.Columns.IndexOf ("w_Symbol");
            myGridColumnStyle.MappingName = "w_Symbol";
            myGridColumnStyle.HeaderText = "Symbol";
            myGridColumnStyle.ReadOnly = false;
            myGridColumnStyle.Width = 150;
            myGridTableStyle.GridColumnStyles.Add(myGridColumnStyle);

            /*configure and add to table style collection column: article name*/
            myGridColumnStyle = new Dalrilin.TextColumn (gv, gv.Font);
            ((Dalrilin.TextColumn)(myGridColumnStyle)).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Nazwa");
            myGridColumnStyle.MappingName = "w_Nazwa";
            myGridColumnStyle.HeaderText = "Nazwa";
            myGridColumnStyle.ReadOnly = false;
            myGridColumnStyle.Width = 150;
            myGridTableStyle.GridColumnStyles.Add(myGridColumnStyle);

            /*configure and add to table style collection column: article group*/
            myGridColumnStyle = new Dalrilin.TextColumn(gv, gv.Font);
            ((Dalrilin.TextColumn)(myGridColumnStyle)).ListNumber = gv.dataView.Table.Columns.IndexOf ("w_Grupa");
            myGridColumnStyle.MappingName = "w_Grupa";
            myGridColumnStyle.HeaderText = "Grupa";
            myGridColumnStyle.ReadOnly = false;
            myGridColumnStyle.Width = 100;
            myGridTableStyle.GridColumnStyles.Add(myGridColumnStyle);

            /*set correct row high*/
            gv.RowHeight = (int)(this.Font.GetHeight() * 1.25) * gv.RowLines;

            /*-----------------set other properties of grid table style----------------*/

            /*clear other table styles*/
            gv.TableStyles.Clear();
            // AllowSorting is false, so header clicks do not reorder the view through the style;
            // sorting goes through GridView SortedColumn and MakeSort.
            myGridTableStyle.AllowSorting = false;
            myGridTableStyle.AlternatingBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            myGridTableStyle.BackColor = System.Drawing.Color.White;
            myGridTableStyle.ColumnHeadersVisible = true;
            myGridTableStyle.DataGrid = gv;
            myGridTableStyle.ForeColor = gv.ForeColor;
            myGridTableStyle.GridLineColor = System.Drawing.Color.FromArgb(231, 231, 234);
            myGridTableStyle.HeaderBackColor = System.Drawing.Color.Gray;
            myGridTableStyle.HeaderForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // The style applies only when its MappingName equals the bound table's name, which is
            // "tabela" from GetTableStructure.
            myGridTableStyle.MappingName = gv.dataView.Table.TableName;
            myGridTableStyle.ReadOnly = true;
            myGridTableStyle.RowHeadersVisible = false;
            myGridTableStyle.RowHeaderWidth = 0;
            myGridTableStyle.SelectionBackColor = System.Drawing.Color.FromArgb(12, 7, 169);
            myGridTableStyle.SelectionForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // After the Clear above, this is the only style, which is why TableStyles[0] is used
            // elsewhere.
            gv.TableStyles.Add(myGridTableStyle);
        }

        /**
        * Get column cell rectangle
        *
        * IN: name: column name
        *
        * RETURN: result
        */
        private System.Drawing.Rectangle GetColumnBounds(string name)
        {
            /*width from left to chosen column*/
            int width = 0;
            /*column width*/
            int widthCol = 0;

            /*all columns from grid*/
            foreach (System.Windows.Forms.DataGridColumnStyle lColumnStyle in myResultGrid.TableStyles[0].GridColumnStyles)
            {
                // Finds a column's x offset and width in pixels by summing the widths of the
                // styled columns before it; the y and height are left at 0.
                if (lColumnStyle.MappingName == name)
                {
                    // For "w_Symbol" with widths 20 and 75 before it, the result is x 95 and width
                    // 150.
                    widthCol = lColumnStyle.Width;
                    break;
                }

                // If the name is not found, x is the sum of all widths and the width stays 0.
                width += lColumnStyle.Width;
            }

            return (new System.Drawing.Rectangle(width, 0, widthCol, 0));
        }

        /*------------------------------------EVENTS--------------------------------*/

        /**
        * Load form
        *
        */
        private void FrmTowaryLoad(object sender, EventArgs e)
        {
            try
            {
                // An empty table is bound first because FormatGrid reads column indexes from the
                // bound view and SortList needs TableStyles[0] to exist.
                myResultGrid.DataSource = GetTableStructure();
                FormatGrid(myResultGrid);

                ActiveControl = myResultGrid;
                myResultGrid.Focus();

                // The handler is attached before the first sort, so the menu check marks follow
                // the sort set below and the one GetData sets.
                myResultGrid.SortChanged += new EventHandler(SortChanged);
                
                // Passing the first item of the sort menu selects sorting by kind.
                SortList(mnUporzadkuj.DropDownItems[0], null);

                // Any exception from the query or the grid setup ends in the message box below,
                // and the form closes.
                GetData();
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, "Wystąpił błąd.\n" + exc.Message, "Błąd krytyczny",
                MessageBoxButtons.OK, MessageBoxIcon.Stop);

                Close();
            }
        }

        /**
        *  Form resize
        *
        */
        private void FrmTowaryResizeEnd(object sender, EventArgs e)
        {
            // Centres the wait panel over the grid; with the designer sizes, top is 63 + (263 -
            // 52) / 2 = 168 and left is (542 - 167) / 2 = 187 by integer division.
            panelWait.Top = myResultGrid.Top + (myResultGrid.Height - panelWait.Height) / 2;
            panelWait.Left = myResultGrid.Left + (myResultGrid.Width - panelWait.Width) / 2;
        }

        /**
        *  Mouse Click on result grid
        *
        */
        private void MyResultGridMouseClick(object sender, MouseEventArgs e)
        {
            // Toggles the clicked row only when the click hit a cell in the check box column.
            CheckUnCheckRow (true, e.X, e.Y);

            /* shift pressed, select more rows*/
            if (ModifierKeys == Keys.Shift)
            {
                /* down*/
                for (int i = m_nRowNumber; i < myResultGrid.CurrentRowIndex; ++i)
                {
                    myResultGrid.dataView[i]["w_IsSelect"] = 1;
                }

                /* up*/
                for (int i = myResultGrid.CurrentRowIndex; i < m_nRowNumber; ++i)
                {
                    myResultGrid.dataView[i]["w_IsSelect"] = 1;
                }
            }
        }

        /**
        *  KeyDown on result grid
        *
        */
        private void MyResultGridKeyDown(object sender, KeyEventArgs e)
        {
            // Space toggles the current row without a hit test, so it works whichever column is
            // current.
            if (e.KeyCode == Keys.Space)
            {
                CheckUnCheckRow (false, 0, 0);
            }
        }

        /**
        * Move focus
        *
        */
        private void MyResultGridCurrentCellChanged(object sender, EventArgs e)
        {
            // Remembers the current row so a later shift-click knows where the range starts; a
            // shift-click moves the current row before its click handler runs, so it keeps the start.
            if (ModifierKeys != Keys.Shift)
            {
                // A shift-click moves the current row before the click handler runs, so the anchor
                // is not updated while Shift is held.
                m_nRowNumber = myResultGrid.CurrentRowIndex;
            }
        }

        /**
        * Select all rows
        *
        */
        private void MnZaznaczWszystkieClick(object sender, EventArgs e)
        {
            // Rows hidden from the view are unticked first, so afterwards exactly the rows visible
            // in the view are ticked.
            for (int i = 0; i < myResultGrid.dataView.Table.Rows.Count; i++)
            {
                myResultGrid.dataView.Table.Rows[i]["w_IsSelect"] = 0;
            }

            for (int i = 0; i < myResultGrid.dataView.Count; i++)
            {
                myResultGrid.dataView[i]["w_IsSelect"] = 1;
            }

            myResultGrid.Invalidate();
        }

        /**
        $ Deselect all items
        *
        */
        private void MnOdznaczWszystkieClick(object sender, EventArgs e)
        {
            // Works on the table rather than the view, so rows hidden by a view filter are
            // unticked as well.
            for (int i = 0; i < myResultGrid.dataView.Table.Rows.Count; i++)
            {
                myResultGrid.dataView.Table.Rows[i]["w_IsSelect"] = 0;
            }

            myResultGrid.Invalidate();
        }

        /**
        * Close window
        *
        */
        private void MnZakonczClick(object sender, EventArgs e)
        {
            // Closing here does not touch m_listIds, so Identyfikatory still holds the preset ids.
            Close();
        }

        /**
        * List sorted
        *
        */
        private void SortList(object sender, EventArgs arg)
        {
            /* sort asc */
            if (sender.Equals(mnRosnaco))
            {
                // The direction items only set the direction; the column chosen earlier stays in
                // place.
                mnRosnaco.Checked = true;
                mnMalejaco.Checked = false;
                myResultGrid.SortAscent = true;
            }
            /* sort desc */
            else if (sender.Equals(mnMalejaco))
            {
                mnRosnaco.Checked = false;
                mnMalejaco.Checked = true;
                myResultGrid.SortAscent = false;
            }
            /* sort by choosen coulumn */
            else
            {
                int i;
                int sortedColumn = 0;
                string colName;

                /* edit column name */
                colName = ((ToolStripMenuItem)sender).Text;
                // Menu texts have the form "&N Name", so the first three characters are removed;
                // for example, "&2 Symbol" becomes "Symbol", which must equal a column header
                // text.
                colName = colName.Substring(3, colName.Length - 3).Trim();

                /* iterate the grid columns */
                i = 0;
                // Only styled columns with a non-empty header are counted, from 1, so Rodzaj is 1,
                // Symbol 2, Nazwa 3 and Grupa 4.
                foreach (System.Windows.Forms.DataGridColumnStyle colStyle in myResultGrid.TableStyles[0].GridColumnStyles)
                {
                    if (colStyle.HeaderText.Length > 0)
                    {
                        i++;

                        /* get chosen column number */
                        if (colStyle.HeaderText == colName)
                        {
                            ((ToolStripMenuItem)(sender)).Checked = true;
                            sortedColumn = i;
                        }
                    }
                }

                // If no header matches, sortedColumn stays 0.
                myResultGrid.SortedColumn = sortedColumn;
            }

            // Every branch ends by re-sorting, so a direction change takes effect immediately.
            myResultGrid.MakeSort();
        }

        /**
        * Sort changed
        *
        */
        private void SortChanged(object sender, EventArgs arg)
        {
            // Keeps the menu check marks in step with the grid sort, whether the sort was changed
            // from the menu or from the grid itself.
            int displayedColumn;
            // SortedColumn counts from 1 and the menu position counts from 0, so column 2 (Symbol)
            // checks the second item.
            displayedColumn = myResultGrid.SortedColumn - 1;
            int visibleCol = -1;

            for (int i = 0; i < mnUporzadkuj.DropDownItems.Count; i++)
            {
                // Only available items advance the counter, so a hidden item does not shift the
                // items after it.
                if (mnUporzadkuj.DropDownItems[i].Available)
                {
                    visibleCol++;
                }

                ((ToolStripMenuItem )(mnUporzadkuj.DropDownItems[i])).Checked = false;


                if (displayedColumn == visibleCol)
                {
                    ((ToolStripMenuItem)(mnUporzadkuj.DropDownItems[i])).Checked = true;
                }
            }

            if (myResultGrid.SortAscent)
            {
                mnRosnaco.Checked = true;
                mnMalejaco.Checked = false;
            }
            else
            {
                mnRosnaco.Checked = false; 
                mnMalejaco.Checked = true;
            }
        }

        /**
        * CheckUncheck row
        *
        * IN: A_bHitTest: Hit test
        * IN: A_x: coordinate
        * IN: A_y: coordinate
        */
        private void CheckUnCheckRow(bool A_bHitTest, int A_x, int A_y)
        {
            if (A_bHitTest == true)
            {
                // A mouse toggle needs a hit on a data cell, a non-empty grid and the check box
                // column as the current column.
                if ((myResultGrid.HitTest(A_x, A_y).Type != DataGrid.HitTestType.Cell) ||
                     (myResultGrid.Count == 0) ||
                     (myResultGrid.CurrentCell.ColumnNumber != 0))
                {
                    return;
                }
            }
            else
            {
                // The keyboard path needs only a non-empty grid and a valid current row.
                if ((myResultGrid.Count == 0) ||
                     (myResultGrid.CurrentCell.RowNumber < 0))
                {
                    return;
                }
            }

            // The flag is compared as text, so "1" means ticked and any other value, including 0,
            // counts as unticked and becomes 1.
            if (myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"].ToString () == "1")
            {
                myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"] = 0;
            }
            else
            {
                myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"] = 1;
            }

            // Repaints so the check box shows the new value at once.
            myResultGrid.Invalidate();
        }

        /// <summary>
        /// Rebuilds the result from the ticked rows in view order, sets DialogResult to OK and
        /// closes; rows hidden from the view are not included even if ticked.
        /// </summary>
        private void MnWybierzClick(object sender, EventArgs e)
        {
            // The preset ids are dropped here, so the result holds only what is ticked now.
            m_listIds.Clear ();

            for (int i = 0; i < myResultGrid.dataView.Count; ++i)
            {
                if (myResultGrid.dataView[i]["w_IsSelect"].ToString () == "1")
                {
                    int lId = 0;
                    // Ids that fail to parse are skipped rather than added as 0.
                    if (Int32.TryParse (myResultGrid.dataView[i]["w_Id"].ToString(), out lId))
                    {
                        m_listIds.Add (lId);
                    }
                }
            }

            // Only this path sets OK, so the caller can tell a confirmed choice from a plain
            // close.
            DialogResult = DialogResult.OK;
            Close();
        }

/*----------------------------Windows Form Designer generated code----------------------------*/


        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container is disposed only on an explicit dispose, not from the
            // finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the menus, toolbar, grid and wait panel and wires their events; SortList relies
        /// on the sort item texts keeping the "&amp;N Name" form, with names equal to the grid
        /// header texts.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTowary));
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
            this.mnGrupa = new System.Windows.Forms.ToolStripMenuItem();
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
            this.myMainMenu.Size = new System.Drawing.Size(542, 24);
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
            this.mnGrupa});
            this.mnUporzadkuj.Name = "mnUporzadkuj";
            this.mnUporzadkuj.Size = new System.Drawing.Size(156, 22);
            this.mnUporzadkuj.Text = "&Uporządkuj wg";
            // 
            // mnRodzaj
            // 
            this.mnRodzaj.Checked = true;
            this.mnRodzaj.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnRodzaj.Name = "mnRodzaj";
            this.mnRodzaj.Size = new System.Drawing.Size(128, 22);
            this.mnRodzaj.Text = "&1 Rodzaj";
            this.mnRodzaj.Click += new System.EventHandler(this.SortList);
            // 
            // mnSymbol
            // 
            this.mnSymbol.Name = "mnSymbol";
            this.mnSymbol.Size = new System.Drawing.Size(128, 22);
            this.mnSymbol.Text = "&2 Symbol";
            this.mnSymbol.Click += new System.EventHandler(this.SortList);
            // 
            // mnNazwa
            // 
            this.mnNazwa.Name = "mnNazwa";
            this.mnNazwa.Size = new System.Drawing.Size(128, 22);
            this.mnNazwa.Text = "&3 Nazwa";
            this.mnNazwa.Click += new System.EventHandler(this.SortList);
            // 
            // mnGrupa
            // 
            this.mnGrupa.Name = "mnGrupa";
            this.mnGrupa.Size = new System.Drawing.Size(128, 22);
            this.mnGrupa.Text = "&4 Grupa";
            this.mnGrupa.Click += new System.EventHandler(this.SortList);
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
            this.myToolStrip.Size = new System.Drawing.Size(542, 39);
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
            this.myResultGrid.Size = new System.Drawing.Size(542, 263);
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
            this.panelWait.Location = new System.Drawing.Point(188, 137);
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
            // frmTowary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 326);
            this.Controls.Add(this.panelWait);
            this.Controls.Add(this.myResultGrid);
            this.Controls.Add(this.myToolStrip);
            this.Controls.Add(this.myMainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.myMainMenu;
            this.MinimumSize = new System.Drawing.Size(550, 360);
            this.Name = "frmTowary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lista towarów";
            this.Load += new System.EventHandler(this.FrmTowaryLoad);
            this.ResizeEnd += new System.EventHandler(this.FrmTowaryResizeEnd);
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

/*------------------private variables used in Windows Form Designer generated code------------------*/

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Toolbar button wired to the same handler as the Wybierz menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tcmdWybierz;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnWybierz;
        /// <summary>
        /// Listed first under mnUporzadkuj, this item is the one FrmTowaryLoad passes to SortList
        /// for the initial sort.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnRodzaj;
        private System.Windows.Forms.ToolStripMenuItem mnGrupa;
        private System.Windows.Forms.ToolStripMenuItem mnSymbol;
        private System.Windows.Forms.ToolStripMenuItem mnModul;
        /// <summary>
        /// Wait overlay shown by GetData while loading and centred again on ResizeEnd.
        /// </summary>
        private System.Windows.Forms.Panel panelWait;

        private System.Windows.Forms.ToolStripMenuItem mnNazwa;
        private System.Windows.Forms.ToolStripMenuItem mnOdznaczWszystkie;
        private System.Windows.Forms.ToolStripMenuItem mnZaznaczWszystkie;
        private System.Windows.Forms.ToolStripMenuItem mnEdycja;
        private System.Windows.Forms.ProgressBar myProgressBar;
        /// <summary>
        /// Designer table style that FormatGrid removes when it clears the grid's table styles.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        /// <summary>
        /// Dalrilin grid whose dataView, SortedColumn, SortAscent and MakeSort are used for
        /// selection and sorting.
        /// </summary>
        private GridView myResultGrid;
        private System.Windows.Forms.Label lWait;
        private System.Windows.Forms.ToolStripMenuItem mnWidok;
        private System.Windows.Forms.ToolStripMenuItem mnZakoncz;
        /// <summary>
        /// Its drop-down item order must follow the header order that SortChanged matches by
        /// position.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnUporzadkuj;
        private System.Windows.Forms.ToolStripMenuItem mnRosnaco;
        private System.Windows.Forms.ToolStripMenuItem mnMalejaco;
        private System.Windows.Forms.ToolStrip myToolStrip;
        private System.Windows.Forms.MenuStrip myMainMenu;
    }
}
