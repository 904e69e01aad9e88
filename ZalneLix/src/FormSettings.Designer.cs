namespace ZalneLix
{
    partial class FormSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_Name = new System.Windows.Forms.Label();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.label_Password = new System.Windows.Forms.Label();
            this.groupBox_User = new System.Windows.Forms.GroupBox();
            this.button_ScegliPassword = new System.Windows.Forms.Button();
            this.groupBox_Server = new System.Windows.Forms.GroupBox();
            this.cbSbChryne = new System.Windows.Forms.CheckBox();
            this.textBox_ServizioEventi = new System.Windows.Forms.TextBox();
            this.label_ServizioEventi = new System.Windows.Forms.Label();
            this.textBox_FTPaddress = new System.Windows.Forms.TextBox();
            this.label_FTPaddress = new System.Windows.Forms.Label();
            this.textBox_Address = new System.Windows.Forms.TextBox();
            this.label_Address = new System.Windows.Forms.Label();
            this.textBox_DefaultDirectory = new System.Windows.Forms.TextBox();
            this.button_sfoglia = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.groupBox_DefaultDirectory = new System.Windows.Forms.GroupBox();
            this.pictureBox_DefaultDirectory = new System.Windows.Forms.PictureBox();
            this.pictureBox_Server = new System.Windows.Forms.PictureBox();
            this.pictureBox_User = new System.Windows.Forms.PictureBox();
            this.label_Title = new System.Windows.Forms.Label();
            this.version_Label = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.groupBox_User.SuspendLayout();
            this.groupBox_Server.SuspendLayout();
            this.groupBox_DefaultDirectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DefaultDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Server)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_User)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(18, 33);
            this.label_Name.Name = TextLookup.cv(157019883);
            this.label_Name.Size = new System.Drawing.Size(60, 13);
            this.label_Name.TabIndex = 20;
            this.label_Name.Text = TextLookup.cv(157010786);
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(84, 30);
            this.textBox_Name.Name = TextLookup.cv(157010707);
            this.textBox_Name.Size = new System.Drawing.Size(316, 20);
            this.textBox_Name.TabIndex = 0;
            // 
            // textBox_Password
            // 
            this.textBox_Password.Location = new System.Drawing.Point(84, 66);
            this.textBox_Password.Name = TextLookup.cv(157010749);
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(228, 20);
            this.textBox_Password.TabIndex = 1;
            // 
            // label_Password
            // 
            this.label_Password.AutoSize = true;
            this.label_Password.Location = new System.Drawing.Point(25, 69);
            this.label_Password.Name = TextLookup.cv(157019743);
            this.label_Password.Size = new System.Drawing.Size(53, 13);
            this.label_Password.TabIndex = 20;
            this.label_Password.Text = TextLookup.cv(157010731);
            // 
            // groupBox_User
            // 
            this.groupBox_User.Controls.Add(this.button_ScegliPassword);
            this.groupBox_User.Controls.Add(this.textBox_Name);
            this.groupBox_User.Controls.Add(this.textBox_Password);
            this.groupBox_User.Controls.Add(this.label_Name);
            this.groupBox_User.Controls.Add(this.label_Password);
            this.groupBox_User.Location = new System.Drawing.Point(12, 71);
            this.groupBox_User.Name = TextLookup.cv(157019757);
            this.groupBox_User.Size = new System.Drawing.Size(416, 109);
            this.groupBox_User.TabIndex = 0;
            this.groupBox_User.TabStop = false;
            this.groupBox_User.Text = TextLookup.cv(157009114);
            // 
            // button_ScegliPassword
            // 
            this.button_ScegliPassword.Location = new System.Drawing.Point(325, 63);
            this.button_ScegliPassword.Name = TextLookup.cv(157009148);
            this.button_ScegliPassword.Size = new System.Drawing.Size(75, 23);
            this.button_ScegliPassword.TabIndex = 2;
            this.button_ScegliPassword.Text = TextLookup.cv(157009135);
            this.button_ScegliPassword.UseVisualStyleBackColor = true;
            this.button_ScegliPassword.Click += new System.EventHandler(this.button_ScegliPassword_Click);
            // 
            // groupBox_Server
            // 
            this.groupBox_Server.Controls.Add(this.cbSbChryne);
            this.groupBox_Server.Controls.Add(this.textBox_ServizioEventi);
            this.groupBox_Server.Controls.Add(this.label_ServizioEventi);
            this.groupBox_Server.Controls.Add(this.textBox_FTPaddress);
            this.groupBox_Server.Controls.Add(this.label_FTPaddress);
            this.groupBox_Server.Controls.Add(this.textBox_Address);
            this.groupBox_Server.Controls.Add(this.label_Address);
            this.groupBox_Server.Location = new System.Drawing.Point(12, 186);
            this.groupBox_Server.Name = TextLookup.cv(157009052);
            this.groupBox_Server.Size = new System.Drawing.Size(416, 105);
            this.groupBox_Server.TabIndex = 1;
            this.groupBox_Server.TabStop = false;
            this.groupBox_Server.Text = TextLookup.cv(157009036);
            // 
            // cbSbChryne
            // 
            this.cbSbChryne.AutoSize = true;
            this.cbSbChryne.Checked = true;
            this.cbSbChryne.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSbChryne.Location = new System.Drawing.Point(122, 1);
            this.cbSbChryne.Name = TextLookup.cv(157009075);
            this.cbSbChryne.Size = new System.Drawing.Size(15, 14);
            this.cbSbChryne.TabIndex = 21;
            this.cbSbChryne.UseVisualStyleBackColor = true;
            // 
            // textBox_ServizioEventi
            // 
            this.textBox_ServizioEventi.Location = new System.Drawing.Point(38, 79);
            this.textBox_ServizioEventi.Name = TextLookup.cv(157008982);
            this.textBox_ServizioEventi.Size = new System.Drawing.Size(299, 20);
            this.textBox_ServizioEventi.TabIndex = 2;
            // 
            // label_ServizioEventi
            // 
            this.label_ServizioEventi.AutoSize = true;
            this.label_ServizioEventi.Location = new System.Drawing.Point(339, 82);
            this.label_ServizioEventi.Name = TextLookup.cv(157009018);
            this.label_ServizioEventi.Size = new System.Drawing.Size(76, 13);
            this.label_ServizioEventi.TabIndex = 20;
            this.label_ServizioEventi.Text = TextLookup.cv(157009002);
            // 
            // textBox_FTPaddress
            // 
            this.textBox_FTPaddress.Location = new System.Drawing.Point(38, 55);
            this.textBox_FTPaddress.Name = TextLookup.cv(157008912);
            this.textBox_FTPaddress.Size = new System.Drawing.Size(299, 20);
            this.textBox_FTPaddress.TabIndex = 1;
            // 
            // label_FTPaddress
            // 
            this.label_FTPaddress.AutoSize = true;
            this.label_FTPaddress.Location = new System.Drawing.Point(339, 58);
            this.label_FTPaddress.Name = TextLookup.cv(157008897);
            this.label_FTPaddress.Size = new System.Drawing.Size(27, 13);
            this.label_FTPaddress.TabIndex = 20;
            this.label_FTPaddress.Text = TextLookup.cv(157008950);
            // 
            // textBox_Address
            // 
            this.textBox_Address.Location = new System.Drawing.Point(38, 30);
            this.textBox_Address.Name = TextLookup.cv(157008936);
            this.textBox_Address.Size = new System.Drawing.Size(299, 20);
            this.textBox_Address.TabIndex = 0;
            // 
            // label_Address
            // 
            this.label_Address.AutoSize = true;
            this.label_Address.Location = new System.Drawing.Point(339, 33);
            this.label_Address.Name = TextLookup.cv(157019703);
            this.label_Address.Size = new System.Drawing.Size(38, 13);
            this.label_Address.TabIndex = 20;
            this.label_Address.Text = TextLookup.cv(157009367);
            // 
            // textBox_DefaultDirectory
            // 
            this.textBox_DefaultDirectory.Location = new System.Drawing.Point(10, 29);
            this.textBox_DefaultDirectory.Name = TextLookup.cv(157009348);
            this.textBox_DefaultDirectory.ReadOnly = true;
            this.textBox_DefaultDirectory.Size = new System.Drawing.Size(352, 20);
            this.textBox_DefaultDirectory.TabIndex = 0;
            // 
            // button_sfoglia
            // 
            this.button_sfoglia.Location = new System.Drawing.Point(368, 29);
            this.button_sfoglia.Name = TextLookup.cv(157009392);
            this.button_sfoglia.Size = new System.Drawing.Size(42, 20);
            this.button_sfoglia.TabIndex = 1;
            this.button_sfoglia.Text = TextLookup.cv(157009308);
            this.button_sfoglia.UseVisualStyleBackColor = true;
            this.button_sfoglia.Click += new System.EventHandler(this.button_sfoglia_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(226, 375);
            this.button_OK.Name = TextLookup.cv(157019871);
            this.button_OK.Size = new System.Drawing.Size(98, 32);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = TextLookup.cv(157009302);
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // groupBox_DefaultDirectory
            // 
            this.groupBox_DefaultDirectory.Controls.Add(this.textBox_DefaultDirectory);
            this.groupBox_DefaultDirectory.Controls.Add(this.button_sfoglia);
            this.groupBox_DefaultDirectory.Location = new System.Drawing.Point(12, 300);
            this.groupBox_DefaultDirectory.Name = TextLookup.cv(157009290);
            this.groupBox_DefaultDirectory.Size = new System.Drawing.Size(416, 69);
            this.groupBox_DefaultDirectory.TabIndex = 2;
            this.groupBox_DefaultDirectory.TabStop = false;
            this.groupBox_DefaultDirectory.Text = TextLookup.cv(157009338);
            // 
            // pictureBox_DefaultDirectory
            // 
            this.pictureBox_DefaultDirectory.Image = ImageLookup.bx();
            this.pictureBox_DefaultDirectory.Location = new System.Drawing.Point(20, 292);
            this.pictureBox_DefaultDirectory.Name = TextLookup.cv(157009238);
            this.pictureBox_DefaultDirectory.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_DefaultDirectory.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_DefaultDirectory.TabIndex = 27;
            this.pictureBox_DefaultDirectory.TabStop = false;
            // 
            // pictureBox_Server
            // 
            this.pictureBox_Server.Image = ImageLookup.ch();
            this.pictureBox_Server.Location = new System.Drawing.Point(22, 180);
            this.pictureBox_Server.Name = TextLookup.cv(157009216);
            this.pictureBox_Server.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_Server.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_Server.TabIndex = 26;
            this.pictureBox_Server.TabStop = false;
            // 
            // pictureBox_User
            // 
            this.pictureBox_User.Image = ImageLookup.cl();
            this.pictureBox_User.Location = new System.Drawing.Point(22, 58);
            this.pictureBox_User.Name = TextLookup.cv(157009266);
            this.pictureBox_User.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_User.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_User.TabIndex = 22;
            this.pictureBox_User.TabStop = false;
            // 
            // label_Title
            // 
            this.label_Title.BackColor = System.Drawing.Color.White;
            this.label_Title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Title.Font = new System.Drawing.Font(TextLookup.cv(157009180), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Title.ForeColor = System.Drawing.Color.SeaGreen;
            this.label_Title.Image = ImageLookup.bt();
            this.label_Title.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_Title.Location = new System.Drawing.Point(0, 0);
            this.label_Title.Name = TextLookup.cv(157020041);
            this.label_Title.Size = new System.Drawing.Size(440, 56);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = TextLookup.cv(157009159);
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // version_Label
            // 
            this.version_Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.version_Label.AutoSize = true;
            this.version_Label.Location = new System.Drawing.Point(12, 382);
            this.version_Label.Name = TextLookup.cv(157009196);
            this.version_Label.Size = new System.Drawing.Size(26, 13);
            this.version_Label.TabIndex = 28;
            this.version_Label.Text = TextLookup.cv(157009185);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(330, 375);
            this.button_Cancel.Name = TextLookup.cv(157009620);
            this.button_Cancel.Size = new System.Drawing.Size(98, 32);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = TextLookup.cv(157019893);
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // FormSettings
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(440, 411);
            this.Controls.Add(this.version_Label);
            this.Controls.Add(this.pictureBox_DefaultDirectory);
            this.Controls.Add(this.pictureBox_Server);
            this.Controls.Add(this.groupBox_DefaultDirectory);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.pictureBox_User);
            this.Controls.Add(this.groupBox_Server);
            this.Controls.Add(this.groupBox_User);
            this.Controls.Add(this.label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 350);
            this.Name = TextLookup.cv(157009600);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = TextLookup.cv(157009651);
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.groupBox_User.ResumeLayout(false);
            this.groupBox_User.PerformLayout();
            this.groupBox_Server.ResumeLayout(false);
            this.groupBox_Server.PerformLayout();
            this.groupBox_DefaultDirectory.ResumeLayout(false);
            this.groupBox_DefaultDirectory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DefaultDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Server)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_User)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.TextBox textBox_Name;
        private System.Windows.Forms.TextBox textBox_Password;
        private System.Windows.Forms.Label label_Password;
        private System.Windows.Forms.GroupBox groupBox_User;
        private System.Windows.Forms.GroupBox groupBox_Server;
        private System.Windows.Forms.TextBox textBox_Address;
        private System.Windows.Forms.Label label_Address;
        private System.Windows.Forms.TextBox textBox_DefaultDirectory;
        private System.Windows.Forms.Button button_sfoglia;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.TextBox textBox_FTPaddress;
        private System.Windows.Forms.Label label_FTPaddress;
        private System.Windows.Forms.PictureBox pictureBox_User;
        private System.Windows.Forms.GroupBox groupBox_DefaultDirectory;
        private System.Windows.Forms.PictureBox pictureBox_Server;
        private System.Windows.Forms.PictureBox pictureBox_DefaultDirectory;
        private System.Windows.Forms.Label version_Label;
        private System.Windows.Forms.TextBox textBox_ServizioEventi;
        private System.Windows.Forms.Label label_ServizioEventi;
        private System.Windows.Forms.CheckBox cbSbChryne;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_ScegliPassword;
    }
}
