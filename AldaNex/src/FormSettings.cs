/*
 * Shows a fixed dialog listing this computer's serial port names. OK or Annulla closes it, and
 * callers read the chosen name from the public combo box's Text.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace AldaNex
{
	/// <summary>
	/// Scelta della porta seriale della macchinetta.
	/// </summary>
	public class FormSettings : Form
	{
		public ComboBox comboBoxPort;
		private Button btnOK;
		private Button btnAnnulla;

		public FormSettings()
		{
			InitializeComponent();
			comboBoxPort.Items.AddRange(SerialPort.GetPortNames());
			// With no ports, nothing is preselected.
			if (comboBoxPort.Items.Count > 0)
				comboBoxPort.SelectedIndex = 0;
		}

		private void InitializeComponent()
		{
			this.comboBoxPort = new ComboBox();
			this.btnOK = new Button();
			this.btnAnnulla = new Button();
			this.SuspendLayout();
			// 
			// comboBoxPort
			// 
			this.comboBoxPort.Location = new Point(12, 12);
			this.comboBoxPort.Name = "comboBoxPort";
			this.comboBoxPort.Size = new Size(230, 21);
			this.comboBoxPort.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(86, 45);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnAnnulla
			// 
			this.btnAnnulla.DialogResult = DialogResult.Cancel;
			this.btnAnnulla.Location = new Point(167, 45);
			this.btnAnnulla.Name = "btnAnnulla";
			this.btnAnnulla.Size = new Size(75, 23);
			this.btnAnnulla.TabIndex = 2;
			this.btnAnnulla.Text = "Annulla";
			// 
			// FormSettings
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnAnnulla;
			this.ClientSize = new Size(254, 80);
			this.Controls.Add(this.comboBoxPort);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnulla);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSettings";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.ResumeLayout(false);
		}
	}
}
