/*
 * Edits one strucXinfoNet record in a modal Windows Forms dialog with tabbed pages. The
 * constructor copies the caller's record into StructDatiXInfo. The Load handler then fills the
 * fixed combo lists and pushes that copy into the controls. SelectedIndexChanged handlers cascade
 * from service type to page layout and combo contents, from entity to section list, from section
 * to the detail box, and from outcome to the adjournment date. OK reads the controls back into
 * StructDatiXInfo before setting DialogResult, so the caller reads the edited record from that
 * field. A button draws a daily progressive number from an XML counter kept in isolated user
 * storage.
 */
using System;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace XInfoNet {
	/// <summary>
	/// The working copy lives in StructDatiXInfo. The mbIsOFT and mbSoloDatiDB flags are set only
	/// by the constructor and are read by the Load handler and the fill methods.
	/// </summary>
	public class FormXInfoNet : System.Windows.Forms.Form {
		//Questo campo mantiene il nuovo stringa del componente
		public strucXinfoNet StructDatiXInfo = new strucXinfoNet();
		//Questo campo mantiene il titolo della FORM
		public string Title;
		//L'array mantiene gli elenchi puntabili dei vari enti
		System.Collections.ArrayList dsGRUPPO1 = new System.Collections.ArrayList();
		/// <summary>
		/// dsGRUPPO1 to dsGRUPPO5 are the section lists for cbEnte entries 0 to 4, matched by
		/// position in RiempiChoiceBoxSezione. Riempi_Liste fills them outside OFT. Under OFT they
		/// are cleared on Load and stay empty.
		/// </summary>
		System.Collections.ArrayList dsGRUPPO2 = new System.Collections.ArrayList();
		System.Collections.ArrayList dsGRUPPO3 = new System.Collections.ArrayList();
		System.Collections.ArrayList dsGRUPPO4 = new System.Collections.ArrayList();
		System.Collections.ArrayList dsGRUPPO5 = new System.Collections.ArrayList();
        /// <summary>
        /// A special section entry kept for comparison. It is added to dsGRUPPO2, and choosing it
        /// in cbSezione enables txtSezDist. It is decoded once in the constructor, so the list item
        /// and the compared text are the same string.
        /// </summary>
        public string SEZIONEDISTACCATADI;
        /// <summary>
        /// The second special section entry, handled exactly like SEZIONEDISTACCATADI by
        /// RiempiTxtSezDistaccata.
        /// </summary>
        public string ARTICOLAZIONETERRITORIALEDI;
        /// <summary>
        /// Outcome text added as cbEsito item 1. CambiaStatoCasella compares cbEsito.Text with it
        /// to decide whether the adjournment date picker is usable.
        /// </summary>
        public string RINVIO;
		bool mbMaskedNRG;
		//Flag OFT
		bool mbIsOFT;
		//Flag solo dati DB
		bool mbSoloDatiDB;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The main tab strip. Its page set changes at run time, because RiempiInterrogatorio
		/// removes and inserts pages by service type. Code that walks TabPages sees only the pages
		/// present at that moment.
		/// </summary>
		private System.Windows.Forms.TabControl tpgMain;
		private System.Windows.Forms.TabPage tpgServ;
		private System.Windows.Forms.TabPage tpgDati;
		private System.Windows.Forms.GroupBox grbPannelloServ;
		/// <summary>
		/// Service type combo with three items added on Load. Its index drives the page layout and
		/// the transcriber box, and its text decides IsInterrogatorioGIP.
		/// </summary>
		private System.Windows.Forms.ComboBox cbTServ;
		private System.Windows.Forms.Label lblTServ;
		private System.Windows.Forms.TextBox tbAulaTrasc;
		private System.Windows.Forms.Label lblTrascrittore;
		private System.Windows.Forms.ComboBox cbStatoServizio;
		private System.Windows.Forms.Label lblDataProc;
		private System.Windows.Forms.Label lblDataRichiesta;
		private System.Windows.Forms.Label lblStatoServ;
		private System.Windows.Forms.Label lblTrasc;
		/// <summary>
		/// Transcriber name. It is enabled only for service index 1 and emptied for index 0. Its
		/// text is still stored on OK while disabled.
		/// </summary>
		private System.Windows.Forms.TextBox tbTrasc;
		private System.Windows.Forms.DateTimePicker dtpRichiesta;
		private System.Windows.Forms.DateTimePicker dtpProc;
		private System.Windows.Forms.GroupBox grbPannelloDati;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblNRG;
		private System.Windows.Forms.TextBox tbNRG;
		private System.Windows.Forms.TextBox tbTVerb;
		private System.Windows.Forms.TextBox tbAulaUd;
		private System.Windows.Forms.TextBox tbTUd;
		private System.Windows.Forms.TextBox tbUffG;
		/// <summary>
		/// Entity combo. Outside OFT it holds five fixed entries whose index picks a section list.
		/// Under OFT it holds only the stored entity.
		/// </summary>
		private System.Windows.Forms.ComboBox cbEnte;
		private System.Windows.Forms.ComboBox cbSezione;
		private System.Windows.Forms.Label lblEnte;
		private System.Windows.Forms.Label lblSez;
		private System.Windows.Forms.Label lblTUd;
		private System.Windows.Forms.Label lblTVerb;
		private System.Windows.Forms.Label lblAula;
		private System.Windows.Forms.Label lblUffG;
		/// <summary>
		/// Detail text for a detached section. It is enabled only while cbSezione shows one of the
		/// two special entries.
		/// </summary>
		private System.Windows.Forms.TextBox txtSezDist;
		private System.Windows.Forms.TextBox tbImpP;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox tbTextPannelloNote;
		private System.Windows.Forms.TabPage tpgCompo;
		private System.Windows.Forms.TabPage tpgDatiDopo;
		private System.Windows.Forms.TabPage tpgNote;
		private System.Windows.Forms.GroupBox grpEsitoUd;
		/// <summary>
		/// Adjournment date picker with a check box. Its value is stored only while the picker is
		/// enabled and checked.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dtpEsitoUd;
		private System.Windows.Forms.Label lblDataEsito;
		private System.Windows.Forms.ComboBox cbEsito;
		private System.Windows.Forms.Label lblEsito;
		private System.Windows.Forms.TextBox tbRGNR;
		/// <summary>
		/// One of seven one-column grids for the composition lists. Each grid is loaded from and
		/// saved to its own list in StructDatiXInfo.
		/// </summary>
		private System.Windows.Forms.DataGridView dgvGiudiceALatere;
		private System.Windows.Forms.TabControl tabControlUdienza;
		private System.Windows.Forms.TabPage tabPageGiudALatere;
		private System.Windows.Forms.TabPage tabPageGiudRelatori;
		private System.Windows.Forms.TabPage tabPageGiudPopolari;
		private System.Windows.Forms.TabPage tabPageConsiglieri;
		private System.Windows.Forms.TabPage tabPageCompPrivate;
		private System.Windows.Forms.TabPage tabPageGiudOnorari;
		private System.Windows.Forms.TextBox txtCancelliere;
		private System.Windows.Forms.TextBox txtPG;
		private System.Windows.Forms.TextBox txtGiudice;
		private System.Windows.Forms.TextBox txtPresidente;
		private System.Windows.Forms.TextBox txtPubblMinist;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DataGridView dgvGiudiceRelatori;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGiudiceALatere;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGiudiceRelatore;
		private System.Windows.Forms.DataGridView dgvConsiglieri;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnConsiglieri;
		private System.Windows.Forms.DataGridView dgvGiudicePopolari;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGiudicePopolare;
		private System.Windows.Forms.DataGridView dgvCompPriv;
		private System.Windows.Forms.DataGridViewTextBoxColumn CompPriv;
		private System.Windows.Forms.DataGridView dgvGiudiceOnorario;
		private System.Windows.Forms.DataGridViewTextBoxColumn GiudOnor;
		private System.Windows.Forms.TabPage tabPageGiudMilitari;
		private System.Windows.Forms.DataGridView dgvGiudiceMilitari;
		private System.Windows.Forms.DataGridViewTextBoxColumn GiudMilit;
		private System.Windows.Forms.Label lblRGNR;
		private System.Windows.Forms.Label lblSezDistaccata;
		private System.Windows.Forms.Label lblIUffGiud;
		/// <summary>
		/// Created hidden and disabled by InitializeComponent, like the two presidency time
		/// pickers. The GIP branch on OK still reads it.
		/// </summary>
		private System.Windows.Forms.TextBox tbIUffGiud;
		private System.Windows.Forms.TextBox tbINRG;
		private System.Windows.Forms.Label lblNRGI;
		private System.Windows.Forms.TextBox tbIRGNR;
		private System.Windows.Forms.Label lblRGNRI;
		private System.Windows.Forms.TextBox tbIAula;
		private System.Windows.Forms.Label lblIAula;
		/// <summary>
		/// Hearing-page start time. Its CustomFormat is the second time format, the same one
		/// FillStructDatiXInfoFromCtrl uses when writing its value.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dtOraDAInterrogatorio;
		private System.Windows.Forms.Label lblIOraFine;
		private System.Windows.Forms.DateTimePicker dtOraAInterrogatorio;
		private System.Windows.Forms.Label lblIOraIni;
		private System.Windows.Forms.TextBox TbIPersInt;
		private System.Windows.Forms.Label lblIPersInt;
		private System.Windows.Forms.TextBox tbInterrogatorio;
		private System.Windows.Forms.Label lblInterrogatorio;
		private System.Windows.Forms.TextBox txbPresidenzaI;
		private System.Windows.Forms.Label lblPresidenzaI;
		private System.Windows.Forms.TabPage tpgUdienza;
		private System.Windows.Forms.TabPage tpgDatiInter;
		private System.Windows.Forms.TextBox TbIPG;
		private System.Windows.Forms.Label lblIPG;
		private System.Windows.Forms.TextBox tbIEnte;
		private System.Windows.Forms.Label lblIEnte;
		private System.Windows.Forms.TextBox tbISezDistaccata;
		private System.Windows.Forms.Label lblISezDistaccata;
		/// <summary>
		/// Interrogation-page start time, created hidden and disabled. Its CustomFormat is the
		/// first time format, which is used only in the GIP branch on OK.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dtInizioPresidenzaI;
		private System.Windows.Forms.Label lblInizioPresidenzaI;
		private System.Windows.Forms.DateTimePicker dtfinePresidenzaI;
		private System.Windows.Forms.Label lblFinePresidenzaI;
		private System.Windows.Forms.TextBox tbISezione;
		private System.Windows.Forms.Label lblISezione;
		/// <summary>
		/// Fills tbINRG and tbIRGNR from the current date and the stored daily counter.
		/// </summary>
		private System.Windows.Forms.Button btnProgressivo;

		/// <summary>
		/// Builds the controls first so the OFT block below can change them. Values reach the
		/// controls later, in the Load handler, not here.
		/// </summary>
		public FormXInfoNet(strucXinfoNet DatiXInfo, 
			bool MaskedNRG = false, 
			bool isOFT = false, 
			bool soloDatiDBOn=false) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Set before the Load handler runs, because CaricaFormParametri reads it to lock the
			// controls.
			mbSoloDatiDB = soloDatiDBOn;
			// Copies into this form's own struct so that edits do not touch DatiXInfo until read
			// back after OK.
			StructDatiXInfo.ResetValue();
			StructDatiXInfo.SetValue(DatiXInfo);
            // The three special strings are decoded once and reused both as list items and in the
            // text comparisons of RiempiTxtSezDistaccata and CambiaStatoCasella.
            SEZIONEDISTACCATADI = Strings.Decode(2020540348);
            ARTICOLAZIONETERRITORIALEDI = Strings.Decode(2020540312);
            RINVIO = Strings.Decode(2020533263);
			mbMaskedNRG = MaskedNRG;
			mbIsOFT = isOFT;

			// The OFT entity and section are fixed by the caller; the combos only display the
			// single stored value.
			if (isOFT) {
				//Per OFT, disabilito Ente e Sezione, in quanto verranno cablati nel codice Esternamente
				cbSezione.Enabled = false;
				cbEnte.Enabled = false;
			    // ReadOnly is used rather than Enabled because RiempiTxtSezDistaccata toggles
			    // Enabled whenever cbSezione changes. ReadOnly keeps the box uneditable either
			    // way.
			    txtSezDist.ReadOnly = true;
            }
        }

        /// <summary>
        /// Compares the displayed service type text with the GIP interrogation entry, so it is
        /// false until cbTServ has items and a selection.
        /// </summary>
        bool IsInterrogatorioGIP() {
		    // StructDatiXInfo is initialised at its declaration, so this guard matters only if a
		    // caller sets the public field to null.
		    if (StructDatiXInfo == null) return false;
		    // The compared entry is the third cbTServ item. With the items added in
		    // CaricaFormParametri this matches SelectedIndex 2, the index RiempiInterrogatorio
		    // uses for the interrogation layout.
		    return cbTServ.Text == Strings.Decode(2020524156);
        }



		/// <summary>
		/// Load handler. The order matters: lists are built first, cbTServ items are added before
		/// the struct is pushed to the controls, and the state/entity/outcome combos are refilled
		/// in between.
		/// </summary>
		private void CaricaFormParametri(object sender, System.EventArgs e) {
			// Title is public and has to be set before the form loads. Null keeps the designer
			// caption.
			if (this.Title != null) this.Text = Title;

		    // Outside OFT the section lists are appended here once per Load. Riempi_Liste does not
		    // clear them first.
		    if (!mbIsOFT)
		        Riempi_Liste(); //riempo gli array delle liste
		    else {
		        // Under OFT every section list is emptied and cbEnte is cleared.
		        // RiempiChoiceBoxSezione then has nothing to load, and the combos later get only
		        // the caller's stored values.
		        cbEnte.Items.Clear();
		        dsGRUPPO4.Clear();
		        dsGRUPPO3.Clear();
		        dsGRUPPO5.Clear();
		        dsGRUPPO2.Clear();
		        dsGRUPPO1.Clear();
		    }

		    // The items go in this order because indexes 0, 1 and 2 carry meaning in
		    // FillCtrlStructDatiXInfo and RiempiInterrogatorio.
		    cbTServ.Items.Add(Strings.Decode(2020534201));
		    cbTServ.Items.Add(Strings.Decode(2020524120));
		    cbTServ.Items.Add(Strings.Decode(2020524156));

		    // The first fill selects the service type. Its SelectedIndexChanged runs
		    // RiempiInterrogatorio, which refills the combos keeping their previous indexes.
		    // MngInterrogatorioComboBoxFill(true) then resets them to index 0, and the second fill
		    // reapplies the stored values to the freshly filled combos.
		    FillCtrlStructDatiXInfo();
		    MngInterrogatorioComboBoxFill(true);
		    // If the stored service type matches no item, cbTServ stays at -1 and
		    // RiempiInterrogatorio never runs. All seven designer pages then stay visible, and the
		    // state, entity and outcome combos are filled only by the call above.
		    FillCtrlStructDatiXInfo();

			// Read-only DB mode disables every control on every page, then re-enables only the
			// case numbers, entity, section and process date. Controls that have children are not
			// disabled themselves; only their direct children are, and deeper nesting is left
			// enabled.
			if (mbSoloDatiDB) {
				// Only the pages in tpgMain right now are visited. Pages already taken out by
				// RiempiInterrogatorio are not touched.
				foreach (object _page in tpgMain.TabPages) {
					foreach (System.Windows.Forms.Control _ctrl in ((System.Windows.Forms.TabPage)_page).Controls) {
						if (_ctrl.Controls.Count > 0) {
							foreach (System.Windows.Forms.Control _child in _ctrl.Controls)
								_child.Enabled = false;
							continue;
						}
						_ctrl.Enabled = false;
					}
				}
				// These are re-enabled after the loop because each sits directly in a page, or in
				// a group box directly inside one, so the loop has just disabled it. Under OFT
				// this also re-enables cbEnte and cbSezione, which the constructor disabled.
				tbNRG.Enabled = true;
				tbINRG.Enabled = true;
				tbRGNR.Enabled = true;
				tbIRGNR.Enabled = true;
				cbEnte.Enabled = true;
				cbSezione.Enabled = true;
				dtpProc.Enabled = true;
			}
        }

	    /// <summary>
	    /// Pushes StructDatiXInfo into the controls. Values not found in a combo leave its current
	    /// selection unchanged. Dates that fail to parse leave the picker at its current value.
	    /// </summary>
	    void FillCtrlStructDatiXInfo()
	    {
			// ArrayIndex is reused for each combo lookup. FindStringExact returns -1 when nothing
			// matches, and each selection below is guarded by a check for a value of 0 or more.
			int ArrayIndex = 0;
	        DateTime _sDate = new DateTime();

			// Selecting the service type fires RiempiInterrogatorio. That handler rebuilds the
			// page set and refills the state, entity and outcome combos before the lookups below
			// search them.
			ArrayIndex = cbTServ.FindStringExact(StructDatiXInfo.m_sTipoServizio);
            if (ArrayIndex >= 0)
                cbTServ.SelectedIndex = ArrayIndex;

            // Index 1 is the only service type that enables the transcriber box. This matches the
            // check in RiempiInterrogatorio, where index 0 disables it and any other index enables
            // it.
            if (ArrayIndex == 1) 
                tbTrasc.Enabled = true;
            else
                tbTrasc.Enabled = false;
                
			ArrayIndex = cbStatoServizio.FindStringExact(StructDatiXInfo.m_sStatoDelServizio);
			if (ArrayIndex >= 0)
				cbStatoServizio.SelectedIndex = ArrayIndex;

            // TryParse reads with the current culture, while FillStructDatiXInfoFromCtrl writes
            // these dates with a fixed format string.
            if (DateTime.TryParse(StructDatiXInfo.m_sDataConsegna, out _sDate))
                dtpRichiesta.Value = _sDate;
            
			if (DateTime.TryParse(StructDatiXInfo.m_sDataProcesso, out _sDate))
				dtpProc.Value = _sDate;

			// Plain text fields are copied as they are. A null struct field leaves the TextBox
			// empty.
			tbAulaTrasc.Text = StructDatiXInfo.m_sOperatoreAula;
			tbTrasc.Text = StructDatiXInfo.m_sTrascrittore;
			tbUffG.Text = StructDatiXInfo.m_sUffGiudiziario;
			tbTUd.Text = StructDatiXInfo.m_sTkUdienza;
			tbTVerb.Text = StructDatiXInfo.m_sTkVerbale;
			tbNRG.Text = StructDatiXInfo.m_sNRG;
			tbRGNR.Text = StructDatiXInfo.m_sRGNR;
			tbAulaUd.Text = StructDatiXInfo.m_sAula;
			tbImpP.Text = StructDatiXInfo.m_sImpPrincipale;
			
			if (!mbIsOFT) {

				ArrayIndex = cbEnte.FindStringExact(StructDatiXInfo.m_sEnte);
				if (ArrayIndex >= 0) {
					cbEnte.SelectedIndex = ArrayIndex;
					// Selecting the entity already fires RiempiChoiceBoxSezione. The explicit call
					// makes sure the section list matches even when the index did not change.
					RiempiChoiceBoxSezione(null, null);
				}
			}
			else {
				//OFT
				cbEnte.Items.Clear();
				// Under OFT the entity combo holds just the stored entity, and index 0 selects it.
				cbEnte.Items.Add(StructDatiXInfo.m_sEnte);
				cbEnte.SelectedIndex = 0;
			}

			if (!mbIsOFT) {

				// Runs after the entity block so the section list is filled before the stored
				// section is searched for.
				int index = cbSezione.FindStringExact(StructDatiXInfo.m_sSezione);
				if( index >= 0)
				{
					cbSezione.SelectedIndex = index;
					RiempiTxtSezDistaccata(null, null);
				}
				// Assigned after RiempiTxtSezDistaccata, which clears the box for ordinary
				// sections. The stored detached-section text is therefore written even when the
				// box stays disabled.
				txtSezDist.Text = StructDatiXInfo.m_sSezDistaccata;
			}
			else {
				cbSezione.Items.Clear();
				// Under OFT cbSezione holds only the stored section. Selecting it fires
				// RiempiTxtSezDistaccata, and the box is then blanked, so no detached-section text
				// is loaded in OFT.
				cbSezione.Items.Add(StructDatiXInfo.m_sSezione);
				cbSezione.SelectedIndex = 0;
				txtSezDist.Text = String.Empty;
			}
			// Searched after MngInterrogatorioComboBoxFill has filled cbEsito. The explicit
			// CambiaStatoCasella call sets up the picker even when the found index equals the
			// current one and no change event fires.
			ArrayIndex = cbEsito.FindStringExact(StructDatiXInfo.m_sEsito);
			if (ArrayIndex >= 0)
            {
                cbEsito.SelectedIndex = ArrayIndex;
                CambiaStatoCasella(null, null);
            }

            // A stored adjournment date is loaded whatever the outcome. OK discards it unless the
            // adjournment outcome left the picker enabled and checked.
            if (DateTime.TryParse(StructDatiXInfo.m_sDataRinvio, out _sDate))
                dtpEsitoUd.Value = _sDate;

			// One stored name, m_sGiudice, feeds either the president or the judge box, depending
			// on isPresidente. The other box is blanked.
			if (StructDatiXInfo.isPresidente) {
				txtPresidente.Text = StructDatiXInfo.m_sGiudice;
				txtGiudice.Text = String.Empty;
			}
			else {
				txtGiudice.Text = StructDatiXInfo.m_sGiudice;
				txtPresidente.Text = String.Empty;
			}

			txtPubblMinist.Text = StructDatiXInfo.m_sPM;
			txtPG.Text = StructDatiXInfo.m_sPG;
			txtCancelliere.Text = StructDatiXInfo.m_sCancelliere;

			// Each grid is cleared before it is refilled, so the second call from
			// CaricaFormParametri does not duplicate rows. Each Rows.Add raises RowsAdded, which
			// refreshes the tab title.
			dgvGiudiceALatere.Rows.Clear();
			if (StructDatiXInfo.m_vStrGiudiceALatere != null)
				foreach (object _o in StructDatiXInfo.m_vStrGiudiceALatere)
					dgvGiudiceALatere.Rows.Add(new object[] { _o.ToString() });
                
			dgvGiudicePopolari.Rows.Clear();
			if (StructDatiXInfo.m_vStrGiudicePopolare != null)
				foreach (object _o in StructDatiXInfo.m_vStrGiudicePopolare)
					dgvGiudicePopolari.Rows.Add(new object[] { _o.ToString() });
                
			dgvGiudiceRelatori.Rows.Clear();
			if (StructDatiXInfo.m_vStrGiudiceRelatore != null)
				foreach (object _o in StructDatiXInfo.m_vStrGiudiceRelatore)
					dgvGiudiceRelatori.Rows.Add(new object[] { _o.ToString() });
                
			dgvConsiglieri.Rows.Clear();
			if (StructDatiXInfo.m_vStrConsigliere != null)
				foreach (object _o in StructDatiXInfo.m_vStrConsigliere)
					dgvConsiglieri.Rows.Add(new object[] { _o.ToString() });
                
			dgvCompPriv.Rows.Clear();
			if (StructDatiXInfo.m_vStrCompPriv != null)
				foreach (object _o in StructDatiXInfo.m_vStrCompPriv)
					dgvCompPriv.Rows.Add(new object[] { _o.ToString() });
                
			dgvGiudiceOnorario.Rows.Clear();
			if (StructDatiXInfo.m_vStrGiudiceOnorario != null)
				foreach (object _o in StructDatiXInfo.m_vStrGiudiceOnorario)
					dgvGiudiceOnorario.Rows.Add(new object[] { _o.ToString() });

            
			dgvGiudiceMilitari.Rows.Clear();
			if (StructDatiXInfo.m_vStrGiudiceMilitare != null)
				foreach (object _o in StructDatiXInfo.m_vStrGiudiceMilitare)
					dgvGiudiceMilitari.Rows.Add(new object[] { _o.ToString() });
	    
			tbInterrogatorio.Text = StructDatiXInfo.m_sInterrogatorio;
			TbIPersInt.Text = StructDatiXInfo.m_sPersona_Interrogata;
			// The same stored times feed two picker pairs. These use culture-dependent TryParse,
			// while the presidency pickers below accept only the two exact formats.
			if (DateTime.TryParse(StructDatiXInfo.m_sOrain, out _sDate))
				dtOraDAInterrogatorio.Value = _sDate;
			if (DateTime.TryParse(StructDatiXInfo.m_sOraFine, out _sDate))
				dtOraAInterrogatorio.Value = _sDate;
			tbIUffGiud.Text = StructDatiXInfo.m_sUffGiudiziario;
			tbIAula.Text =StructDatiXInfo.m_sAula;
			// tbINRG and tbIRGNR show the same stored numbers as tbNRG and tbRGNR. Which pair is
			// saved on OK depends on IsInterrogatorioGIP.
			tbINRG.Text = StructDatiXInfo.m_sNRG;
			tbIRGNR.Text = StructDatiXInfo.m_sRGNR;
			// The interrogation page reuses the hearing fields (office, room, numbers, judge, PG).
			// Both pages show the same stored values.
			txbPresidenzaI.Text = StructDatiXInfo.m_sGiudice;
			TbIPG.Text = StructDatiXInfo.m_sPG;

            // Start and end times are accepted in either of two formats. The first format is the
            // one written for GIP interrogations, the second the one written otherwise.
            if (DateTime.TryParseExact(StructDatiXInfo.m_sOrain, Strings.Decode(2020524279),
                      CultureInfo.InvariantCulture,
                      DateTimeStyles.None,
                      out _sDate)
                ||
                DateTime.TryParseExact(StructDatiXInfo.m_sOrain, Strings.Decode(2020524268),
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out _sDate))
                dtInizioPresidenzaI.Value = _sDate;

            // The same two-format rule applies to the end time. dtfinePresidenzaI displays the
            // first format and dtOraAInterrogatorio the second, as set in InitializeComponent.
            if (DateTime.TryParseExact(StructDatiXInfo.m_sOraFine, Strings.Decode(2020524279),
                      CultureInfo.InvariantCulture,
                      DateTimeStyles.None,
                      out _sDate)
                ||
                DateTime.TryParseExact(StructDatiXInfo.m_sOraFine, Strings.Decode(2020524268),
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out _sDate))
                dtfinePresidenzaI.Value = _sDate;
            
			tbTextPannelloNote.Text = StructDatiXInfo.m_sNote;
		}

		//Qua popolo la struttura dati globale dalla struttura dati locale (gli oggetti sulla form, visualizzati) 
		void FillStructDatiXInfoFromCtrl() {

			// The cursor is restored in finally even if reading a control throws. In that case the
			// struct is left partly rebuilt after ResetValue, and OnClickOK does not set
			// DialogResult.
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			try {
				// Resetting first makes the grid loops below start from empty lists, because they
				// only append. The Add calls there rely on ResetValue leaving each list non-null.
				StructDatiXInfo.ResetValue();

				StructDatiXInfo.m_sTipoServizio = cbTServ.Text;
				StructDatiXInfo.m_sStatoDelServizio = cbStatoServizio.Text;
				// Both dates are written with one fixed format string in every culture, while
				// FillCtrlStructDatiXInfo reads them back with culture-dependent TryParse.
				StructDatiXInfo.m_sDataConsegna = dtpRichiesta.Value.ToString(Strings.Decode(2020524248));
				StructDatiXInfo.m_sDataProcesso = dtpProc.Value.ToString(Strings.Decode(2020524248));

				StructDatiXInfo.m_sOperatoreAula = tbAulaTrasc.Text;
				StructDatiXInfo.m_sTrascrittore = tbTrasc.Text;
				StructDatiXInfo.m_sUffGiudiziario = tbUffG.Text;
				StructDatiXInfo.m_sTkUdienza = tbTUd.Text;
				StructDatiXInfo.m_sTkVerbale = tbTVerb.Text;
				StructDatiXInfo.m_sNRG = tbNRG.Text;
				StructDatiXInfo.m_sRGNR = tbRGNR.Text;
				StructDatiXInfo.m_sAula = tbAulaUd.Text;
				StructDatiXInfo.m_sImpPrincipale = tbImpP.Text;
				StructDatiXInfo.m_sEnte = cbEnte.Text;
				StructDatiXInfo.m_sSezione = cbSezione.Text;
				StructDatiXInfo.m_sSezDistaccata = txtSezDist.Text;

				StructDatiXInfo.m_sEsito = cbEsito.Text;
				// The adjournment date is stored only when the picker is enabled and checked,
				// which CambiaStatoCasella allows only for the adjournment outcome. Otherwise it
				// is empty.
				if ((dtpEsitoUd.Enabled) && (dtpEsitoUd.Checked))
					StructDatiXInfo.m_sDataRinvio = dtpEsitoUd.Value.ToString(Strings.Decode(2020524248));
				else StructDatiXInfo.m_sDataRinvio = String.Empty;


				StructDatiXInfo.m_sPM = txtPubblMinist.Text;

				// A non-blank president name wins over the judge name. Only one of the two is
				// stored.
				if (string.IsNullOrWhiteSpace(txtPresidente.Text)) {
					StructDatiXInfo.isPresidente = false;
					StructDatiXInfo.m_sGiudice = txtGiudice.Text;
				}
				else {
					StructDatiXInfo.isPresidente = true;
					StructDatiXInfo.m_sGiudice = txtPresidente.Text;
				}

				StructDatiXInfo.m_sPG = txtPG.Text;
				StructDatiXInfo.m_sCancelliere = txtCancelliere.Text;

				StructDatiXInfo.m_sInterrogatorio = tbInterrogatorio.Text;
				StructDatiXInfo.m_sPersona_Interrogata = TbIPersInt.Text;
				// Times from the hearing-page pickers use the second format, which matches those
				// pickers' CustomFormat.
				StructDatiXInfo.m_sOrain = dtOraDAInterrogatorio.Value.ToString(Strings.Decode(2020524268));
				StructDatiXInfo.m_sOraFine = dtOraAInterrogatorio.Value.ToString(Strings.Decode(2020524268));


				// For a GIP interrogation, the values from the interrogation page overwrite the
				// hearing values set above. The judge is always stored as president, and the times
				// use the other format.
				if (IsInterrogatorioGIP()) 
	            {
					//Interrogatorio GIP
					StructDatiXInfo.m_sUffGiudiziario = tbIUffGiud.Text;
					StructDatiXInfo.m_sNRG = tbINRG.Text;
					StructDatiXInfo.m_sRGNR = tbIRGNR.Text;
					StructDatiXInfo.m_sAula = tbIAula.Text;
					StructDatiXInfo.m_sGiudice = txbPresidenzaI.Text;
					StructDatiXInfo.isPresidente = true;
					StructDatiXInfo.m_sPG = TbIPG.Text;
					// dtInizioPresidenzaI and dtfinePresidenzaI, like tbIUffGiud above, are
					// created hidden and disabled. The times written here are therefore the ones
					// FillCtrlStructDatiXInfo loaded, or the pickers' initial values when parsing
					// failed.
					StructDatiXInfo.m_sOrain = dtInizioPresidenzaI.Value.ToString(Strings.Decode(2020524279));
					StructDatiXInfo.m_sOraFine = dtfinePresidenzaI.Value.ToString(Strings.Decode(2020524279));
				}

				// Every non-null cell is appended. The new-row placeholder has a null value and is
				// skipped, so it adds no entry.
				foreach (System.Windows.Forms.DataGridViewRow row in dgvGiudiceALatere.Rows) {
					// Each grid has one column, so each filled row adds one name, in the grid's
					// row order.
					foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
						if (cell.Value != null)
							StructDatiXInfo.m_vStrGiudiceALatere.Add(cell.Value.ToString());
				}
	            
				foreach (System.Windows.Forms.DataGridViewRow row in dgvGiudicePopolari.Rows) {
					foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
						if (cell.Value != null)
							StructDatiXInfo.m_vStrGiudicePopolare.Add(cell.Value.ToString());
				}
	            
				foreach (System.Windows.Forms.DataGridViewRow row in dgvGiudiceRelatori.Rows) {
					foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
						if (cell.Value != null)
							StructDatiXInfo.m_vStrGiudiceRelatore.Add(cell.Value.ToString());
				}
	            
				foreach (System.Windows.Forms.DataGridViewRow row in dgvConsiglieri.Rows) {
					foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
						if (cell.Value != null)
							StructDatiXInfo.m_vStrConsigliere.Add(cell.Value.ToString());
				}
	            
				foreach (System.Windows.Forms.DataGridViewRow row in dgvCompPriv.Rows) {
					foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
						if (cell.Value != null)
							StructDatiXInfo.m_vStrCompPriv.Add(cell.Value.ToString());
				}
	            
				foreach (System.Windows.Forms.DataGridViewRow row in dgvGiudiceOnorario.Rows) {
					foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
						if (cell.Value != null)
							StructDatiXInfo.m_vStrGiudiceOnorario.Add(cell.Value.ToString());
				}

				foreach (System.Windows.Forms.DataGridViewRow row in dgvGiudiceMilitari.Rows) {
					foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
						if (cell.Value != null)
							StructDatiXInfo.m_vStrGiudiceMilitare.Add(cell.Value.ToString());
				}

				StructDatiXInfo.m_sNote = tbTextPannelloNote.Text;
			}
			finally {
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		// Riempio gli arraylist dei vari enti
		private void Riempi_Liste() {

			// Appends without clearing. dsGRUPPO1 gets 2 entries, dsGRUPPO2 66, dsGRUPPO3 11,
			// dsGRUPPO4 12 and dsGRUPPO5 12.
			dsGRUPPO1.Add(Strings.Decode(2020524235));
			dsGRUPPO1.Add(Strings.Decode(2020524161));

			dsGRUPPO2.Add(Strings.Decode(2020524372));
			dsGRUPPO2.Add(Strings.Decode(2020524366));
			dsGRUPPO2.Add(Strings.Decode(2020524333));
			dsGRUPPO2.Add(Strings.Decode(2020524299));
			dsGRUPPO2.Add(Strings.Decode(2020524520));
			dsGRUPPO2.Add(Strings.Decode(2020524486));
			dsGRUPPO2.Add(Strings.Decode(2020524453));
			dsGRUPPO2.Add(Strings.Decode(2020524419));
			dsGRUPPO2.Add(Strings.Decode(2020524640));
			dsGRUPPO2.Add(Strings.Decode(2020524608));
			dsGRUPPO2.Add(Strings.Decode(2020524606));
			dsGRUPPO2.Add(Strings.Decode(2020524573));
			dsGRUPPO2.Add(Strings.Decode(2020524795));
			dsGRUPPO2.Add(Strings.Decode(2020524760));
			dsGRUPPO2.Add(Strings.Decode(2020524728));
			dsGRUPPO2.Add(Strings.Decode(2020524697));
			dsGRUPPO2.Add(Strings.Decode(2020524919));
			dsGRUPPO2.Add(Strings.Decode(2020524884));
			dsGRUPPO2.Add(Strings.Decode(2020524852));
			dsGRUPPO2.Add(Strings.Decode(2020524823));
			dsGRUPPO2.Add(Strings.Decode(2020525044));
			dsGRUPPO2.Add(Strings.Decode(2020525010));
			dsGRUPPO2.Add(Strings.Decode(2020525005));
			dsGRUPPO2.Add(Strings.Decode(2020524969));
			dsGRUPPO2.Add(Strings.Decode(2020524932));
			dsGRUPPO2.Add(Strings.Decode(2020525154));
			dsGRUPPO2.Add(Strings.Decode(2020525121));
			dsGRUPPO2.Add(Strings.Decode(2020525117));
			dsGRUPPO2.Add(Strings.Decode(2020525080));
			dsGRUPPO2.Add(Strings.Decode(2020525302));
			dsGRUPPO2.Add(Strings.Decode(2020525271));
			dsGRUPPO2.Add(Strings.Decode(2020525234));
			dsGRUPPO2.Add(Strings.Decode(2020534757));
			dsGRUPPO2.Add(Strings.Decode(2020534701));
			dsGRUPPO2.Add(Strings.Decode(2020525230));
			// These two entries come from the fields, so the text shown in cbSezione is the very
			// string RiempiTxtSezDistaccata compares against.
			dsGRUPPO2.Add(SEZIONEDISTACCATADI);
			dsGRUPPO2.Add(ARTICOLAZIONETERRITORIALEDI);
			dsGRUPPO2.Add(Strings.Decode(2020525189));
			dsGRUPPO2.Add(Strings.Decode(2020525408));
			dsGRUPPO2.Add(Strings.Decode(2020525406));
			dsGRUPPO2.Add(Strings.Decode(2020525375));
			dsGRUPPO2.Add(Strings.Decode(2020525341));
			dsGRUPPO2.Add(Strings.Decode(2020525560));
			dsGRUPPO2.Add(Strings.Decode(2020525526));
			dsGRUPPO2.Add(Strings.Decode(2020525495));
			dsGRUPPO2.Add(Strings.Decode(2020525463));
			dsGRUPPO2.Add(Strings.Decode(2020525685));
			dsGRUPPO2.Add(Strings.Decode(2020525648));
			dsGRUPPO2.Add(Strings.Decode(2020525646));
			dsGRUPPO2.Add(Strings.Decode(2020525615));
			dsGRUPPO2.Add(Strings.Decode(2020525583));
			dsGRUPPO2.Add(Strings.Decode(2020525804));
			dsGRUPPO2.Add(Strings.Decode(2020525770));
			dsGRUPPO2.Add(Strings.Decode(2020525739));
			dsGRUPPO2.Add(Strings.Decode(2020525707));
			dsGRUPPO2.Add(Strings.Decode(2020525930));
			dsGRUPPO2.Add(Strings.Decode(2020525899));
			dsGRUPPO2.Add(Strings.Decode(2020525865));
			dsGRUPPO2.Add(Strings.Decode(2020525830));
			dsGRUPPO2.Add(Strings.Decode(2020526054));
			dsGRUPPO2.Add(Strings.Decode(2020526025));
			dsGRUPPO2.Add(Strings.Decode(2020525993));
			dsGRUPPO2.Add(Strings.Decode(2020525958));
			dsGRUPPO2.Add(Strings.Decode(2020526182));
			dsGRUPPO2.Add(Strings.Decode(2020526153));
			dsGRUPPO2.Add(Strings.Decode(2020526123));

			// dsGRUPPO3 and dsGRUPPO5 start with the same eleven ids. dsGRUPPO5 adds one more, the
			// same id that ends dsGRUPPO4 and appears in dsGRUPPO2.
			dsGRUPPO3.Add(Strings.Decode(2020526091));
			dsGRUPPO3.Add(Strings.Decode(2020526334));
			dsGRUPPO3.Add(Strings.Decode(2020526294));
			dsGRUPPO3.Add(Strings.Decode(2020526257));
			dsGRUPPO3.Add(Strings.Decode(2020526251));
			dsGRUPPO3.Add(Strings.Decode(2020526210));
			dsGRUPPO3.Add(Strings.Decode(2020526458));
			dsGRUPPO3.Add(Strings.Decode(2020526421));
			dsGRUPPO3.Add(Strings.Decode(2020526415));
			dsGRUPPO3.Add(Strings.Decode(2020526376));
			dsGRUPPO3.Add(Strings.Decode(2020526339));

			dsGRUPPO4.Add(Strings.Decode(2020526587));
			dsGRUPPO4.Add(Strings.Decode(2020526574));
			dsGRUPPO4.Add(Strings.Decode(2020526534));
			dsGRUPPO4.Add(Strings.Decode(2020526497));
			dsGRUPPO4.Add(Strings.Decode(2020526491));
			dsGRUPPO4.Add(Strings.Decode(2020526706));
			dsGRUPPO4.Add(Strings.Decode(2020526698));
			dsGRUPPO4.Add(Strings.Decode(2020526661));
			dsGRUPPO4.Add(Strings.Decode(2020526655));
			dsGRUPPO4.Add(Strings.Decode(2020526616));
			dsGRUPPO4.Add(Strings.Decode(2020526835));
			dsGRUPPO4.Add(Strings.Decode(2020525230));

			dsGRUPPO5.Add(Strings.Decode(2020526091));
			dsGRUPPO5.Add(Strings.Decode(2020526334));
			dsGRUPPO5.Add(Strings.Decode(2020526294));
			dsGRUPPO5.Add(Strings.Decode(2020526257));
			dsGRUPPO5.Add(Strings.Decode(2020526251));
			dsGRUPPO5.Add(Strings.Decode(2020526210));
			dsGRUPPO5.Add(Strings.Decode(2020526458));
			dsGRUPPO5.Add(Strings.Decode(2020526421));
			dsGRUPPO5.Add(Strings.Decode(2020526415));
			dsGRUPPO5.Add(Strings.Decode(2020526376));
			dsGRUPPO5.Add(Strings.Decode(2020526339));
			dsGRUPPO5.Add(Strings.Decode(2020525230));

		}

		/// <summary>
		/// Refills sections for the selected entity index. Index 0 maps to dsGRUPPO1, and so on up
		/// to index 4. Any other index, including -1, leaves the section list unchanged. Skipped
		/// for OFT and for a GIP interrogation.
		/// </summary>
		private void RiempiChoiceBoxSezione(object sender, System.EventArgs e) {
			    // Under OFT the section combo already holds the caller's value, and a refill would
			    // replace it.
			    if (mbIsOFT) return; //Per OFT non ha senso riempire il pulsantino

				int _pos = cbEnte.SelectedIndex;

				// In a GIP interrogation cbEnte has no items. This guard also keeps the sections
				// from being reloaded there.
				if (!IsInterrogatorioGIP()) {
					switch (_pos) {
						case 0:
							RiempiArray(dsGRUPPO1);
							break;
						case 1:
							RiempiArray(dsGRUPPO2);
							break;
						case 2:
							RiempiArray(dsGRUPPO3);
							break;
						case 3:
							RiempiArray(dsGRUPPO4);
							break;
						case 4:
							RiempiArray(dsGRUPPO5);
							break;
						default:
							break;
					}
				}

		}
		
		/// <summary>
		/// Clears and refills cbSezione from A and selects the first item when A is not empty. That
		/// selection fires RiempiTxtSezDistaccata.
		/// </summary>
		private void RiempiArray(System.Collections.ArrayList A) {

			// Clearing first limits the list to exactly the entries of A. With an empty A the
			// combo is left with no items and no selection.
			cbSezione.Items.Clear();

			foreach (object _o in A) 
                cbSezione.Items.Add(_o.ToString());

			if (A.Count > 0)
				cbSezione.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Handles cbSezione SelectedIndexChanged. FillCtrlStructDatiXInfo also calls it directly
		/// after selecting the stored section.
		/// </summary>
		private void RiempiTxtSezDistaccata(object sender, System.EventArgs e) {

			// The detached-section text box is editable only for the two special section entries.
			// Any other section clears it.
			if (cbSezione.Text == SEZIONEDISTACCATADI || cbSezione.Text == ARTICOLAZIONETERRITORIALEDI) {
				txtSezDist.Enabled = true;
			}
			else {
				txtSezDist.Enabled = false;
				txtSezDist.Text = String.Empty;
			}
		}

		/// <summary>
		/// Handler for the service type change. Index 2 shows only the interrogation data page; the
		/// other indexes show the hearing pages instead.
		/// </summary>
		private void RiempiInterrogatorio(object sender, System.EventArgs e) {
			// The combos are refilled first because IsInterrogatorioGIP reads cbTServ.Text, which
			// already shows the new selection. The entity and outcome selections therefore cascade
			// before the pages change.
			MngInterrogatorioComboBoxFill(false);

			if (cbTServ.SelectedIndex == 2) {                

				lblDataProc.Text = Strings.Decode(2020526827);

				// The Contains guards make each removal a no-op when the page is already absent,
				// so the handler can run any number of times.
				if (tpgMain.Contains(tpgDati)) tpgMain.TabPages.Remove(tpgDati);
				if (tpgMain.Contains(tpgDatiDopo)) tpgMain.TabPages.Remove(tpgDatiDopo);
				if (tpgMain.Contains(tpgCompo)) tpgMain.TabPages.Remove(tpgCompo);
				if (tpgMain.Contains(tpgUdienza)) tpgMain.TabPages.Remove(tpgUdienza);

				// tpgDatiInter goes right after tpgServ, at position 1.
				if (!tpgMain.Contains(tpgDatiInter))
					tpgMain.TabPages.Insert(1, tpgDatiInter);

			}
			else {

				// This restores the label text that InitializeComponent sets at start.
				lblDataProc.Text = Strings.Decode(2020526787);

				// Each insert is at position 2, so later inserts push earlier ones right. The
				// final order is tpgUdienza, tpgCompo, tpgDati, tpgDatiDopo after the first two
				// pages.
				if (!tpgMain.Contains(tpgDatiDopo))
					tpgMain.TabPages.Insert(2, tpgDatiDopo);
				if (!tpgMain.Contains(tpgDati))
					tpgMain.TabPages.Insert(2, tpgDati);
				// Example, starting from the GIP layout tpgServ, tpgDatiInter, tpgNote: the
				// inserts and the removal end in the order tpgServ, tpgDati, tpgUdienza, tpgCompo,
				// tpgDatiDopo, tpgNote.
				if (tpgMain.Contains(tpgDatiInter))
					tpgMain.TabPages.Remove(tpgDatiInter);
				if (!tpgMain.Contains(tpgCompo))
					tpgMain.TabPages.Insert(2, tpgCompo);
				if (!tpgMain.Contains(tpgUdienza))
					tpgMain.TabPages.Insert(2, tpgUdienza);

				// Only service index 0 clears the transcriber text. Other indexes just enable the
				// box and keep any typed name.
				if (cbTServ.SelectedIndex == 0) {
					tbTrasc.Enabled = false;
					tbTrasc.Text = String.Empty;
				}
				else {
					tbTrasc.Enabled = true;
				}
			}
        }

		//for interrogatorio GIP
	    void  MngInterrogatorioComboBoxFill(bool bNewValue) {
            // The previous indexes are saved here because clearing the items below resets each
            // combo to -1.
            int _prevCbStato = cbStatoServizio.SelectedIndex;
	        int _prevCbEnte = cbEnte.SelectedIndex;
	        int _prevCbEsito = cbEsito.SelectedIndex;

	        cbStatoServizio.Items.Clear();
	        if (!mbIsOFT) cbEnte.Items.Clear(); //Per OFT l'ente resta quello cablato dal chiamante
	        cbEsito.Items.Clear();

	        cbStatoServizio.Items.Add(Strings.Decode(2020524109));
	        cbStatoServizio.Items.Add(Strings.Decode(2020524064));
	        cbStatoServizio.Items.Add(Strings.Decode(2020524051));
	        cbStatoServizio.Items.Add(Strings.Decode(2020524037));

	        // Example: a refill with index 3 selected and bNewValue false keeps 3. With bNewValue
	        // true, or a saved -1, the index goes to 0. The upper bound guards against a saved
	        // index beyond the new item count.
	        if (bNewValue || _prevCbStato < 0 || _prevCbStato > cbStatoServizio.Items.Count-1) {
	            cbStatoServizio.SelectedIndex = 0;
	        } else {
	            cbStatoServizio.SelectedIndex = _prevCbStato;
	        }

	        // The entity (outside OFT) and outcome combos were already cleared above, so a GIP
	        // interrogation leaves them with no items and Text empty.
	        if (IsInterrogatorioGIP()) return;

	        //Non interrogatorio GIP
	        if (!mbIsOFT) {
	            // The five entries match dsGRUPPO1 to dsGRUPPO5 by position. Selecting one changes
	            // the index from -1, which fires RiempiChoiceBoxSezione and reloads cbSezione at
	            // its first section.
	            cbEnte.Items.Add(Strings.Decode(2020532994));
	            cbEnte.Items.Add(Strings.Decode(2020532623));
	            cbEnte.Items.Add(Strings.Decode(2020532842));
	            cbEnte.Items.Add(Strings.Decode(2020532803));
	            cbEnte.Items.Add(Strings.Decode(2020532796));

	            if (bNewValue || _prevCbEnte < 0 || _prevCbEnte > cbEnte.Items.Count - 1) {
	                cbEnte.SelectedIndex = 0;
	            } else {
	                cbEnte.SelectedIndex = _prevCbEnte;
	            }
	        }

	        cbEsito.Items.Add(Strings.Decode(2020533498));
	        // RINVIO sits at index 1, the entry for which CambiaStatoCasella enables the date.
	        cbEsito.Items.Add(RINVIO);
	        cbEsito.Items.Add(Strings.Decode(2020533278));
	        cbEsito.Items.Add(Strings.Decode(2020533458));
	        cbEsito.Items.Add(Strings.Decode(2020533448));
	        cbEsito.Items.Add(Strings.Decode(2020533409));
	        cbEsito.Items.Add(Strings.Decode(2020533401));
	        cbEsito.Items.Add(Strings.Decode(2020533389));

	        // Setting the index fires CambiaStatoCasella, since the clear above left the combo at
	        // -1.
	        if (bNewValue || _prevCbEsito < 0 || _prevCbEsito > cbEsito.Items.Count - 1) {
	            cbEsito.SelectedIndex = 0;
	        } else {
	            cbEsito.SelectedIndex = _prevCbEsito;
	        }
        }

		//Abilita la data di rinvio solo per l'esito RINVIO
		private void CambiaStatoCasella(object sender, System.EventArgs e) {
			// Handles cbEsito SelectedIndexChanged and is also called directly after loading.
			// Checking the picker makes FillStructDatiXInfoFromCtrl store its date for an
			// adjournment unless the user unchecks it. Other outcomes uncheck and disable it, so
			// no date is stored.
			if (cbEsito.Text == RINVIO) {
				dtpEsitoUd.Enabled = true;
				dtpEsitoUd.Checked = true;
			}
			else {
				dtpEsitoUd.Checked = false;
				dtpEsitoUd.Enabled = false;
			}
		}

		//Aggiorna il titolo della pagina con il numero di righe della griglia
		private void AggiornaTitoloTab(string titolo, ref System.Windows.Forms.TabPage pagina, ref System.Windows.Forms.DataGridView griglia) {
			// RowCount includes the new-row placeholder, which stays because AllowUserToAddRows is
			// not turned off. Example: three names give RowCount 4 and n 3, so 3 appears after
			// titolo between the two decoded strings. An empty grid gives n 0 and the plain title.
			int n = griglia.RowCount - 1;
			if (n > 0)
				pagina.Text = titolo + Strings.Decode(2020526779) + n.ToString() + Strings.Decode(2020526754);
			else
				pagina.Text = titolo;
		}

		private void dgvGiudiceALatere_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e) {
			// The title is the same string InitializeComponent sets as this tab's Text, so an
			// emptied grid gets its designer title back. The other six grid handlers follow the
			// same pattern with their own page and title.
			AggiornaTitoloTab(Strings.Decode(2020526762), ref tabPageGiudALatere, ref dgvGiudiceALatere);
		}

		private void dgvGiudiceALatere_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526762), ref tabPageGiudALatere, ref dgvGiudiceALatere);
		}

		private void dgvGiudiceRelatori_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526723), ref tabPageGiudRelatori, ref dgvGiudiceRelatori);
		}

		private void dgvGiudiceRelatori_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526723), ref tabPageGiudRelatori, ref dgvGiudiceRelatori);
		}

		private void dgvGiudicePopolari_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526972), ref tabPageGiudPopolari, ref dgvGiudicePopolari);
		}

		private void dgvGiudicePopolari_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526972), ref tabPageGiudPopolari, ref dgvGiudicePopolari);
		}

		private void dgvConsiglieri_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526933), ref tabPageConsiglieri, ref dgvConsiglieri);
		}

		private void dgvConsiglieri_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526933), ref tabPageConsiglieri, ref dgvConsiglieri);
		}

		private void dgvCompPriv_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526919), ref tabPageCompPrivate, ref dgvCompPriv);
		}

		private void dgvCompPriv_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526919), ref tabPageCompPrivate, ref dgvCompPriv);
		}

		private void dgvGiudiceOnorario_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526905), ref tabPageGiudOnorari, ref dgvGiudiceOnorario);
		}

		private void dgvGiudiceOnorario_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526905), ref tabPageGiudOnorari, ref dgvGiudiceOnorario);
		}

		private void dgvGiudiceMilitari_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526894), ref tabPageGiudMilitari, ref dgvGiudiceMilitari);
		}

		private void dgvGiudiceMilitari_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e) {
			AggiornaTitoloTab(Strings.Decode(2020526894), ref tabPageGiudMilitari, ref dgvGiudiceMilitari);
		}

		//Bottone OK
		private void OnClickOK(object sender, System.EventArgs e) {
			// The struct is filled before DialogResult is set, so the caller reading
			// StructDatiXInfo after an OK sees the edited values.
			FillStructDatiXInfoFromCtrl();
			
			// On a form shown with ShowDialog, setting DialogResult hides it and returns this
			// value to the caller.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		//Bottone Cancella
		private void OnClickCancel(object sender, System.EventArgs e) {
			// StructDatiXInfo is not touched here, so after Cancel it still holds the values
			// copied in the constructor.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

		//Generazione del numero progressivo
		private void btnProgressivo_Click(object sender, System.EventArgs e) {

			// The time is read once, so both numbers use the same day and the same suffix.
			DateTime thisDay; thisDay = System.DateTime.Now;

			string strNumero;

			// tbINRG gets the day of year in the numeric format also used for the counter, then a
			// separator and a further format of the same timestamp.
			strNumero = thisDay.DayOfYear.ToString(Strings.Decode(2020526855));
			strNumero = strNumero + Strings.Decode(2020527089) + thisDay.ToString(Strings.Decode(2020527097));
            tbINRG.Text = strNumero;

			strNumero = string.Empty;
			// The key is the short date string in the current culture. Changing the culture
			// between runs makes the stored date never match, so the counter restarts.
			strNumero = ReadProgressivoXML(thisDay.Date.ToShortDateString());
			// Each click advances the stored counter by one, whether or not the numbers are kept.
			strNumero = strNumero + Strings.Decode(2020527089) + thisDay.ToString(Strings.Decode(2020527097));
            tbIRGNR.Text = strNumero;


        }

		/// <summary>
		/// Returns today's counter value and stores the next one, keyed by the date string. If the
		/// stored date differs from strDataCorente, the counter restarts, so the first call of a
		/// new day returns the default and stores 2. Example: stored {date, "5"} for today returns
		/// 5 formatted and writes 6.
		/// </summary>
		private string ReadProgressivoXML(string strDataCorente) {

			//Apriamo il file di configurazione se non esiste ne viene creato uno vuoto
			IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
			// The counter document is a serialized string array, with the date key at 0 and the
			// next count at 1.
			XmlSerializer xs = new XmlSerializer(typeof(String[]));
			try {
				// OpenOrCreate means a missing file is created empty. Deserialize then throws on
				// it, and the catch block writes the first record for the day.
				using (IsolatedStorageFileStream xmlCursorFile = new IsolatedStorageFileStream(Strings.Decode(2020527072), FileMode.OpenOrCreate, isoStore)) {
					string[] values = (string[])xs.Deserialize(xmlCursorFile);
                    
					string sret = Strings.Decode(2020527049);
					int n = 1;

					// Only values[0] and values[1] are read. A one-element array would throw on
					// values[1] and fall into the catch, which resets the counter.
					if (values.Length > 0)
						if (values[0] == strDataCorente) {
							// A non-numeric stored count throws here and is also handled by the
							// catch reset.
							n = Int32.Parse( values[1]);
							sret = n.ToString(Strings.Decode(2020526855));
						}

					n = n + 1;

					// The stream is emptied before it is rewritten, so no trailing bytes of a
					// longer old document are left behind.
					xmlCursorFile.Seek(0, SeekOrigin.Begin);
					xmlCursorFile.SetLength(0);
					// The next count is written in the same numeric format used for display, so
					// the next read's Int32.Parse has to accept that format.
					xs.Serialize(xmlCursorFile, new String[] { strDataCorente, n.ToString(Strings.Decode(2020526855)) });
					xmlCursorFile.Close();

					return sret;
				}
			}
			catch( System.Exception) {
				// FileMode.Create truncates whatever content made the normal path throw. If this
				// block also throws, the exception leaves the method after finally disposes the
				// store.
				using (IsolatedStorageFileStream xmlxsFile = new IsolatedStorageFileStream(Strings.Decode(2020527072), FileMode.Create, isoStore)) {
					xs.Serialize(xmlxsFile, new String[] { strDataCorente, Strings.Decode(2020527027) });
					xmlxsFile.Close();

					return Strings.Decode(2020527049);
				}
			}
			finally {
				// Runs after the return value is fixed on either path, once the using block has
				// already closed the stream.
				isoStore.Dispose();
			}
		}

		private void tpgDatiDopo_Click(object sender, System.EventArgs e) {
		}
        
        /// <summary>
        /// When called with disposing true, disposes the components container, then lets the base
        /// form dispose its controls.
        /// </summary>
        protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the controls and lays out seven pages in tpgMain in the order tpgServ, tpgDati,
		/// tpgDatiDopo, tpgCompo, tpgUdienza, tpgDatiInter, tpgNote. It wires the handlers:
		/// SelectedIndexChanged on cbTServ, cbEnte, cbSezione and cbEsito drives the cascades, each
		/// grid's RowsAdded and RowsRemoved update its tab title, and Load runs
		/// CaricaFormParametri. It has to run before any other member touches a control.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tpgMain = new System.Windows.Forms.TabControl();
			this.tpgServ = new System.Windows.Forms.TabPage();
			this.grbPannelloServ = new System.Windows.Forms.GroupBox();
			this.dtpRichiesta = new System.Windows.Forms.DateTimePicker();
			this.dtpProc = new System.Windows.Forms.DateTimePicker();
			this.cbStatoServizio = new System.Windows.Forms.ComboBox();
			this.lblStatoServ = new System.Windows.Forms.Label();
			this.lblDataRichiesta = new System.Windows.Forms.Label();
			this.lblDataProc = new System.Windows.Forms.Label();
			this.lblTrasc = new System.Windows.Forms.Label();
			this.tbTrasc = new System.Windows.Forms.TextBox();
			this.tbAulaTrasc = new System.Windows.Forms.TextBox();
			this.lblTrascrittore = new System.Windows.Forms.Label();
			this.cbTServ = new System.Windows.Forms.ComboBox();
			this.lblTServ = new System.Windows.Forms.Label();
			this.tpgDati = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tbImpP = new System.Windows.Forms.TextBox();
			this.grbPannelloDati = new System.Windows.Forms.GroupBox();
			this.tbNRG = new System.Windows.Forms.TextBox();
			this.tbRGNR = new System.Windows.Forms.TextBox();
			this.lblRGNR = new System.Windows.Forms.Label();
			this.txtSezDist = new System.Windows.Forms.TextBox();
			this.lblSezDistaccata = new System.Windows.Forms.Label();
			this.tbTVerb = new System.Windows.Forms.TextBox();
			this.tbAulaUd = new System.Windows.Forms.TextBox();
			this.tbTUd = new System.Windows.Forms.TextBox();
			this.tbUffG = new System.Windows.Forms.TextBox();
			this.cbSezione = new System.Windows.Forms.ComboBox();
			this.cbEnte = new System.Windows.Forms.ComboBox();
			this.lblSez = new System.Windows.Forms.Label();
			this.lblTVerb = new System.Windows.Forms.Label();
			this.lblEnte = new System.Windows.Forms.Label();
			this.lblNRG = new System.Windows.Forms.Label();
			this.lblAula = new System.Windows.Forms.Label();
			this.lblTUd = new System.Windows.Forms.Label();
			this.lblUffG = new System.Windows.Forms.Label();
			this.tpgDatiDopo = new System.Windows.Forms.TabPage();
			this.grpEsitoUd = new System.Windows.Forms.GroupBox();
			this.dtpEsitoUd = new System.Windows.Forms.DateTimePicker();
			this.lblDataEsito = new System.Windows.Forms.Label();
			this.cbEsito = new System.Windows.Forms.ComboBox();
			this.lblEsito = new System.Windows.Forms.Label();
			this.tpgCompo = new System.Windows.Forms.TabPage();
			this.txtCancelliere = new System.Windows.Forms.TextBox();
			this.txtPG = new System.Windows.Forms.TextBox();
			this.txtPubblMinist = new System.Windows.Forms.TextBox();
			this.txtPresidente = new System.Windows.Forms.TextBox();
			this.txtGiudice = new System.Windows.Forms.TextBox();
			this.tabControlUdienza = new System.Windows.Forms.TabControl();
			this.tabPageGiudALatere = new System.Windows.Forms.TabPage();
			this.dgvGiudiceALatere = new System.Windows.Forms.DataGridView();
			this.ColumnGiudiceALatere = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPageGiudRelatori = new System.Windows.Forms.TabPage();
			this.dgvGiudiceRelatori = new System.Windows.Forms.DataGridView();
			this.ColumnGiudiceRelatore = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPageGiudPopolari = new System.Windows.Forms.TabPage();
			this.dgvGiudicePopolari = new System.Windows.Forms.DataGridView();
			this.ColumnGiudicePopolare = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPageConsiglieri = new System.Windows.Forms.TabPage();
			this.dgvConsiglieri = new System.Windows.Forms.DataGridView();
			this.ColumnConsiglieri = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPageCompPrivate = new System.Windows.Forms.TabPage();
			this.dgvCompPriv = new System.Windows.Forms.DataGridView();
			this.CompPriv = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPageGiudOnorari = new System.Windows.Forms.TabPage();
			this.dgvGiudiceOnorario = new System.Windows.Forms.DataGridView();
			this.GiudOnor = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPageGiudMilitari = new System.Windows.Forms.TabPage();
			this.dgvGiudiceMilitari = new System.Windows.Forms.DataGridView();
			this.GiudMilit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tpgUdienza = new System.Windows.Forms.TabPage();
			this.dtOraAInterrogatorio = new System.Windows.Forms.DateTimePicker();
			this.dtOraDAInterrogatorio = new System.Windows.Forms.DateTimePicker();
			this.lblIOraIni = new System.Windows.Forms.Label();
			this.lblIOraFine = new System.Windows.Forms.Label();
			this.TbIPersInt = new System.Windows.Forms.TextBox();
			this.lblIPersInt = new System.Windows.Forms.Label();
			this.tbInterrogatorio = new System.Windows.Forms.TextBox();
			this.lblInterrogatorio = new System.Windows.Forms.Label();
			this.tpgDatiInter = new System.Windows.Forms.TabPage();
			this.btnProgressivo = new System.Windows.Forms.Button();
			this.tbIUffGiud = new System.Windows.Forms.TextBox();
			this.lblIUffGiud = new System.Windows.Forms.Label();
			this.dtfinePresidenzaI = new System.Windows.Forms.DateTimePicker();
			this.lblFinePresidenzaI = new System.Windows.Forms.Label();
			this.tbISezione = new System.Windows.Forms.TextBox();
			this.lblISezione = new System.Windows.Forms.Label();
			this.tbIEnte = new System.Windows.Forms.TextBox();
			this.lblIEnte = new System.Windows.Forms.Label();
			this.tbISezDistaccata = new System.Windows.Forms.TextBox();
			this.lblISezDistaccata = new System.Windows.Forms.Label();
			this.dtInizioPresidenzaI = new System.Windows.Forms.DateTimePicker();
			this.lblInizioPresidenzaI = new System.Windows.Forms.Label();
			this.TbIPG = new System.Windows.Forms.TextBox();
			this.txbPresidenzaI = new System.Windows.Forms.TextBox();
			this.lblIPG = new System.Windows.Forms.Label();
			this.lblPresidenzaI = new System.Windows.Forms.Label();
			this.tbINRG = new System.Windows.Forms.TextBox();
			this.tbIRGNR = new System.Windows.Forms.TextBox();
			this.lblRGNRI = new System.Windows.Forms.Label();
			this.tbIAula = new System.Windows.Forms.TextBox();
			this.lblNRGI = new System.Windows.Forms.Label();
			this.lblIAula = new System.Windows.Forms.Label();
			this.tpgNote = new System.Windows.Forms.TabPage();
			this.tbTextPannelloNote = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tpgMain.SuspendLayout();
			this.tpgServ.SuspendLayout();
			this.grbPannelloServ.SuspendLayout();
			this.tpgDati.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.grbPannelloDati.SuspendLayout();
			this.tpgDatiDopo.SuspendLayout();
			this.grpEsitoUd.SuspendLayout();
			this.tpgCompo.SuspendLayout();
			this.tabControlUdienza.SuspendLayout();
			this.tabPageGiudALatere.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvGiudiceALatere)).BeginInit();
			this.tabPageGiudRelatori.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvGiudiceRelatori)).BeginInit();
			this.tabPageGiudPopolari.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvGiudicePopolari)).BeginInit();
			this.tabPageConsiglieri.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvConsiglieri)).BeginInit();
			this.tabPageCompPrivate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvCompPriv)).BeginInit();
			this.tabPageGiudOnorari.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvGiudiceOnorario)).BeginInit();
			this.tabPageGiudMilitari.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvGiudiceMilitari)).BeginInit();
			this.tpgUdienza.SuspendLayout();
			this.tpgDatiInter.SuspendLayout();
			this.tpgNote.SuspendLayout();
			this.SuspendLayout();
			// 
			// tpgMain
			// 
			this.tpgMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tpgMain.Controls.Add(this.tpgServ);
			this.tpgMain.Controls.Add(this.tpgDati);
			this.tpgMain.Controls.Add(this.tpgDatiDopo);
			this.tpgMain.Controls.Add(this.tpgCompo);
			this.tpgMain.Controls.Add(this.tpgUdienza);
			this.tpgMain.Controls.Add(this.tpgDatiInter);
			this.tpgMain.Controls.Add(this.tpgNote);
			this.tpgMain.Location = new System.Drawing.Point(0, 0);
			this.tpgMain.Name = Strings.Decode(2020527037);
			this.tpgMain.SelectedIndex = 0;
			this.tpgMain.Size = new System.Drawing.Size(712, 362);
			this.tpgMain.TabIndex = 0;
			// 
			// tpgServ
			// 
			this.tpgServ.Controls.Add(this.grbPannelloServ);
			this.tpgServ.Location = new System.Drawing.Point(4, 22);
			this.tpgServ.Name = Strings.Decode(2020527023);
			this.tpgServ.Padding = new System.Windows.Forms.Padding(3);
			this.tpgServ.Size = new System.Drawing.Size(704, 336);
			this.tpgServ.TabIndex = 0;
			this.tpgServ.Text = Strings.Decode(2020526982);
			this.tpgServ.UseVisualStyleBackColor = true;
			// 
			// grbPannelloServ
			// 
			this.grbPannelloServ.Controls.Add(this.dtpRichiesta);
			this.grbPannelloServ.Controls.Add(this.dtpProc);
			this.grbPannelloServ.Controls.Add(this.cbStatoServizio);
			this.grbPannelloServ.Controls.Add(this.lblStatoServ);
			this.grbPannelloServ.Controls.Add(this.lblDataRichiesta);
			this.grbPannelloServ.Controls.Add(this.lblDataProc);
			this.grbPannelloServ.Controls.Add(this.lblTrasc);
			this.grbPannelloServ.Controls.Add(this.tbTrasc);
			this.grbPannelloServ.Controls.Add(this.tbAulaTrasc);
			this.grbPannelloServ.Controls.Add(this.lblTrascrittore);
			this.grbPannelloServ.Controls.Add(this.cbTServ);
			this.grbPannelloServ.Controls.Add(this.lblTServ);
			this.grbPannelloServ.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grbPannelloServ.Location = new System.Drawing.Point(3, 3);
			this.grbPannelloServ.Name = Strings.Decode(2020538526);
			this.grbPannelloServ.Size = new System.Drawing.Size(698, 330);
			this.grbPannelloServ.TabIndex = 0;
			this.grbPannelloServ.TabStop = false;
			this.grbPannelloServ.Text = Strings.Decode(2020527230);
			// 
			// dtpRichiesta
			// 
			this.dtpRichiesta.Location = new System.Drawing.Point(224, 208);
			this.dtpRichiesta.Name = Strings.Decode(2020527211);
			this.dtpRichiesta.Size = new System.Drawing.Size(193, 20);
			this.dtpRichiesta.TabIndex = 4;
			// 
			// dtpProc
			// 
			this.dtpProc.Location = new System.Drawing.Point(6, 208);
			this.dtpProc.Name = Strings.Decode(2020527168);
			this.dtpProc.Size = new System.Drawing.Size(200, 20);
			this.dtpProc.TabIndex = 3;
			// 
			// cbStatoServizio
			// 
			this.cbStatoServizio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cbStatoServizio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStatoServizio.FormattingEnabled = true;
			this.cbStatoServizio.Location = new System.Drawing.Point(6, 258);
			this.cbStatoServizio.Name = Strings.Decode(2020527161);
			this.cbStatoServizio.Size = new System.Drawing.Size(686, 21);
			this.cbStatoServizio.TabIndex = 5;
			// 
			// lblStatoServ
			// 
			this.lblStatoServ.AutoSize = true;
			this.lblStatoServ.Location = new System.Drawing.Point(5, 242);
			this.lblStatoServ.Name = Strings.Decode(2020527126);
			this.lblStatoServ.Size = new System.Drawing.Size(87, 13);
			this.lblStatoServ.TabIndex = 7;
			this.lblStatoServ.Text = Strings.Decode(2020527109);
			// 
			// lblDataRichiesta
			// 
			this.lblDataRichiesta.AutoSize = true;
			this.lblDataRichiesta.Location = new System.Drawing.Point(221, 190);
			this.lblDataRichiesta.Name = Strings.Decode(2020527356);
			this.lblDataRichiesta.Size = new System.Drawing.Size(91, 13);
			this.lblDataRichiesta.TabIndex = 6;
			this.lblDataRichiesta.Text = Strings.Decode(2020527339);
			// 
			// lblDataProc
			// 
			this.lblDataProc.AutoSize = true;
			this.lblDataProc.Location = new System.Drawing.Point(5, 190);
			this.lblDataProc.Name = Strings.Decode(2020527296);
			this.lblDataProc.Size = new System.Drawing.Size(93, 13);
			this.lblDataProc.TabIndex = 5;
			this.lblDataProc.Text = Strings.Decode(2020526787);
			// 
			// lblTrasc
			// 
			this.lblTrasc.AutoSize = true;
			this.lblTrasc.Location = new System.Drawing.Point(6, 134);
			this.lblTrasc.Name = Strings.Decode(2020527311);
			this.lblTrasc.Size = new System.Drawing.Size(60, 13);
			this.lblTrasc.TabIndex = 4;
			this.lblTrasc.Text = Strings.Decode(2020527290);
			// 
			// tbTrasc
			// 
			this.tbTrasc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbTrasc.Enabled = false;
			this.tbTrasc.Location = new System.Drawing.Point(6, 150);
			this.tbTrasc.Name = Strings.Decode(2020527279);
			this.tbTrasc.Size = new System.Drawing.Size(686, 20);
			this.tbTrasc.TabIndex = 2;
			// 
			// tbAulaTrasc
			// 
			this.tbAulaTrasc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbAulaTrasc.Location = new System.Drawing.Point(6, 99);
			this.tbAulaTrasc.Name = Strings.Decode(2020527241);
			this.tbAulaTrasc.Size = new System.Drawing.Size(686, 20);
			this.tbAulaTrasc.TabIndex = 1;
			// 
			// lblTrascrittore
			// 
			this.lblTrascrittore.AutoSize = true;
			this.lblTrascrittore.Location = new System.Drawing.Point(6, 83);
			this.lblTrascrittore.Name = Strings.Decode(2020527460);
			this.lblTrascrittore.Size = new System.Drawing.Size(89, 13);
			this.lblTrascrittore.TabIndex = 2;
			this.lblTrascrittore.Text = Strings.Decode(2020527448);
			// 
			// cbTServ
			// 
			this.cbTServ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cbTServ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTServ.FormattingEnabled = true;
			this.cbTServ.Location = new System.Drawing.Point(6, 47);
			this.cbTServ.Name = Strings.Decode(2020527408);
			this.cbTServ.Size = new System.Drawing.Size(686, 21);
			this.cbTServ.TabIndex = 0;
			this.cbTServ.SelectedIndexChanged += new System.EventHandler(this.RiempiInterrogatorio);
			// 
			// lblTServ
			// 
			this.lblTServ.AutoSize = true;
			this.lblTServ.Location = new System.Drawing.Point(5, 31);
			this.lblTServ.Name = Strings.Decode(2020527405);
			this.lblTServ.Size = new System.Drawing.Size(83, 13);
			this.lblTServ.TabIndex = 0;
			this.lblTServ.Text = Strings.Decode(2020527384);
			// 
			// tpgDati
			// 
			this.tpgDati.Controls.Add(this.groupBox2);
			this.tpgDati.Controls.Add(this.grbPannelloDati);
			this.tpgDati.Location = new System.Drawing.Point(4, 22);
			this.tpgDati.Name = Strings.Decode(2020527600);
			this.tpgDati.Padding = new System.Windows.Forms.Padding(3);
			this.tpgDati.Size = new System.Drawing.Size(704, 336);
			this.tpgDati.TabIndex = 1;
			this.tpgDati.Text = Strings.Decode(2020527586);
			this.tpgDati.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.tbImpP);
			this.groupBox2.Location = new System.Drawing.Point(3, 227);
			this.groupBox2.Name = Strings.Decode(2020539318);
			this.groupBox2.Size = new System.Drawing.Size(693, 103);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = Strings.Decode(2020527571);
			// 
			// tbImpP
			// 
			this.tbImpP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbImpP.Location = new System.Drawing.Point(10, 20);
			this.tbImpP.Multiline = true;
			this.tbImpP.Name = Strings.Decode(2020527565);
			this.tbImpP.Size = new System.Drawing.Size(672, 77);
			this.tbImpP.TabIndex = 0;
			// 
			// grbPannelloDati
			// 
			this.grbPannelloDati.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grbPannelloDati.Controls.Add(this.tbNRG);
			this.grbPannelloDati.Controls.Add(this.tbRGNR);
			this.grbPannelloDati.Controls.Add(this.lblRGNR);
			this.grbPannelloDati.Controls.Add(this.txtSezDist);
			this.grbPannelloDati.Controls.Add(this.lblSezDistaccata);
			this.grbPannelloDati.Controls.Add(this.tbTVerb);
			this.grbPannelloDati.Controls.Add(this.tbAulaUd);
			this.grbPannelloDati.Controls.Add(this.tbTUd);
			this.grbPannelloDati.Controls.Add(this.tbUffG);
			this.grbPannelloDati.Controls.Add(this.cbSezione);
			this.grbPannelloDati.Controls.Add(this.cbEnte);
			this.grbPannelloDati.Controls.Add(this.lblSez);
			this.grbPannelloDati.Controls.Add(this.lblTVerb);
			this.grbPannelloDati.Controls.Add(this.lblEnte);
			this.grbPannelloDati.Controls.Add(this.lblNRG);
			this.grbPannelloDati.Controls.Add(this.lblAula);
			this.grbPannelloDati.Controls.Add(this.lblTUd);
			this.grbPannelloDati.Controls.Add(this.lblUffG);
			this.grbPannelloDati.Location = new System.Drawing.Point(0, 6);
			this.grbPannelloDati.Name = Strings.Decode(2020539029);
			this.grbPannelloDati.Size = new System.Drawing.Size(696, 215);
			this.grbPannelloDati.TabIndex = 0;
			this.grbPannelloDati.TabStop = false;
			this.grbPannelloDati.Text = Strings.Decode(2020527586);
			// 
			// tbNRG
			// 
			this.tbNRG.Location = new System.Drawing.Point(301, 80);
			this.tbNRG.Name = Strings.Decode(2020527533);
			this.tbNRG.Size = new System.Drawing.Size(84, 20);
			this.tbNRG.TabIndex = 4;
			// 
			// tbRGNR
			// 
			this.tbRGNR.Location = new System.Drawing.Point(464, 80);
			this.tbRGNR.Name = Strings.Decode(2020527516);
			this.tbRGNR.Size = new System.Drawing.Size(87, 20);
			this.tbRGNR.TabIndex = 9;
			// 
			// lblRGNR
			// 
			this.lblRGNR.Location = new System.Drawing.Point(342, 84);
			this.lblRGNR.Name = Strings.Decode(2020527502);
			this.lblRGNR.Size = new System.Drawing.Size(116, 17);
			this.lblRGNR.TabIndex = 8;
			this.lblRGNR.Text = Strings.Decode(2020527740);
			this.lblRGNR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtSezDist
			// 
			this.txtSezDist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSezDist.Location = new System.Drawing.Point(105, 182);
			this.txtSezDist.Name = Strings.Decode(2020527724);
			this.txtSezDist.Size = new System.Drawing.Size(579, 20);
			this.txtSezDist.TabIndex = 7;
			// 
			// lblSezDistaccata
			// 
			this.lblSezDistaccata.AutoSize = true;
			this.lblSezDistaccata.Location = new System.Drawing.Point(16, 189);
			this.lblSezDistaccata.Name = Strings.Decode(2020527689);
			this.lblSezDistaccata.Size = new System.Drawing.Size(83, 13);
			this.lblSezDistaccata.TabIndex = 6;
			this.lblSezDistaccata.Text = Strings.Decode(2020527671);
			// 
			// tbTVerb
			// 
			this.tbTVerb.Location = new System.Drawing.Point(105, 81);
			this.tbTVerb.Name = Strings.Decode(2020527660);
			this.tbTVerb.Size = new System.Drawing.Size(147, 20);
			this.tbTVerb.TabIndex = 3;
			// 
			// tbAulaUd
			// 
			this.tbAulaUd.Location = new System.Drawing.Point(301, 52);
			this.tbAulaUd.Name = Strings.Decode(2020527621);
			this.tbAulaUd.Size = new System.Drawing.Size(250, 20);
			this.tbAulaUd.TabIndex = 2;
			// 
			// tbTUd
			// 
			this.tbTUd.Location = new System.Drawing.Point(105, 52);
			this.tbTUd.Name = Strings.Decode(2020527863);
			this.tbTUd.Size = new System.Drawing.Size(147, 20);
			this.tbTUd.TabIndex = 1;
			// 
			// tbUffG
			// 
			this.tbUffG.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbUffG.Location = new System.Drawing.Point(105, 20);
			this.tbUffG.Name = Strings.Decode(2020527852);
			this.tbUffG.Size = new System.Drawing.Size(579, 20);
			this.tbUffG.TabIndex = 0;
			// 
			// cbSezione
			// 
			this.cbSezione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cbSezione.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSezione.FormattingEnabled = true;
			this.cbSezione.Location = new System.Drawing.Point(105, 153);
			this.cbSezione.MaxDropDownItems = 15;
			this.cbSezione.Name = Strings.Decode(2020527816);
			this.cbSezione.Size = new System.Drawing.Size(579, 21);
			this.cbSezione.TabIndex = 6;
			this.cbSezione.SelectedIndexChanged += new System.EventHandler(this.RiempiTxtSezDistaccata);
			// 
			// cbEnte
			// 
			this.cbEnte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cbEnte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEnte.FormattingEnabled = true;
			this.cbEnte.Location = new System.Drawing.Point(105, 117);
			this.cbEnte.Name = Strings.Decode(2020527806);
			this.cbEnte.Size = new System.Drawing.Size(579, 21);
			this.cbEnte.TabIndex = 5;
			this.cbEnte.SelectedIndexChanged += new System.EventHandler(this.RiempiChoiceBoxSezione);
			// 
			// lblSez
			// 
			this.lblSez.AutoSize = true;
			this.lblSez.Location = new System.Drawing.Point(51, 156);
			this.lblSez.Name = Strings.Decode(2020527763);
			this.lblSez.Size = new System.Drawing.Size(48, 13);
			this.lblSez.TabIndex = 1;
			this.lblSez.Text = Strings.Decode(2020527745);
			// 
			// lblTVerb
			// 
			this.lblTVerb.AutoSize = true;
			this.lblTVerb.Location = new System.Drawing.Point(9, 84);
			this.lblTVerb.Name = Strings.Decode(2020527758);
			this.lblTVerb.Size = new System.Drawing.Size(90, 13);
			this.lblTVerb.TabIndex = 2;
			this.lblTVerb.Text = Strings.Decode(2020527997);
			// 
			// lblEnte
			// 
			this.lblEnte.AutoSize = true;
			this.lblEnte.Location = new System.Drawing.Point(67, 120);
			this.lblEnte.Name = Strings.Decode(2020527956);
			this.lblEnte.Size = new System.Drawing.Size(32, 13);
			this.lblEnte.TabIndex = 1;
			this.lblEnte.Text = Strings.Decode(2020527938);
			// 
			// lblNRG
			// 
			this.lblNRG.Location = new System.Drawing.Point(201, 84);
			this.lblNRG.Name = Strings.Decode(2020527950);
			this.lblNRG.Size = new System.Drawing.Size(94, 17);
			this.lblNRG.TabIndex = 1;
			this.lblNRG.Text = Strings.Decode(2020527932);
			this.lblNRG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAula
			// 
			this.lblAula.AutoSize = true;
			this.lblAula.Location = new System.Drawing.Point(264, 55);
			this.lblAula.Name = Strings.Decode(2020527912);
			this.lblAula.Size = new System.Drawing.Size(31, 13);
			this.lblAula.TabIndex = 1;
			this.lblAula.Text = Strings.Decode(2020527894);
			// 
			// lblTUd
			// 
			this.lblTUd.AutoSize = true;
			this.lblTUd.Location = new System.Drawing.Point(6, 55);
			this.lblTUd.Name = Strings.Decode(2020527874);
			this.lblTUd.Size = new System.Drawing.Size(93, 13);
			this.lblTUd.TabIndex = 1;
			this.lblTUd.Text = Strings.Decode(2020528113);
			// 
			// lblUffG
			// 
			this.lblUffG.AutoSize = true;
			this.lblUffG.Location = new System.Drawing.Point(16, 23);
			this.lblUffG.Name = Strings.Decode(2020528104);
			this.lblUffG.Size = new System.Drawing.Size(78, 13);
			this.lblUffG.TabIndex = 0;
			this.lblUffG.Text = Strings.Decode(2020528087);
			// 
			// tpgDatiDopo
			// 
			this.tpgDatiDopo.Controls.Add(this.grpEsitoUd);
			this.tpgDatiDopo.Location = new System.Drawing.Point(4, 22);
			this.tpgDatiDopo.Name = Strings.Decode(2020528079);
			this.tpgDatiDopo.Padding = new System.Windows.Forms.Padding(3);
			this.tpgDatiDopo.Size = new System.Drawing.Size(704, 336);
			this.tpgDatiDopo.TabIndex = 2;
			this.tpgDatiDopo.Text = Strings.Decode(2020528060);
			this.tpgDatiDopo.UseVisualStyleBackColor = true;
			this.tpgDatiDopo.Click += new System.EventHandler(this.tpgDatiDopo_Click);
			// 
			// grpEsitoUd
			// 
			this.grpEsitoUd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grpEsitoUd.Controls.Add(this.dtpEsitoUd);
			this.grpEsitoUd.Controls.Add(this.lblDataEsito);
			this.grpEsitoUd.Controls.Add(this.cbEsito);
			this.grpEsitoUd.Controls.Add(this.lblEsito);
			this.grpEsitoUd.Location = new System.Drawing.Point(8, 6);
			this.grpEsitoUd.Name = Strings.Decode(2020528040);
			this.grpEsitoUd.Size = new System.Drawing.Size(688, 88);
			this.grpEsitoUd.TabIndex = 0;
			this.grpEsitoUd.TabStop = false;
			this.grpEsitoUd.Text = Strings.Decode(2020528060);
			// 
			// dtpEsitoUd
			// 
			this.dtpEsitoUd.Location = new System.Drawing.Point(78, 54);
			this.dtpEsitoUd.Name = Strings.Decode(2020528024);
			this.dtpEsitoUd.ShowCheckBox = true;
			this.dtpEsitoUd.Size = new System.Drawing.Size(200, 20);
			this.dtpEsitoUd.TabIndex = 1;
			// 
			// lblDataEsito
			// 
			this.lblDataEsito.AutoSize = true;
			this.lblDataEsito.Location = new System.Drawing.Point(10, 54);
			this.lblDataEsito.Name = Strings.Decode(2020528015);
			this.lblDataEsito.Size = new System.Drawing.Size(61, 13);
			this.lblDataEsito.TabIndex = 2;
			this.lblDataEsito.Text = Strings.Decode(2020528253);
			// 
			// cbEsito
			// 
			this.cbEsito.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cbEsito.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEsito.FormattingEnabled = true;
			this.cbEsito.Location = new System.Drawing.Point(77, 19);
			this.cbEsito.Name = Strings.Decode(2020528238);
			this.cbEsito.Size = new System.Drawing.Size(367, 21);
			this.cbEsito.TabIndex = 0;
			this.cbEsito.SelectedIndexChanged += new System.EventHandler(this.CambiaStatoCasella);
			// 
			// lblEsito
			// 
			this.lblEsito.AutoSize = true;
			this.lblEsito.Location = new System.Drawing.Point(38, 22);
			this.lblEsito.Name = Strings.Decode(2020528194);
			this.lblEsito.Size = new System.Drawing.Size(33, 13);
			this.lblEsito.TabIndex = 0;
			this.lblEsito.Text = Strings.Decode(2020528176);
			// 
			// tpgCompo
			// 
			this.tpgCompo.Controls.Add(this.txtCancelliere);
			this.tpgCompo.Controls.Add(this.txtPG);
			this.tpgCompo.Controls.Add(this.txtPubblMinist);
			this.tpgCompo.Controls.Add(this.txtPresidente);
			this.tpgCompo.Controls.Add(this.txtGiudice);
			this.tpgCompo.Controls.Add(this.tabControlUdienza);
			this.tpgCompo.Controls.Add(this.label8);
			this.tpgCompo.Controls.Add(this.label7);
			this.tpgCompo.Controls.Add(this.label6);
			this.tpgCompo.Controls.Add(this.label5);
			this.tpgCompo.Controls.Add(this.label4);
			this.tpgCompo.Location = new System.Drawing.Point(4, 22);
			this.tpgCompo.Name = Strings.Decode(2020528191);
			this.tpgCompo.Padding = new System.Windows.Forms.Padding(3);
			this.tpgCompo.Size = new System.Drawing.Size(704, 336);
			this.tpgCompo.TabIndex = 3;
			this.tpgCompo.Text = Strings.Decode(2020528147);
			this.tpgCompo.UseVisualStyleBackColor = true;
			// 
			// txtCancelliere
			// 
			this.txtCancelliere.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCancelliere.Location = new System.Drawing.Point(122, 114);
			this.txtCancelliere.Name = Strings.Decode(2020528130);
			this.txtCancelliere.Size = new System.Drawing.Size(564, 20);
			this.txtCancelliere.TabIndex = 4;
			// 
			// txtPG
			// 
			this.txtPG.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtPG.Location = new System.Drawing.Point(122, 88);
			this.txtPG.Name = Strings.Decode(2020528381);
			this.txtPG.Size = new System.Drawing.Size(564, 20);
			this.txtPG.TabIndex = 3;
			// 
			// txtPubblMinist
			// 
			this.txtPubblMinist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtPubblMinist.Location = new System.Drawing.Point(122, 62);
			this.txtPubblMinist.Name = Strings.Decode(2020528348);
			this.txtPubblMinist.Size = new System.Drawing.Size(564, 20);
			this.txtPubblMinist.TabIndex = 2;
			// 
			// txtPresidente
			// 
			this.txtPresidente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtPresidente.Location = new System.Drawing.Point(122, 36);
			this.txtPresidente.Name = Strings.Decode(2020528332);
			this.txtPresidente.Size = new System.Drawing.Size(564, 20);
			this.txtPresidente.TabIndex = 1;
			// 
			// txtGiudice
			// 
			this.txtGiudice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtGiudice.Location = new System.Drawing.Point(122, 10);
			this.txtGiudice.Name = Strings.Decode(2020528292);
			this.txtGiudice.Size = new System.Drawing.Size(564, 20);
			this.txtGiudice.TabIndex = 0;
			// 
			// tabControlUdienza
			// 
			this.tabControlUdienza.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlUdienza.Controls.Add(this.tabPageGiudALatere);
			this.tabControlUdienza.Controls.Add(this.tabPageGiudRelatori);
			this.tabControlUdienza.Controls.Add(this.tabPageGiudPopolari);
			this.tabControlUdienza.Controls.Add(this.tabPageConsiglieri);
			this.tabControlUdienza.Controls.Add(this.tabPageCompPrivate);
			this.tabControlUdienza.Controls.Add(this.tabPageGiudOnorari);
			this.tabControlUdienza.Controls.Add(this.tabPageGiudMilitari);
			this.tabControlUdienza.Location = new System.Drawing.Point(6, 140);
			this.tabControlUdienza.Name = Strings.Decode(2020528283);
			this.tabControlUdienza.SelectedIndex = 0;
			this.tabControlUdienza.Size = new System.Drawing.Size(695, 190);
			this.tabControlUdienza.TabIndex = 8;
			// 
			// tabPageGiudALatere
			// 
			this.tabPageGiudALatere.Controls.Add(this.dgvGiudiceALatere);
			this.tabPageGiudALatere.Location = new System.Drawing.Point(4, 22);
			this.tabPageGiudALatere.Name = Strings.Decode(2020528501);
			this.tabPageGiudALatere.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageGiudALatere.Size = new System.Drawing.Size(687, 164);
			this.tabPageGiudALatere.TabIndex = 0;
			this.tabPageGiudALatere.Text = Strings.Decode(2020526762);
			this.tabPageGiudALatere.UseVisualStyleBackColor = true;
			// 
			// dgvGiudiceALatere
			// 
			this.dgvGiudiceALatere.AllowUserToOrderColumns = true;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dgvGiudiceALatere.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvGiudiceALatere.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvGiudiceALatere.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnGiudiceALatere});
			this.dgvGiudiceALatere.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvGiudiceALatere.Location = new System.Drawing.Point(3, 3);
			this.dgvGiudiceALatere.Name = Strings.Decode(2020528488);
			this.dgvGiudiceALatere.Size = new System.Drawing.Size(681, 158);
			this.dgvGiudiceALatere.TabIndex = 0;
			this.dgvGiudiceALatere.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvGiudiceALatere_RowsAdded);
			this.dgvGiudiceALatere.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvGiudiceALatere_RowsRemoved);
			// 
			// ColumnGiudiceALatere
			// 
			this.ColumnGiudiceALatere.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnGiudiceALatere.HeaderText = Strings.Decode(2020528474);
			this.ColumnGiudiceALatere.Name = Strings.Decode(2020528474);
			// 
			// tabPageGiudRelatori
			// 
			this.tabPageGiudRelatori.Controls.Add(this.dgvGiudiceRelatori);
			this.tabPageGiudRelatori.Location = new System.Drawing.Point(4, 22);
			this.tabPageGiudRelatori.Name = Strings.Decode(2020528461);
			this.tabPageGiudRelatori.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageGiudRelatori.Size = new System.Drawing.Size(687, 164);
			this.tabPageGiudRelatori.TabIndex = 1;
			this.tabPageGiudRelatori.Text = Strings.Decode(2020526723);
			this.tabPageGiudRelatori.UseVisualStyleBackColor = true;
			// 
			// dgvGiudiceRelatori
			// 
			this.dgvGiudiceRelatori.AllowUserToOrderColumns = true;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dgvGiudiceRelatori.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvGiudiceRelatori.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvGiudiceRelatori.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnGiudiceRelatore});
			this.dgvGiudiceRelatori.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvGiudiceRelatori.Location = new System.Drawing.Point(3, 3);
			this.dgvGiudiceRelatori.Name = Strings.Decode(2020528418);
			this.dgvGiudiceRelatori.Size = new System.Drawing.Size(681, 158);
			this.dgvGiudiceRelatori.TabIndex = 1;
			this.dgvGiudiceRelatori.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvGiudiceRelatori_RowsAdded);
			this.dgvGiudiceRelatori.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvGiudiceRelatori_RowsRemoved);
			// 
			// ColumnGiudiceRelatore
			// 
			this.ColumnGiudiceRelatore.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnGiudiceRelatore.HeaderText = Strings.Decode(2020528474);
			this.ColumnGiudiceRelatore.Name = Strings.Decode(2020528406);
			// 
			// tabPageGiudPopolari
			// 
			this.tabPageGiudPopolari.Controls.Add(this.dgvGiudicePopolari);
			this.tabPageGiudPopolari.Location = new System.Drawing.Point(4, 22);
			this.tabPageGiudPopolari.Name = Strings.Decode(2020528633);
			this.tabPageGiudPopolari.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageGiudPopolari.Size = new System.Drawing.Size(687, 164);
			this.tabPageGiudPopolari.TabIndex = 2;
			this.tabPageGiudPopolari.Text = Strings.Decode(2020526972);
			this.tabPageGiudPopolari.UseVisualStyleBackColor = true;
			// 
			// dgvGiudicePopolari
			// 
			this.dgvGiudicePopolari.AllowUserToOrderColumns = true;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dgvGiudicePopolari.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvGiudicePopolari.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvGiudicePopolari.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnGiudicePopolare});
			this.dgvGiudicePopolari.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvGiudicePopolari.Location = new System.Drawing.Point(3, 3);
			this.dgvGiudicePopolari.Name = Strings.Decode(2020528622);
			this.dgvGiudicePopolari.Size = new System.Drawing.Size(681, 158);
			this.dgvGiudicePopolari.TabIndex = 2;
			this.dgvGiudicePopolari.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvGiudicePopolari_RowsAdded);
			this.dgvGiudicePopolari.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvGiudicePopolari_RowsRemoved);
			// 
			// ColumnGiudicePopolare
			// 
			this.ColumnGiudicePopolare.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnGiudicePopolare.HeaderText = Strings.Decode(2020528474);
			this.ColumnGiudicePopolare.Name = Strings.Decode(2020528578);
			// 
			// tabPageConsiglieri
			// 
			this.tabPageConsiglieri.Controls.Add(this.dgvConsiglieri);
			this.tabPageConsiglieri.Location = new System.Drawing.Point(4, 22);
			this.tabPageConsiglieri.Name = Strings.Decode(2020528549);
			this.tabPageConsiglieri.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageConsiglieri.Size = new System.Drawing.Size(687, 164);
			this.tabPageConsiglieri.TabIndex = 3;
			this.tabPageConsiglieri.Text = Strings.Decode(2020526933);
			this.tabPageConsiglieri.UseVisualStyleBackColor = true;
			// 
			// dgvConsiglieri
			// 
			this.dgvConsiglieri.AllowUserToOrderColumns = true;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dgvConsiglieri.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
			this.dgvConsiglieri.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvConsiglieri.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnConsiglieri});
			this.dgvConsiglieri.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvConsiglieri.Location = new System.Drawing.Point(3, 3);
			this.dgvConsiglieri.Name = Strings.Decode(2020528540);
			this.dgvConsiglieri.Size = new System.Drawing.Size(681, 158);
			this.dgvConsiglieri.TabIndex = 2;
			this.dgvConsiglieri.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvConsiglieri_RowsAdded);
			this.dgvConsiglieri.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvConsiglieri_RowsRemoved);
			// 
			// ColumnConsiglieri
			// 
			this.ColumnConsiglieri.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnConsiglieri.HeaderText = Strings.Decode(2020528474);
			this.ColumnConsiglieri.Name = Strings.Decode(2020528754);
			// 
			// tabPageCompPrivate
			// 
			this.tabPageCompPrivate.Controls.Add(this.dgvCompPriv);
			this.tabPageCompPrivate.Location = new System.Drawing.Point(4, 22);
			this.tabPageCompPrivate.Name = Strings.Decode(2020528725);
			this.tabPageCompPrivate.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageCompPrivate.Size = new System.Drawing.Size(687, 164);
			this.tabPageCompPrivate.TabIndex = 4;
			this.tabPageCompPrivate.Text = Strings.Decode(2020526919);
			this.tabPageCompPrivate.UseVisualStyleBackColor = true;
			// 
			// dgvCompPriv
			// 
			this.dgvCompPriv.AllowUserToOrderColumns = true;
			dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dgvCompPriv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
			this.dgvCompPriv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvCompPriv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.CompPriv});
			this.dgvCompPriv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvCompPriv.Location = new System.Drawing.Point(3, 3);
			this.dgvCompPriv.Name = Strings.Decode(2020528715);
			this.dgvCompPriv.Size = new System.Drawing.Size(681, 158);
			this.dgvCompPriv.TabIndex = 2;
			this.dgvCompPriv.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvCompPriv_RowsAdded);
			this.dgvCompPriv.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvCompPriv_RowsRemoved);
			// 
			// CompPriv
			// 
			this.CompPriv.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.CompPriv.HeaderText = Strings.Decode(2020528474);
			this.CompPriv.Name = Strings.Decode(2020528700);
			// 
			// tabPageGiudOnorari
			// 
			this.tabPageGiudOnorari.Controls.Add(this.dgvGiudiceOnorario);
			this.tabPageGiudOnorari.Location = new System.Drawing.Point(4, 22);
			this.tabPageGiudOnorari.Name = Strings.Decode(2020528671);
			this.tabPageGiudOnorari.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageGiudOnorari.Size = new System.Drawing.Size(687, 164);
			this.tabPageGiudOnorari.TabIndex = 5;
			this.tabPageGiudOnorari.Text = Strings.Decode(2020526905);
			this.tabPageGiudOnorari.UseVisualStyleBackColor = true;
			// 
			// dgvGiudiceOnorario
			// 
			this.dgvGiudiceOnorario.AllowUserToOrderColumns = true;
			dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dgvGiudiceOnorario.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
			this.dgvGiudiceOnorario.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvGiudiceOnorario.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.GiudOnor});
			this.dgvGiudiceOnorario.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvGiudiceOnorario.Location = new System.Drawing.Point(3, 3);
			this.dgvGiudiceOnorario.Name = Strings.Decode(2020528884);
			this.dgvGiudiceOnorario.Size = new System.Drawing.Size(681, 158);
			this.dgvGiudiceOnorario.TabIndex = 2;
			this.dgvGiudiceOnorario.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvGiudiceOnorario_RowsAdded);
			this.dgvGiudiceOnorario.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvGiudiceOnorario_RowsRemoved);
			// 
			// GiudOnor
			// 
			this.GiudOnor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.GiudOnor.HeaderText = Strings.Decode(2020528474);
			this.GiudOnor.Name = Strings.Decode(2020528872);
			// 
			// tabPageGiudMilitari
			// 
			this.tabPageGiudMilitari.Controls.Add(this.dgvGiudiceMilitari);
			this.tabPageGiudMilitari.Location = new System.Drawing.Point(4, 22);
			this.tabPageGiudMilitari.Name = Strings.Decode(2020528843);
			this.tabPageGiudMilitari.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageGiudMilitari.Size = new System.Drawing.Size(687, 164);
			this.tabPageGiudMilitari.TabIndex = 6;
			this.tabPageGiudMilitari.Text = Strings.Decode(2020526894);
			this.tabPageGiudMilitari.UseVisualStyleBackColor = true;
			// 
			// dgvGiudiceMilitari
			// 
			this.dgvGiudiceMilitari.AllowUserToOrderColumns = true;
			dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dgvGiudiceMilitari.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
			this.dgvGiudiceMilitari.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvGiudiceMilitari.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.GiudMilit});
			this.dgvGiudiceMilitari.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvGiudiceMilitari.Location = new System.Drawing.Point(3, 3);
			this.dgvGiudiceMilitari.Name = Strings.Decode(2020528800);
			this.dgvGiudiceMilitari.Size = new System.Drawing.Size(681, 158);
			this.dgvGiudiceMilitari.TabIndex = 3;
			this.dgvGiudiceMilitari.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvGiudiceMilitari_RowsAdded);
			this.dgvGiudiceMilitari.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvGiudiceMilitari_RowsRemoved);
			// 
			// GiudMilit
			// 
			this.GiudMilit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.GiudMilit.HeaderText = Strings.Decode(2020528474);
			this.GiudMilit.Name = Strings.Decode(2020528788);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(57, 117);
			this.label8.Name = Strings.Decode(2020529015);
			this.label8.Size = new System.Drawing.Size(59, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = Strings.Decode(2020528997);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 91);
			this.label7.Name = Strings.Decode(2020528983);
			this.label7.Size = new System.Drawing.Size(108, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = Strings.Decode(2020528965);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(23, 65);
			this.label6.Name = Strings.Decode(2020528958);
			this.label6.Size = new System.Drawing.Size(93, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = Strings.Decode(2020528940);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(59, 39);
			this.label5.Name = Strings.Decode(2020528903);
			this.label5.Size = new System.Drawing.Size(57, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = Strings.Decode(2020529141);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(73, 13);
			this.label4.Name = Strings.Decode(2020529124);
			this.label4.Size = new System.Drawing.Size(43, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = Strings.Decode(2020529106);
			// 
			// tpgUdienza
			// 
			this.tpgUdienza.Controls.Add(this.dtOraAInterrogatorio);
			this.tpgUdienza.Controls.Add(this.dtOraDAInterrogatorio);
			this.tpgUdienza.Controls.Add(this.lblIOraIni);
			this.tpgUdienza.Controls.Add(this.lblIOraFine);
			this.tpgUdienza.Controls.Add(this.TbIPersInt);
			this.tpgUdienza.Controls.Add(this.lblIPersInt);
			this.tpgUdienza.Controls.Add(this.tbInterrogatorio);
			this.tpgUdienza.Controls.Add(this.lblInterrogatorio);
			this.tpgUdienza.Location = new System.Drawing.Point(4, 22);
			this.tpgUdienza.Name = Strings.Decode(2020529088);
			this.tpgUdienza.Padding = new System.Windows.Forms.Padding(3);
			this.tpgUdienza.Size = new System.Drawing.Size(704, 336);
			this.tpgUdienza.TabIndex = 5;
			this.tpgUdienza.Text = Strings.Decode(2020529079);
			this.tpgUdienza.UseVisualStyleBackColor = true;
			// 
			// dtOraAInterrogatorio
			// 
			this.dtOraAInterrogatorio.CustomFormat = Strings.Decode(2020524268);
			this.dtOraAInterrogatorio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtOraAInterrogatorio.Location = new System.Drawing.Point(106, 34);
			this.dtOraAInterrogatorio.Name = Strings.Decode(2020529061);
			this.dtOraAInterrogatorio.ShowUpDown = true;
			this.dtOraAInterrogatorio.Size = new System.Drawing.Size(72, 20);
			this.dtOraAInterrogatorio.TabIndex = 8;
			// 
			// dtOraDAInterrogatorio
			// 
			this.dtOraDAInterrogatorio.CustomFormat = Strings.Decode(2020524268);
			this.dtOraDAInterrogatorio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtOraDAInterrogatorio.Location = new System.Drawing.Point(8, 34);
			this.dtOraDAInterrogatorio.Name = Strings.Decode(2020529025);
			this.dtOraDAInterrogatorio.ShowUpDown = true;
			this.dtOraDAInterrogatorio.Size = new System.Drawing.Size(78, 20);
			this.dtOraDAInterrogatorio.TabIndex = 7;
			// 
			// lblIOraIni
			// 
			this.lblIOraIni.AutoSize = true;
			this.lblIOraIni.Location = new System.Drawing.Point(8, 18);
			this.lblIOraIni.Name = Strings.Decode(2020529275);
			this.lblIOraIni.Size = new System.Drawing.Size(49, 13);
			this.lblIOraIni.TabIndex = 6;
			this.lblIOraIni.Text = Strings.Decode(2020529257);
			// 
			// lblIOraFine
			// 
			this.lblIOraFine.AutoSize = true;
			this.lblIOraFine.Location = new System.Drawing.Point(103, 18);
			this.lblIOraFine.Name = Strings.Decode(2020529240);
			this.lblIOraFine.Size = new System.Drawing.Size(48, 13);
			this.lblIOraFine.TabIndex = 5;
			this.lblIOraFine.Text = Strings.Decode(2020529222);
			// 
			// TbIPersInt
			// 
			this.TbIPersInt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.TbIPersInt.Location = new System.Drawing.Point(8, 141);
			this.TbIPersInt.Name = Strings.Decode(2020529206);
			this.TbIPersInt.Size = new System.Drawing.Size(643, 20);
			this.TbIPersInt.TabIndex = 4;
			// 
			// lblIPersInt
			// 
			this.lblIPersInt.AutoSize = true;
			this.lblIPersInt.Location = new System.Drawing.Point(8, 125);
			this.lblIPersInt.Name = Strings.Decode(2020529177);
			this.lblIPersInt.Size = new System.Drawing.Size(99, 13);
			this.lblIPersInt.TabIndex = 3;
			this.lblIPersInt.Text = Strings.Decode(2020529159);
			// 
			// tbInterrogatorio
			// 
			this.tbInterrogatorio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbInterrogatorio.Location = new System.Drawing.Point(8, 88);
			this.tbInterrogatorio.Name = Strings.Decode(2020529377);
			this.tbInterrogatorio.Size = new System.Drawing.Size(643, 20);
			this.tbInterrogatorio.TabIndex = 2;
			// 
			// lblInterrogatorio
			// 
			this.lblInterrogatorio.AutoSize = true;
			this.lblInterrogatorio.Location = new System.Drawing.Point(8, 72);
			this.lblInterrogatorio.Name = Strings.Decode(2020529373);
			this.lblInterrogatorio.Size = new System.Drawing.Size(69, 13);
			this.lblInterrogatorio.TabIndex = 1;
			this.lblInterrogatorio.Text = Strings.Decode(2020529355);
			// 
			// tpgDatiInter
			// 
			this.tpgDatiInter.Controls.Add(this.btnProgressivo);
			this.tpgDatiInter.Controls.Add(this.tbIUffGiud);
			this.tpgDatiInter.Controls.Add(this.lblIUffGiud);
			this.tpgDatiInter.Controls.Add(this.dtfinePresidenzaI);
			this.tpgDatiInter.Controls.Add(this.lblFinePresidenzaI);
			this.tpgDatiInter.Controls.Add(this.tbISezione);
			this.tpgDatiInter.Controls.Add(this.lblISezione);
			this.tpgDatiInter.Controls.Add(this.tbIEnte);
			this.tpgDatiInter.Controls.Add(this.lblIEnte);
			this.tpgDatiInter.Controls.Add(this.tbISezDistaccata);
			this.tpgDatiInter.Controls.Add(this.lblISezDistaccata);
			this.tpgDatiInter.Controls.Add(this.dtInizioPresidenzaI);
			this.tpgDatiInter.Controls.Add(this.lblInizioPresidenzaI);
			this.tpgDatiInter.Controls.Add(this.TbIPG);
			this.tpgDatiInter.Controls.Add(this.txbPresidenzaI);
			this.tpgDatiInter.Controls.Add(this.lblIPG);
			this.tpgDatiInter.Controls.Add(this.lblPresidenzaI);
			this.tpgDatiInter.Controls.Add(this.tbINRG);
			this.tpgDatiInter.Controls.Add(this.tbIRGNR);
			this.tpgDatiInter.Controls.Add(this.lblRGNRI);
			this.tpgDatiInter.Controls.Add(this.tbIAula);
			this.tpgDatiInter.Controls.Add(this.lblNRGI);
			this.tpgDatiInter.Controls.Add(this.lblIAula);
			this.tpgDatiInter.Location = new System.Drawing.Point(4, 22);
			this.tpgDatiInter.Name = Strings.Decode(2020529342);
			this.tpgDatiInter.Padding = new System.Windows.Forms.Padding(3);
			this.tpgDatiInter.Size = new System.Drawing.Size(704, 336);
			this.tpgDatiInter.TabIndex = 6;
			this.tpgDatiInter.Text = Strings.Decode(2020524156);
			this.tpgDatiInter.UseVisualStyleBackColor = true;
			// 
			// btnProgressivo
			// 
			this.btnProgressivo.Location = new System.Drawing.Point(407, 72);
			this.btnProgressivo.Name = Strings.Decode(2020529302);
			this.btnProgressivo.Size = new System.Drawing.Size(49, 23);
			this.btnProgressivo.TabIndex = 30;
			this.btnProgressivo.Text = Strings.Decode(2020529291);
			this.btnProgressivo.UseVisualStyleBackColor = true;
			this.btnProgressivo.Click += new System.EventHandler(this.btnProgressivo_Click);
			// 
			// tbIUffGiud
			// 
			this.tbIUffGiud.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbIUffGiud.Enabled = false;
			this.tbIUffGiud.Location = new System.Drawing.Point(132, 44);
			this.tbIUffGiud.Name = Strings.Decode(2020529526);
			this.tbIUffGiud.Size = new System.Drawing.Size(519, 20);
			this.tbIUffGiud.TabIndex = 29;
			this.tbIUffGiud.Visible = false;
			// 
			// lblIUffGiud
			// 
			this.lblIUffGiud.AutoSize = true;
			this.lblIUffGiud.Location = new System.Drawing.Point(85, 47);
			this.lblIUffGiud.Name = Strings.Decode(2020529492);
			this.lblIUffGiud.Size = new System.Drawing.Size(40, 13);
			this.lblIUffGiud.TabIndex = 28;
			this.lblIUffGiud.Text = Strings.Decode(2020529474);
			this.lblIUffGiud.Visible = false;
			// 
			// dtfinePresidenzaI
			// 
			this.dtfinePresidenzaI.CustomFormat = Strings.Decode(2020524279);
			this.dtfinePresidenzaI.Enabled = false;
			this.dtfinePresidenzaI.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtfinePresidenzaI.Location = new System.Drawing.Point(329, 114);
			this.dtfinePresidenzaI.Name = Strings.Decode(2020529457);
			this.dtfinePresidenzaI.ShowUpDown = true;
			this.dtfinePresidenzaI.Size = new System.Drawing.Size(122, 20);
			this.dtfinePresidenzaI.TabIndex = 27;
			this.dtfinePresidenzaI.Visible = false;
			// 
			// lblFinePresidenzaI
			// 
			this.lblFinePresidenzaI.AutoSize = true;
			this.lblFinePresidenzaI.Enabled = false;
			this.lblFinePresidenzaI.Location = new System.Drawing.Point(275, 118);
			this.lblFinePresidenzaI.Name = Strings.Decode(2020529455);
			this.lblFinePresidenzaI.Size = new System.Drawing.Size(48, 13);
			this.lblFinePresidenzaI.TabIndex = 26;
			this.lblFinePresidenzaI.Text = Strings.Decode(2020529222);
			this.lblFinePresidenzaI.Visible = false;
			// 
			// tbISezione
			// 
			this.tbISezione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbISezione.Enabled = false;
			this.tbISezione.Location = new System.Drawing.Point(132, 276);
			this.tbISezione.Name = Strings.Decode(2020529437);
			this.tbISezione.ReadOnly = true;
			this.tbISezione.Size = new System.Drawing.Size(519, 20);
			this.tbISezione.TabIndex = 25;
			// 
			// lblISezione
			// 
			this.lblISezione.AutoSize = true;
			this.lblISezione.Enabled = false;
			this.lblISezione.Location = new System.Drawing.Point(77, 279);
			this.lblISezione.Name = Strings.Decode(2020529648);
			this.lblISezione.Size = new System.Drawing.Size(48, 13);
			this.lblISezione.TabIndex = 24;
			this.lblISezione.Text = Strings.Decode(2020527745);
			// 
			// tbIEnte
			// 
			this.tbIEnte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbIEnte.Enabled = false;
			this.tbIEnte.Location = new System.Drawing.Point(132, 250);
			this.tbIEnte.Name = Strings.Decode(2020529662);
			this.tbIEnte.Size = new System.Drawing.Size(519, 20);
			this.tbIEnte.TabIndex = 25;
			// 
			// lblIEnte
			// 
			this.lblIEnte.AutoSize = true;
			this.lblIEnte.Enabled = false;
			this.lblIEnte.Location = new System.Drawing.Point(65, 253);
			this.lblIEnte.Name = Strings.Decode(2020529647);
			this.lblIEnte.Size = new System.Drawing.Size(61, 13);
			this.lblIEnte.TabIndex = 24;
			this.lblIEnte.Text = Strings.Decode(2020529629);
			// 
			// tbISezDistaccata
			// 
			this.tbISezDistaccata.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbISezDistaccata.Enabled = false;
			this.tbISezDistaccata.Location = new System.Drawing.Point(132, 224);
			this.tbISezDistaccata.Name = Strings.Decode(2020529614);
			this.tbISezDistaccata.Size = new System.Drawing.Size(519, 20);
			this.tbISezDistaccata.TabIndex = 23;
			// 
			// lblISezDistaccata
			// 
			this.lblISezDistaccata.AutoSize = true;
			this.lblISezDistaccata.Enabled = false;
			this.lblISezDistaccata.Location = new System.Drawing.Point(7, 227);
			this.lblISezDistaccata.Name = Strings.Decode(2020529599);
			this.lblISezDistaccata.Size = new System.Drawing.Size(119, 13);
			this.lblISezDistaccata.TabIndex = 22;
			this.lblISezDistaccata.Text = Strings.Decode(2020529581);
			// 
			// dtInizioPresidenzaI
			// 
			this.dtInizioPresidenzaI.CustomFormat = Strings.Decode(2020524279);
			this.dtInizioPresidenzaI.Enabled = false;
			this.dtInizioPresidenzaI.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtInizioPresidenzaI.Location = new System.Drawing.Point(132, 114);
			this.dtInizioPresidenzaI.Name = Strings.Decode(2020529544);
			this.dtInizioPresidenzaI.ShowUpDown = true;
			this.dtInizioPresidenzaI.Size = new System.Drawing.Size(127, 20);
			this.dtInizioPresidenzaI.TabIndex = 21;
			this.dtInizioPresidenzaI.Visible = false;
			// 
			// lblInizioPresidenzaI
			// 
			this.lblInizioPresidenzaI.AutoSize = true;
			this.lblInizioPresidenzaI.Enabled = false;
			this.lblInizioPresidenzaI.Location = new System.Drawing.Point(74, 118);
			this.lblInizioPresidenzaI.Name = Strings.Decode(2020529764);
			this.lblInizioPresidenzaI.Size = new System.Drawing.Size(52, 13);
			this.lblInizioPresidenzaI.TabIndex = 20;
			this.lblInizioPresidenzaI.Text = Strings.Decode(2020529746);
			this.lblInizioPresidenzaI.Visible = false;
			// 
			// TbIPG
			// 
			this.TbIPG.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.TbIPG.Location = new System.Drawing.Point(132, 176);
			this.TbIPG.Name = Strings.Decode(2020529732);
			this.TbIPG.Size = new System.Drawing.Size(519, 20);
			this.TbIPG.TabIndex = 19;
			// 
			// txbPresidenzaI
			// 
			this.txbPresidenzaI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txbPresidenzaI.Location = new System.Drawing.Point(132, 150);
			this.txbPresidenzaI.Name = Strings.Decode(2020529705);
			this.txbPresidenzaI.Size = new System.Drawing.Size(519, 20);
			this.txbPresidenzaI.TabIndex = 18;
			// 
			// lblIPG
			// 
			this.lblIPG.AutoSize = true;
			this.lblIPG.Location = new System.Drawing.Point(42, 179);
			this.lblIPG.Name = Strings.Decode(2020529667);
			this.lblIPG.Size = new System.Drawing.Size(84, 13);
			this.lblIPG.TabIndex = 16;
			this.lblIPG.Text = Strings.Decode(2020529905);
			// 
			// lblPresidenzaI
			// 
			this.lblPresidenzaI.AutoSize = true;
			this.lblPresidenzaI.Location = new System.Drawing.Point(66, 157);
			this.lblPresidenzaI.Name = Strings.Decode(2020529894);
			this.lblPresidenzaI.Size = new System.Drawing.Size(60, 13);
			this.lblPresidenzaI.TabIndex = 17;
			this.lblPresidenzaI.Text = Strings.Decode(2020529876);
			// 
			// tbINRG
			// 
			this.tbINRG.Location = new System.Drawing.Point(132, 73);
			this.tbINRG.Name = Strings.Decode(2020529862);
			this.tbINRG.Size = new System.Drawing.Size(78, 20);
			this.tbINRG.TabIndex = 13;
			// 
			// tbIRGNR
			// 
			this.tbIRGNR.Location = new System.Drawing.Point(311, 73);
			this.tbIRGNR.Name = Strings.Decode(2020529851);
			this.tbIRGNR.Size = new System.Drawing.Size(78, 20);
			this.tbIRGNR.TabIndex = 15;
			// 
			// lblRGNRI
			// 
			this.lblRGNRI.Location = new System.Drawing.Point(228, 74);
			this.lblRGNRI.Name = Strings.Decode(2020538510);
			this.lblRGNRI.Size = new System.Drawing.Size(77, 19);
			this.lblRGNRI.TabIndex = 14;
			this.lblRGNRI.Text = Strings.Decode(2020529839);
			this.lblRGNRI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbIAula
			// 
			this.tbIAula.Location = new System.Drawing.Point(132, 18);
			this.tbIAula.Name = Strings.Decode(2020529822);
			this.tbIAula.Size = new System.Drawing.Size(431, 20);
			this.tbIAula.TabIndex = 12;
			// 
			// lblNRGI
			// 
			this.lblNRGI.Location = new System.Drawing.Point(32, 75);
			this.lblNRGI.Name = Strings.Decode(2020530034);
			this.lblNRGI.Size = new System.Drawing.Size(94, 17);
			this.lblNRGI.TabIndex = 10;
			this.lblNRGI.Text = Strings.Decode(2020530016);
			this.lblNRGI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblIAula
			// 
			this.lblIAula.AutoSize = true;
			this.lblIAula.Location = new System.Drawing.Point(95, 21);
			this.lblIAula.Name = Strings.Decode(2020530004);
			this.lblIAula.Size = new System.Drawing.Size(31, 13);
			this.lblIAula.TabIndex = 11;
			this.lblIAula.Text = Strings.Decode(2020527894);
			// 
			// tpgNote
			// 
			this.tpgNote.Controls.Add(this.tbTextPannelloNote);
			this.tpgNote.Location = new System.Drawing.Point(4, 22);
			this.tpgNote.Name = Strings.Decode(2020529986);
			this.tpgNote.Padding = new System.Windows.Forms.Padding(3);
			this.tpgNote.Size = new System.Drawing.Size(704, 336);
			this.tpgNote.TabIndex = 4;
			this.tpgNote.Text = Strings.Decode(2020529968);
			this.tpgNote.UseVisualStyleBackColor = true;
			// 
			// tbTextPannelloNote
			// 
			this.tbTextPannelloNote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTextPannelloNote.Location = new System.Drawing.Point(3, 3);
			this.tbTextPannelloNote.Multiline = true;
			this.tbTextPannelloNote.Name = Strings.Decode(2020529981);
			this.tbTextPannelloNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbTextPannelloNote.Size = new System.Drawing.Size(698, 330);
			this.tbTextPannelloNote.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(544, 367);
			this.btnOK.Name = Strings.Decode(2020529967);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = Strings.Decode(2020529948);
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.OnClickOK);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(625, 367);
			this.btnCancel.Name = Strings.Decode(2020529927);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = Strings.Decode(2020538883);
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.OnClickCancel);
			// 
			// FormXInfoNet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(712, 397);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tpgMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = Strings.Decode(2020530171);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = Strings.Decode(2020530156);
			this.Load += new System.EventHandler(this.CaricaFormParametri);
			this.tpgMain.ResumeLayout(false);
			this.tpgServ.ResumeLayout(false);
			this.grbPannelloServ.ResumeLayout(false);
			this.grbPannelloServ.PerformLayout();
			this.tpgDati.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.grbPannelloDati.ResumeLayout(false);
			this.grbPannelloDati.PerformLayout();
			this.tpgDatiDopo.ResumeLayout(false);
			this.grpEsitoUd.ResumeLayout(false);
			this.grpEsitoUd.PerformLayout();
			this.tpgCompo.ResumeLayout(false);
			this.tpgCompo.PerformLayout();
			this.tabControlUdienza.ResumeLayout(false);
			this.tabPageGiudALatere.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvGiudiceALatere)).EndInit();
			this.tabPageGiudRelatori.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvGiudiceRelatori)).EndInit();
			this.tabPageGiudPopolari.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvGiudicePopolari)).EndInit();
			this.tabPageConsiglieri.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvConsiglieri)).EndInit();
			this.tabPageCompPrivate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvCompPriv)).EndInit();
			this.tabPageGiudOnorari.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvGiudiceOnorario)).EndInit();
			this.tabPageGiudMilitari.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvGiudiceMilitari)).EndInit();
			this.tpgUdienza.ResumeLayout(false);
			this.tpgUdienza.PerformLayout();
			this.tpgDatiInter.ResumeLayout(false);
			this.tpgDatiInter.PerformLayout();
			this.tpgNote.ResumeLayout(false);
			this.tpgNote.PerformLayout();
			this.ResumeLayout(false);
		}
    }

}
