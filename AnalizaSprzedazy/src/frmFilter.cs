/*
 * A modal dialog that collects a symbol fragment and a name fragment in public text boxes, which
 * the caller reads after ShowDialog; the OK and Cancel buttons set its DialogResult, and Enter and
 * Esc press them.
 */
using System.Windows.Forms;

namespace AnalizaSprzedazy {
	/// <summary>
	/// Warunki filtrowania listy wynikowej: fragment symbolu i fragment nazwy.
	/// </summary>
	public class frmFilter : Form {
		private Label lSymbol;
		private Label lNazwa;
		public TextBox txtSymbol;
		public TextBox txtNazwa;
		private Button cmdOK;
		private Button cmdCancel;

		#region Konstruktor
		public frmFilter() {
			InitializeComponent();
		}
		#endregion

		#region Kod generowany przez projektanta
		private void InitializeComponent() {
			this.lSymbol = new System.Windows.Forms.Label();
			this.lNazwa = new System.Windows.Forms.Label();
			this.txtSymbol = new System.Windows.Forms.TextBox();
			this.txtNazwa = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// lSymbol
			//
			this.lSymbol.Location = new System.Drawing.Point(12, 15);
			this.lSymbol.Name = "lSymbol";
			this.lSymbol.Size = new System.Drawing.Size(60, 16);
			this.lSymbol.Text = "&Symbol:";
			//
			// txtSymbol
			//
			this.txtSymbol.Location = new System.Drawing.Point(78, 12);
			this.txtSymbol.Name = "txtSymbol";
			this.txtSymbol.Size = new System.Drawing.Size(220, 20);
			this.txtSymbol.TabIndex = 0;
			//
			// lNazwa
			//
			this.lNazwa.Location = new System.Drawing.Point(12, 41);
			this.lNazwa.Name = "lNazwa";
			this.lNazwa.Size = new System.Drawing.Size(60, 16);
			this.lNazwa.Text = "&Nazwa:";
			//
			// txtNazwa
			//
			this.txtNazwa.Location = new System.Drawing.Point(78, 38);
			this.txtNazwa.Name = "txtNazwa";
			this.txtNazwa.Size = new System.Drawing.Size(220, 20);
			this.txtNazwa.TabIndex = 1;
			//
			// cmdOK
			//
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(142, 72);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "&OK";
			//
			// cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(223, 72);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "&Anuluj";
			//
			// frmFilter
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(310, 107);
			this.Controls.Add(this.lSymbol);
			this.Controls.Add(this.txtSymbol);
			this.Controls.Add(this.lNazwa);
			this.Controls.Add(this.txtNazwa);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFilter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Filtr";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
