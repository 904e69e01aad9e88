/*
 * Lets the user pick a PDF, set options for a visible signature, and write a signed copy next to
 * the original through ClassFinalizzatoreBase.FirmaDocumentoManager. Most choices are written to
 * the Properties.Settings1 instance, followed by Save and Reload, as soon as a control changes.
 * The signature text, image path and reason are stored only when signing is requested. The
 * constructor reads the same settings back after InitializeComponent has wired the handlers, so
 * restoring a value can raise its handler and save it again. The signlocation field is written by
 * the six position handlers and read when the signature is applied.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PDFSignDll;

namespace FinalTALRITOR
{
	/// <summary>
	/// Settings are read and written through GetInstance() on each access rather than through a
	/// field of the form.
	/// </summary>
	public class FormFirmaPDF : Form
	{
		/// <summary>
		/// This is the location used when no position handler has run in this session.
		/// </summary>
		private BasicSignatureLocation signlocation = BasicSignatureLocation.DocumentBottomRight;
		/// <summary>
		/// InitializeComponent must run first: it creates the controls and attaches the
		/// CheckedChanged handlers that the restore steps below rely on.
		/// </summary>
		public FormFirmaPDF()
		{
			this.InitializeComponent();
			// ultimaposizione holds the int value of a BasicSignatureLocation, as written by the
			// position handlers. Setting Checked here raises CheckedChanged, so the value is saved
			// again during construction.
			switch (Properties.Settings1.GetInstance().ultimaposizione)
			{
			// If the stored value matches none of the six cases, the designer default stays
			// checked (bottom right), no handler runs, and signlocation keeps its field default,
			// which is also bottom right.
			case (int)BasicSignatureLocation.DocumentTopRight:
				this.rdboDocumentTopRight.Checked = true;
				break;
			case (int)BasicSignatureLocation.DocumentTopCenter:
				this.rdboDocumentTopCenter.Checked = true;
				break;
			case (int)BasicSignatureLocation.DocumentTopLeft:
				this.rdboDocumentTopLeft.Checked = true;
				break;
			case (int)BasicSignatureLocation.DocumentBottomRight:
				this.rdboDocumentBottomRight.Checked = true;
				break;
			case (int)BasicSignatureLocation.DocumentBottomCenter:
				this.rdboDocumentBottomCenter.Checked = true;
				break;
			case (int)BasicSignatureLocation.DocumentBottomLeft:
				this.rdboDocumentBottomLeft.Checked = true;
				break;
			}
			// Stored page values: 1 is first page, 2 is last page, 3 is all pages. Any other
			// value, including 0, selects all pages.
			if (Properties.Settings1.GetInstance().ultimapagina == 1)
			{
				// First page is already checked in the designer, so this assignment changes
				// nothing, raises no event and saves nothing.
				this.rdboFirstPage.Checked = true;
			}
			else if (Properties.Settings1.GetInstance().ultimapagina == 2)
			{
				this.rdboLastPage.Checked = true;
			}
			else
			{
				this.rdboAllPages.Checked = true;
			}
			// Only true is applied. gbxOpzioni starts disabled in the designer, and its Enabled
			// state changes only through this checkbox's handler.
			if (Properties.Settings1.GetInstance().IsFirmaVisibile)
			{
				this.chkIsSignatureVisible.Checked = true;
			}
			// Text and image path are written back only in btnConferma_Click, not when the user
			// edits them.
			this.txtFirmaText.Text = Properties.Settings1.GetInstance().ultimotesto;
			this.txtImagePath.Text = Properties.Settings1.GetInstance().ultimafigura;
			// The existence check means a moved or deleted image leaves the preview empty instead
			// of making the Bitmap constructor throw. A Bitmap loaded from a path keeps that file
			// open until it is disposed.
			if (!string.IsNullOrWhiteSpace(this.txtImagePath.Text) && File.Exists(this.txtImagePath.Text))
			{
				this.pbxImage.Image = new Bitmap(this.txtImagePath.Text);
			}
			// motivifirma stays null until the first reason is confirmed.
			if (Properties.Settings1.GetInstance().motivifirma != null)
			{
				// These are added after the three designer defaults. Items.Add does not remove
				// duplicates.
				foreach (var item in Properties.Settings1.GetInstance().motivifirma)
				{
					this.cmbMotivoFirma.Items.Add(item);
				}
			}
			// Text is set after the items are loaded, so a stored reason that is not in the list
			// still appears.
			this.cmbMotivoFirma.Text = Properties.Settings1.GetInstance().motivofirmastring;
			this.chkUsaComeSfondo.Checked = Properties.Settings1.GetInstance().usacomesfondo;
			// When the stored value is true, the handler runs and also makes txtFirmaText
			// read-only.
			this.chkSoloimmagine.Checked = Properties.Settings1.GetInstance().soloimmagine;
		}
		/// <summary>
		/// Click handler of the button labelled "Applica firma" (cmdConferma). All typed choices are
		/// saved first, so they are remembered even if the file check below rejects the input.
		/// </summary>
		private void btnConferma_Click(object sender, EventArgs e)
		{
			// The finally block resets the cursor that is set to WaitCursor before signing.
			try
			{
				Properties.Settings1.GetInstance().ultimotesto = this.txtFirmaText.Text;
				Properties.Settings1.GetInstance().ultimafigura = this.txtImagePath.Text;
				// A blank or whitespace-only reason is kept out of the history, but it is still
				// stored as the current reason below.
				if (!string.IsNullOrWhiteSpace(this.cmbMotivoFirma.Text))
				{
					if (Properties.Settings1.GetInstance().motivifirma == null)
					{
						Properties.Settings1.GetInstance().motivifirma = new StringCollection();
					}
					if (!Properties.Settings1.GetInstance().motivifirma.Contains(this.cmbMotivoFirma.Text))
					{
						Properties.Settings1.GetInstance().motivifirma.Add(this.cmbMotivoFirma.Text);
						// Keeps at most 30 reasons and drops the oldest (index 0) first. A reason
						// already in the list is not added again and keeps its place. The Contains
						// check is case-sensitive.
						while (Properties.Settings1.GetInstance().motivifirma.Count > 30)
						{
							Properties.Settings1.GetInstance().motivifirma.RemoveAt(0);
						}
					}
				}
				Properties.Settings1.GetInstance().motivofirmastring = this.cmbMotivoFirma.Text;
				// Save followed by Reload is the same pair that every handler in this form uses
				// after it changes a setting.
				Properties.Settings1.GetInstance().Save();
				Properties.Settings1.GetInstance().Reload();
				string fileOrigine = this.txtFilePDF.Text;
				// File.Exists returns false for an empty path, so with no file chosen the user
				// sees "Il file non esiste.".
				if (File.Exists(fileOrigine))
				{
					// ToLower makes the check case-insensitive, so ".PDF" is accepted.
					if (Path.GetExtension(fileOrigine).ToLower() != ".pdf")
					{
						MessageBox.Show(this, "Il file non è nel formato pdf.", "Operazione annullata", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						// The signed copy goes in the same folder. For example, C:\a\doc.pdf
						// becomes C:\a\doc (Firmato digitalmente).pdf.
						string fileFirmato = Path.Combine(Path.GetDirectoryName(fileOrigine), Path.GetFileNameWithoutExtension(fileOrigine) + " (Firmato digitalmente).pdf");
						// The default button is No, so pressing Enter keeps the existing signed
						// file.
						if (File.Exists(fileFirmato) && MessageBox.Show(this, "Il file firmato esiste già." + Environment.NewLine + "Vuoi sostituirlo?", "Operazione annullata", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
						{
							return;
						}
						// If certificato is null, no message is shown here and the method ends
						// through the finally block.
						ClassFinalizzatoreBase finalizzatore = new ClassFinalizzatoreBase(true);
						if (finalizzatore.certificato != null)
						{
							try
							{
								this.Cursor = Cursors.WaitCursor;
								// The page choice is passed as two flags. Last page is meant when
								// both are false: first page is (true, false), all pages is
								// (false, true), last page is (false, false).
								finalizzatore.FirmaDocumentoManager(fileOrigine, fileFirmato, this.chkIsSignatureVisible.Checked, this.rdboFirstPage.Checked, this.rdboAllPages.Checked, this.signlocation, this.txtFirmaText.Text, this.txtImagePath.Text, this.cmbMotivoFirma.Text, this.chkUsaComeSfondo.Checked, this.chkSoloimmagine.Checked);
								// Both this return and the one in the catch block go through the
								// finally block.
								MessageBox.Show(this, "Il documento è stato firmato correttamente.", "File firmato ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								return;
							}
							catch (Exception ex)
							{
								// Only exceptions thrown inside this inner block are shown to the
								// user. An exception from the settings calls above passes out of
								// the method after the cursor is reset.
								MessageBox.Show(this, "Si è verificato un errore durante l'apposizione della firma:\r\n" + ex.Message, "Operazione annullata", MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return;
							}
						}
					}
				}
				else
				{
					MessageBox.Show(this, "Il file non esiste.", "Operazione annullata", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			finally
			{
				// Runs on every exit path, including the early returns above.
				this.Cursor = Cursors.Default;
			}
		}
		private void cmdChiudi_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// The filter limits the dialog to .pdf files, and btnConferma_Click checks the extension
		/// again, because it reads the path from txtFilePDF.
		/// </summary>
		private void cmdApriFILE_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.CheckFileExists = true;
			openFileDialog.Multiselect = false;
			openFileDialog.Filter = "File pdf|*.pdf";
			openFileDialog.Title = "Selezionare il file pdf";
			// RestoreDirectory puts the process working directory back after the dialog closes.
			// InitialDirectory comes from the folder saved below.
			openFileDialog.RestoreDirectory = true;
			openFileDialog.InitialDirectory = Properties.Settings1.GetInstance().ultimacartella;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.txtFilePDF.Text = openFileDialog.FileName;
				// Remembers the folder so the next file dialog opens there.
				Properties.Settings1.GetInstance().ultimacartella = Path.GetDirectoryName(openFileDialog.FileName);
				Properties.Settings1.GetInstance().Save();
				Properties.Settings1.GetInstance().Reload();
			}
		}
		/// <summary>
		/// This also runs from the constructor when the stored value is true. Because gbxPosizione
		/// sits inside gbxOpzioni, it is unusable whenever gbxOpzioni is disabled.
		/// </summary>
		private void chkIsSignatureVisible_CheckedChanged(object sender, EventArgs e)
		{
			this.gbxOpzioni.Enabled = this.chkIsSignatureVisible.Checked;
			this.gbxPosizione.Enabled = this.chkIsSignatureVisible.Checked;
			// Enables or disables the signature options and the position box together, and saves
			// the choice at once.
			Properties.Settings1.GetInstance().IsFirmaVisibile = this.chkIsSignatureVisible.Checked;
			Properties.Settings1.GetInstance().Save();
			Properties.Settings1.GetInstance().Reload();
		}
		/// <summary>
		/// The position handlers do not test Checked. They run both when a button is checked and
		/// when it is unchecked, and each run saves the setting.
		/// </summary>
		private void rdboDocumentTopLeft_CheckedChanged(object sender, EventArgs e)
		{
			this.signlocation = BasicSignatureLocation.DocumentTopLeft;
			Properties.Settings1.GetInstance().ultimaposizione = (int)this.signlocation;
			Properties.Settings1.GetInstance().Save();
			Properties.Settings1.GetInstance().Reload();
		}
		private void rdboDocumentTopCenter_CheckedChanged(object sender, EventArgs e)
		{
			this.signlocation = BasicSignatureLocation.DocumentTopCenter;
			Properties.Settings1.GetInstance().ultimaposizione = (int)this.signlocation;
			Properties.Settings1.GetInstance().Save();
			Properties.Settings1.GetInstance().Reload();
		}
		private void rdboDocumentTopRight_CheckedChanged(object sender, EventArgs e)
		{
			this.signlocation = BasicSignatureLocation.DocumentTopRight;
			Properties.Settings1.GetInstance().ultimaposizione = (int)this.signlocation;
			Properties.Settings1.GetInstance().Save();
			Properties.Settings1.GetInstance().Reload();
		}
		private void rdboDocumentBottomLeft_CheckedChanged(object sender, EventArgs e)
		{
			this.signlocation = BasicSignatureLocation.DocumentBottomLeft;
			Properties.Settings1.GetInstance().ultimaposizione = (int)this.signlocation;
			Properties.Settings1.GetInstance().Save();
			Properties.Settings1.GetInstance().Reload();
		}
		private void rdboDocumentBottomCenter_CheckedChanged(object sender, EventArgs e)
		{
			this.signlocation = BasicSignatureLocation.DocumentBottomCenter;
			Properties.Settings1.GetInstance().ultimaposizione = (int)this.signlocation;
			Properties.Settings1.GetInstance().Save();
			Properties.Settings1.GetInstance().Reload();
		}
		private void rdboDocumentBottomRight_CheckedChanged(object sender, EventArgs e)
		{
			this.signlocation = BasicSignatureLocation.DocumentBottomRight;
			Properties.Settings1.GetInstance().ultimaposizione = (int)this.signlocation;
			Properties.Settings1.GetInstance().Save();
			Properties.Settings1.GetInstance().Reload();
		}
		/// <summary>
		/// Picks the signature image, shows it in pbxImage and remembers its folder in
		/// ultimacartellafigura, a setting kept apart from the PDF folder.
		/// </summary>
		private void cmdScegliImmagine_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.CheckFileExists = true;
			openFileDialog.Multiselect = false;
			openFileDialog.Filter = "Immagini di firma|*.jpg;*.jpeg;*.png";
			openFileDialog.Title = "Selezionare l\'immagine da utilizzare";
			openFileDialog.RestoreDirectory = true;
			openFileDialog.InitialDirectory = Properties.Settings1.GetInstance().ultimacartellafigura;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.txtImagePath.Text = openFileDialog.FileName;
				// The old image is held in a local until the new one is assigned, so the
				// PictureBox never shows a disposed Bitmap.
				Image image = this.pbxImage.Image;
				this.pbxImage.Image = new Bitmap(openFileDialog.FileName);
				if (image != null) image.Dispose();
				Properties.Settings1.GetInstance().ultimacartellafigura = Path.GetDirectoryName(openFileDialog.FileName);
				Properties.Settings1.GetInstance().Save();
				Properties.Settings1.GetInstance().Reload();
			}
		}
		private void rdboFirstPage_CheckedChanged(object sender, EventArgs e)
		{
			// The test skips the unchecked event that a sibling radio button raises, so only the
			// newly selected choice is saved.
			if (this.rdboFirstPage.Checked)
			{
				Properties.Settings1.GetInstance().ultimapagina = 1;
				Properties.Settings1.GetInstance().Save();
				Properties.Settings1.GetInstance().Reload();
			}
		}
		private void rdboLastPage_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdboLastPage.Checked)
			{
				Properties.Settings1.GetInstance().ultimapagina = 2;
				Properties.Settings1.GetInstance().Save();
				Properties.Settings1.GetInstance().Reload();
			}
		}
		private void rdboAllPages_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdboAllPages.Checked)
			{
				Properties.Settings1.GetInstance().ultimapagina = 3;
				Properties.Settings1.GetInstance().Save();
				Properties.Settings1.GetInstance().Reload();
			}
		}
		private void cmbMotivoFirma_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// The value is saved at once and read from the checkbox again when FirmaDocumentoManager
		/// is called.
		/// </summary>
		private void chkUsaComeSfondo_CheckedChanged(object sender, EventArgs e)
		{
			Properties.Settings1.GetInstance().usacomesfondo = this.chkUsaComeSfondo.Checked;
			Properties.Settings1.GetInstance().Save();
			Properties.Settings1.GetInstance().Reload();
		}
		/// <summary>
		/// Making the text read-only does not clear it. txtFirmaText.Text is still passed to
		/// FirmaDocumentoManager.
		/// </summary>
		private void chkSoloimmagine_CheckedChanged(object sender, EventArgs e)
		{
			this.txtFirmaText.ReadOnly = this.chkSoloimmagine.Checked;
			Properties.Settings1.GetInstance().soloimmagine = this.chkSoloimmagine.Checked;
			Properties.Settings1.GetInstance().Save();
			Properties.Settings1.GetInstance().Reload();
		}
		/// <summary>
		/// Nothing in this class assigns components, so the null check is what stops a
		/// NullReferenceException. base.Dispose disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the controls and attaches the handlers. rdboDocumentBottomRight and rdboFirstPage
		/// are set to Checked before their CheckedChanged handlers are attached, so these defaults
		/// save nothing. gbxOpzioni starts disabled.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinalTALRITOR.FormFirmaPDF));
			this.lblFile = new System.Windows.Forms.Label();
			this.txtFilePDF = new System.Windows.Forms.TextBox();
			this.cmdApriFILE = new System.Windows.Forms.Button();
			this.chkIsSignatureVisible = new System.Windows.Forms.CheckBox();
			this.gbxOpzioni = new System.Windows.Forms.GroupBox();
			this.gbxPosizione = new System.Windows.Forms.GroupBox();
			this.rdboDocumentBottomCenter = new System.Windows.Forms.RadioButton();
			this.rdboDocumentTopCenter = new System.Windows.Forms.RadioButton();
			this.rdboDocumentBottomRight = new System.Windows.Forms.RadioButton();
			this.rdboDocumentBottomLeft = new System.Windows.Forms.RadioButton();
			this.rdboDocumentTopRight = new System.Windows.Forms.RadioButton();
			this.rdboDocumentTopLeft = new System.Windows.Forms.RadioButton();
			this.pbxDocument = new System.Windows.Forms.PictureBox();
			this.rdboAllPages = new System.Windows.Forms.RadioButton();
			this.rdboLastPage = new System.Windows.Forms.RadioButton();
			this.rdboFirstPage = new System.Windows.Forms.RadioButton();
			this.chkSoloimmagine = new System.Windows.Forms.CheckBox();
			this.chkUsaComeSfondo = new System.Windows.Forms.CheckBox();
			this.cmdScegliImmagine = new System.Windows.Forms.Button();
			this.pbxImage = new System.Windows.Forms.PictureBox();
			this.txtImagePath = new System.Windows.Forms.TextBox();
			this.txtFirmaText = new System.Windows.Forms.TextBox();
			this.lblImagePath = new System.Windows.Forms.Label();
			this.lblFirmaText = new System.Windows.Forms.Label();
			this.cmdChiudi = new System.Windows.Forms.Button();
			this.cmdConferma = new System.Windows.Forms.Button();
			this.pbxLogo = new System.Windows.Forms.PictureBox();
			this.lblMotivofirma = new System.Windows.Forms.Label();
			this.cmbMotivoFirma = new System.Windows.Forms.ComboBox();
			this.gbxOpzioni.SuspendLayout();
			this.gbxPosizione.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pbxDocument).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pbxImage).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pbxLogo).BeginInit();
			base.SuspendLayout();
			this.lblFile.AutoSize = true;
			this.lblFile.Location = new System.Drawing.Point(136, 12);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(189, 13);
			this.lblFile.TabIndex = 0;
			this.lblFile.Text = "File da firmare:";
			this.txtFilePDF.Location = new System.Drawing.Point(139, 28);
			this.txtFilePDF.Name = "txtFilePDF";
			this.txtFilePDF.ReadOnly = true;
			this.txtFilePDF.Size = new System.Drawing.Size(430, 20);
			this.txtFilePDF.TabIndex = 1;
			this.cmdApriFILE.Location = new System.Drawing.Point(575, 26);
			this.cmdApriFILE.Name = "cmdApriFILE";
			this.cmdApriFILE.Size = new System.Drawing.Size(75, 23);
			this.cmdApriFILE.TabIndex = 2;
			this.cmdApriFILE.Text = "Sfoglia";
			this.cmdApriFILE.UseVisualStyleBackColor = true;
			this.cmdApriFILE.Click += new System.EventHandler(this.cmdApriFILE_Click);
			this.chkIsSignatureVisible.AutoSize = true;
			this.chkIsSignatureVisible.Location = new System.Drawing.Point(139, 78);
			this.chkIsSignatureVisible.Name = "chkIsSignatureVisible";
			this.chkIsSignatureVisible.Size = new System.Drawing.Size(85, 17);
			this.chkIsSignatureVisible.TabIndex = 3;
			this.chkIsSignatureVisible.Text = "Firma grafica";
			this.chkIsSignatureVisible.UseVisualStyleBackColor = true;
			this.chkIsSignatureVisible.CheckedChanged += new System.EventHandler(this.chkIsSignatureVisible_CheckedChanged);
			this.gbxOpzioni.Controls.Add(this.gbxPosizione);
			this.gbxOpzioni.Controls.Add(this.rdboAllPages);
			this.gbxOpzioni.Controls.Add(this.rdboLastPage);
			this.gbxOpzioni.Controls.Add(this.rdboFirstPage);
			this.gbxOpzioni.Controls.Add(this.chkSoloimmagine);
			this.gbxOpzioni.Controls.Add(this.chkUsaComeSfondo);
			this.gbxOpzioni.Controls.Add(this.cmdScegliImmagine);
			this.gbxOpzioni.Controls.Add(this.pbxImage);
			this.gbxOpzioni.Controls.Add(this.txtImagePath);
			this.gbxOpzioni.Controls.Add(this.txtFirmaText);
			this.gbxOpzioni.Controls.Add(this.lblImagePath);
			this.gbxOpzioni.Controls.Add(this.lblFirmaText);
			this.gbxOpzioni.Enabled = false;
			this.gbxOpzioni.Location = new System.Drawing.Point(12, 111);
			this.gbxOpzioni.Name = "gbxOpzioni";
			this.gbxOpzioni.Size = new System.Drawing.Size(638, 229);
			this.gbxOpzioni.TabIndex = 6;
			this.gbxOpzioni.TabStop = false;
			this.gbxOpzioni.Text = "Opzioni di firma";
			this.gbxPosizione.Controls.Add(this.rdboDocumentBottomCenter);
			this.gbxPosizione.Controls.Add(this.rdboDocumentTopCenter);
			this.gbxPosizione.Controls.Add(this.rdboDocumentBottomRight);
			this.gbxPosizione.Controls.Add(this.rdboDocumentBottomLeft);
			this.gbxPosizione.Controls.Add(this.rdboDocumentTopRight);
			this.gbxPosizione.Controls.Add(this.rdboDocumentTopLeft);
			this.gbxPosizione.Controls.Add(this.pbxDocument);
			this.gbxPosizione.Location = new System.Drawing.Point(184, 19);
			this.gbxPosizione.Name = "gbxPosizione";
			this.gbxPosizione.Size = new System.Drawing.Size(186, 191);
			this.gbxPosizione.TabIndex = 3;
			this.gbxPosizione.TabStop = false;
			this.gbxPosizione.Text = "Posizione firma";
			this.rdboDocumentBottomCenter.AutoSize = true;
			this.rdboDocumentBottomCenter.Location = new System.Drawing.Point(94, 146);
			this.rdboDocumentBottomCenter.Name = "rdboDocumentBottomCenter";
			this.rdboDocumentBottomCenter.Size = new System.Drawing.Size(14, 13);
			this.rdboDocumentBottomCenter.TabIndex = 4;
			this.rdboDocumentBottomCenter.UseVisualStyleBackColor = true;
			this.rdboDocumentBottomCenter.CheckedChanged += new System.EventHandler(this.rdboDocumentBottomCenter_CheckedChanged);
			this.rdboDocumentTopCenter.AutoSize = true;
			this.rdboDocumentTopCenter.Location = new System.Drawing.Point(94, 38);
			this.rdboDocumentTopCenter.Name = "rdboDocumentTopCenter";
			this.rdboDocumentTopCenter.Size = new System.Drawing.Size(14, 13);
			this.rdboDocumentTopCenter.TabIndex = 1;
			this.rdboDocumentTopCenter.UseVisualStyleBackColor = true;
			this.rdboDocumentTopCenter.CheckedChanged += new System.EventHandler(this.rdboDocumentTopCenter_CheckedChanged);
			this.rdboDocumentBottomRight.AutoSize = true;
			this.rdboDocumentBottomRight.Checked = true;
			this.rdboDocumentBottomRight.Location = new System.Drawing.Point(137, 146);
			this.rdboDocumentBottomRight.Name = "rdboDocumentBottomRight";
			this.rdboDocumentBottomRight.Size = new System.Drawing.Size(14, 13);
			this.rdboDocumentBottomRight.TabIndex = 5;
			this.rdboDocumentBottomRight.TabStop = true;
			this.rdboDocumentBottomRight.UseVisualStyleBackColor = true;
			this.rdboDocumentBottomRight.CheckedChanged += new System.EventHandler(this.rdboDocumentBottomRight_CheckedChanged);
			this.rdboDocumentBottomLeft.AutoSize = true;
			this.rdboDocumentBottomLeft.Location = new System.Drawing.Point(49, 146);
			this.rdboDocumentBottomLeft.Name = "rdboDocumentBottomLeft";
			this.rdboDocumentBottomLeft.Size = new System.Drawing.Size(14, 13);
			this.rdboDocumentBottomLeft.TabIndex = 3;
			this.rdboDocumentBottomLeft.UseVisualStyleBackColor = true;
			this.rdboDocumentBottomLeft.CheckedChanged += new System.EventHandler(this.rdboDocumentBottomLeft_CheckedChanged);
			this.rdboDocumentTopRight.AutoSize = true;
			this.rdboDocumentTopRight.Location = new System.Drawing.Point(137, 38);
			this.rdboDocumentTopRight.Name = "rdboDocumentTopRight";
			this.rdboDocumentTopRight.Size = new System.Drawing.Size(14, 13);
			this.rdboDocumentTopRight.TabIndex = 2;
			this.rdboDocumentTopRight.UseVisualStyleBackColor = true;
			this.rdboDocumentTopRight.CheckedChanged += new System.EventHandler(this.rdboDocumentTopRight_CheckedChanged);
			this.rdboDocumentTopLeft.AutoSize = true;
			this.rdboDocumentTopLeft.Location = new System.Drawing.Point(49, 38);
			this.rdboDocumentTopLeft.Name = "rdboDocumentTopLeft";
			this.rdboDocumentTopLeft.Size = new System.Drawing.Size(14, 13);
			this.rdboDocumentTopLeft.TabIndex = 0;
			this.rdboDocumentTopLeft.UseVisualStyleBackColor = true;
			this.rdboDocumentTopLeft.CheckedChanged += new System.EventHandler(this.rdboDocumentTopLeft_CheckedChanged);
			this.pbxDocument.BackColor = System.Drawing.Color.White;
			this.pbxDocument.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbxDocument.Location = new System.Drawing.Point(39, 33);
			this.pbxDocument.Name = "pbxDocument";
			this.pbxDocument.Size = new System.Drawing.Size(120, 134);
			this.pbxDocument.TabIndex = 2;
			this.pbxDocument.TabStop = false;
			this.rdboAllPages.AutoSize = true;
			this.rdboAllPages.Location = new System.Drawing.Point(24, 132);
			this.rdboAllPages.Name = "rdboAllPages";
			this.rdboAllPages.Size = new System.Drawing.Size(96, 17);
			this.rdboAllPages.TabIndex = 2;
			this.rdboAllPages.Text = "Ogni pagina";
			this.rdboAllPages.UseVisualStyleBackColor = true;
			this.rdboAllPages.CheckedChanged += new System.EventHandler(this.rdboAllPages_CheckedChanged);
			this.rdboLastPage.AutoSize = true;
			this.rdboLastPage.Location = new System.Drawing.Point(24, 88);
			this.rdboLastPage.Name = "rdboLastPage";
			this.rdboLastPage.Size = new System.Drawing.Size(89, 17);
			this.rdboLastPage.TabIndex = 1;
			this.rdboLastPage.Text = "Ultima Pag.";
			this.rdboLastPage.UseVisualStyleBackColor = true;
			this.rdboLastPage.CheckedChanged += new System.EventHandler(this.rdboLastPage_CheckedChanged);
			this.rdboFirstPage.AutoSize = true;
			this.rdboFirstPage.Checked = true;
			this.rdboFirstPage.Location = new System.Drawing.Point(24, 43);
			this.rdboFirstPage.Name = "rdboFirstPage";
			this.rdboFirstPage.Size = new System.Drawing.Size(86, 17);
			this.rdboFirstPage.TabIndex = 0;
			this.rdboFirstPage.TabStop = true;
			this.rdboFirstPage.Text = "Prima Pag.";
			this.rdboFirstPage.UseVisualStyleBackColor = true;
			this.rdboFirstPage.CheckedChanged += new System.EventHandler(this.rdboFirstPage_CheckedChanged);
			this.chkSoloimmagine.AutoSize = true;
			this.chkSoloimmagine.Location = new System.Drawing.Point(484, 194);
			this.chkSoloimmagine.Name = "chkSoloimmagine";
			this.chkSoloimmagine.Size = new System.Drawing.Size(94, 17);
			this.chkSoloimmagine.TabIndex = 9;
			this.chkSoloimmagine.Text = "Solo immagine";
			this.chkSoloimmagine.UseVisualStyleBackColor = true;
			this.chkSoloimmagine.CheckedChanged += new System.EventHandler(this.chkSoloimmagine_CheckedChanged);
			this.chkUsaComeSfondo.AutoSize = true;
			this.chkUsaComeSfondo.Location = new System.Drawing.Point(484, 174);
			this.chkUsaComeSfondo.Name = "chkUsaComeSfondo";
			this.chkUsaComeSfondo.Size = new System.Drawing.Size(109, 17);
			this.chkUsaComeSfondo.TabIndex = 9;
			this.chkUsaComeSfondo.Text = "Usa come sfondo";
			this.chkUsaComeSfondo.UseVisualStyleBackColor = true;
			this.chkUsaComeSfondo.CheckedChanged += new System.EventHandler(this.chkUsaComeSfondo_CheckedChanged);
			this.cmdScegliImmagine.Location = new System.Drawing.Point(579, 145);
			this.cmdScegliImmagine.Name = "cmdScegliImmagine";
			this.cmdScegliImmagine.Size = new System.Drawing.Size(53, 23);
			this.cmdScegliImmagine.TabIndex = 8;
			this.cmdScegliImmagine.Text = "Sfoglia";
			this.cmdScegliImmagine.UseVisualStyleBackColor = true;
			this.cmdScegliImmagine.Click += new System.EventHandler(this.cmdScegliImmagine_Click);
			this.pbxImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbxImage.Location = new System.Drawing.Point(390, 148);
			this.pbxImage.Name = "pbxImage";
			this.pbxImage.Size = new System.Drawing.Size(88, 63);
			this.pbxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbxImage.TabIndex = 2;
			this.pbxImage.TabStop = false;
			this.txtImagePath.Location = new System.Drawing.Point(390, 119);
			this.txtImagePath.Name = "txtImagePath";
			this.txtImagePath.ReadOnly = true;
			this.txtImagePath.Size = new System.Drawing.Size(242, 20);
			this.txtImagePath.TabIndex = 7;
			this.txtFirmaText.Location = new System.Drawing.Point(390, 35);
			this.txtFirmaText.Multiline = true;
			this.txtFirmaText.Name = "txtFirmaText";
			this.txtFirmaText.Size = new System.Drawing.Size(242, 55);
			this.txtFirmaText.TabIndex = 5;
			this.lblImagePath.AutoSize = true;
			this.lblImagePath.Location = new System.Drawing.Point(387, 102);
			this.lblImagePath.Name = "lblImagePath";
			this.lblImagePath.Size = new System.Drawing.Size(77, 13);
			this.lblImagePath.TabIndex = 6;
			this.lblImagePath.Text = "Immagine firma";
			this.lblFirmaText.AutoSize = true;
			this.lblFirmaText.Location = new System.Drawing.Point(387, 19);
			this.lblFirmaText.Name = "lblFirmaText";
			this.lblFirmaText.Size = new System.Drawing.Size(93, 13);
			this.lblFirmaText.TabIndex = 4;
			this.lblFirmaText.Text = "Testo da apporre";
			this.cmdChiudi.Image = ImageResources.cb();
			this.cmdChiudi.Location = new System.Drawing.Point(402, 346);
			this.cmdChiudi.Name = "cmdChiudi";
			this.cmdChiudi.Size = new System.Drawing.Size(121, 51);
			this.cmdChiudi.TabIndex = 7;
			this.cmdChiudi.Text = "Esci";
			this.cmdChiudi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdChiudi.UseVisualStyleBackColor = true;
			this.cmdChiudi.Click += new System.EventHandler(this.cmdChiudi_Click);
			this.cmdConferma.Image = ImageResources.jc();
			this.cmdConferma.Location = new System.Drawing.Point(529, 346);
			this.cmdConferma.Name = "cmdConferma";
			this.cmdConferma.Size = new System.Drawing.Size(121, 51);
			this.cmdConferma.TabIndex = 8;
			this.cmdConferma.Text = "Applica firma";
			this.cmdConferma.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdConferma.UseVisualStyleBackColor = true;
			this.cmdConferma.Click += new System.EventHandler(this.btnConferma_Click);
			this.pbxLogo.Image = ImageResources.cc();
			this.pbxLogo.Location = new System.Drawing.Point(12, 12);
			this.pbxLogo.Name = "pbxLogo";
			this.pbxLogo.Size = new System.Drawing.Size(118, 83);
			this.pbxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbxLogo.TabIndex = 2;
			this.pbxLogo.TabStop = false;
			this.lblMotivofirma.AutoSize = true;
			this.lblMotivofirma.Location = new System.Drawing.Point(258, 60);
			this.lblMotivofirma.Name = "lblMotivofirma";
			this.lblMotivofirma.Size = new System.Drawing.Size(89, 13);
			this.lblMotivofirma.TabIndex = 4;
			this.lblMotivofirma.Text = "Motivazione firma";
			this.cmbMotivoFirma.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cmbMotivoFirma.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbMotivoFirma.FormattingEnabled = true;
			this.cmbMotivoFirma.Items.AddRange(new object[]
			{
				"Approvazione",
				"Archiviazione",
				"Verifica"
			});
			this.cmbMotivoFirma.Location = new System.Drawing.Point(261, 78);
			this.cmbMotivoFirma.Name = "cmbMotivoFirma";
			this.cmbMotivoFirma.Size = new System.Drawing.Size(383, 21);
			this.cmbMotivoFirma.TabIndex = 4;
			this.cmbMotivoFirma.SelectedIndexChanged += new System.EventHandler(this.cmbMotivoFirma_SelectedIndexChanged);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(665, 409);
			this.ControlBox = false;
			base.Controls.Add(this.cmbMotivoFirma);
			base.Controls.Add(this.cmdChiudi);
			base.Controls.Add(this.cmdConferma);
			base.Controls.Add(this.gbxOpzioni);
			base.Controls.Add(this.chkIsSignatureVisible);
			base.Controls.Add(this.cmdApriFILE);
			base.Controls.Add(this.pbxLogo);
			base.Controls.Add(this.txtFilePDF);
			base.Controls.Add(this.lblFile);
			base.Controls.Add(this.lblMotivofirma);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "FormFirmaPDF";
			this.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Firma PDF";
			this.gbxOpzioni.ResumeLayout(false);
			this.gbxOpzioni.PerformLayout();
			this.gbxPosizione.ResumeLayout(false);
			this.gbxPosizione.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pbxDocument).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pbxImage).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pbxLogo).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		/// <summary>
		/// Stays null, because InitializeComponent never creates a container.
		/// </summary>
		private IContainer components;
		private Label lblFile;
		/// <summary>
		/// Read-only, so it gets its path only from cmdApriFILE_Click.
		/// </summary>
		private TextBox txtFilePDF;
		private PictureBox pbxLogo;
		private Button cmdApriFILE;
		/// <summary>
		/// Its handler enables or disables gbxOpzioni and gbxPosizione, and its Checked value is
		/// passed as the visibility flag when signing.
		/// </summary>
		private CheckBox chkIsSignatureVisible;
		private GroupBox gbxOpzioni;
		/// <summary>
		/// Labelled "Applica firma"; its Click runs btnConferma_Click.
		/// </summary>
		private Button cmdConferma;
		/// <summary>
		/// Holds the six position buttons laid over pbxDocument, which is a blank white page. Each
		/// button sits in the part of the page that matches its location.
		/// </summary>
		private GroupBox gbxPosizione;
		private RadioButton rdboDocumentBottomCenter;
		private RadioButton rdboDocumentTopCenter;
		private RadioButton rdboDocumentBottomRight;
		private RadioButton rdboDocumentBottomLeft;
		private RadioButton rdboDocumentTopRight;
		private RadioButton rdboDocumentTopLeft;
		private PictureBox pbxDocument;
		/// <summary>
		/// The three page buttons share gbxOpzioni, so checking one unchecks the others.
		/// </summary>
		private RadioButton rdboAllPages;
		private RadioButton rdboLastPage;
		private RadioButton rdboFirstPage;
		/// <summary>
		/// Labelled "Esci"; its Click runs cmdChiudi_Click, which closes the form.
		/// </summary>
		private Button cmdChiudi;
		private CheckBox chkSoloimmagine;
		private CheckBox chkUsaComeSfondo;
		private Button cmdScegliImmagine;
		/// <summary>
		/// Shows the chosen image scaled with Zoom inside an 88 by 63 box.
		/// </summary>
		private PictureBox pbxImage;
		/// <summary>
		/// Read-only, so it is filled only by the image picker or by the restored setting.
		/// </summary>
		private TextBox txtImagePath;
		private TextBox txtFirmaText;
		private Label lblImagePath;
		private Label lblFirmaText;
		private Label lblMotivofirma;
		/// <summary>
		/// Editable, with autocomplete suggestions drawn from its items. Its Text is used rather
		/// than the selected item, so a typed reason that is not in the list is accepted and saved.
		/// </summary>
		private ComboBox cmbMotivoFirma;
	}
}
