namespace CWordTAddin
{
    partial class TaskPaneControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tbBuffer = new System.Windows.Forms.TextBox();
            this.btnInserisciEnd = new System.Windows.Forms.Button();
            this.lblPipeMessages = new System.Windows.Forms.Label();
            this.btnInseriscialCursore = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cbAttivaBuffer = new System.Windows.Forms.CheckBox();
            this.insertButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tbBuffer
            // 
            this.tbBuffer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBuffer.Location = new System.Drawing.Point(3, 225);
            this.tbBuffer.Multiline = true;
            this.tbBuffer.Name = "tbBuffer";
            this.tbBuffer.Size = new System.Drawing.Size(218, 185);
            this.tbBuffer.TabIndex = 6;
            // 
            // btnInserisciEnd
            // 
            this.btnInserisciEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInserisciEnd.Image = global::CWordTAddin.Properties.Resources.textDown;
            this.btnInserisciEnd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInserisciEnd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnInserisciEnd.Location = new System.Drawing.Point(3, 110);
            this.btnInserisciEnd.Name = "btnInserisciEnd";
            this.btnInserisciEnd.Size = new System.Drawing.Size(218, 50);
            this.btnInserisciEnd.TabIndex = 8;
            this.btnInserisciEnd.Text = "Inserisci testo\r\nalla fine del documento";
            this.btnInserisciEnd.UseVisualStyleBackColor = true;
            this.btnInserisciEnd.Click += new System.EventHandler(this.btnInserisciEnd_Click);
            // 
            // lblPipeMessages
            // 
            this.lblPipeMessages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPipeMessages.Location = new System.Drawing.Point(3, 413);
            this.lblPipeMessages.Name = "lblPipeMessages";
            this.lblPipeMessages.Size = new System.Drawing.Size(218, 43);
            this.lblPipeMessages.TabIndex = 10;
            this.lblPipeMessages.Text = "Da usarsi per mostrare i messaggi relativi al caricamento della Pipe";
            // 
            // btnInseriscialCursore
            // 
            this.btnInseriscialCursore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInseriscialCursore.Image = global::CWordTAddin.Properties.Resources.textCursor;
            this.btnInseriscialCursore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInseriscialCursore.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnInseriscialCursore.Location = new System.Drawing.Point(3, 56);
            this.btnInseriscialCursore.Name = "btnInseriscialCursore";
            this.btnInseriscialCursore.Size = new System.Drawing.Size(218, 50);
            this.btnInseriscialCursore.TabIndex = 11;
            this.btnInseriscialCursore.Text = "Inserisci testo\r\nnella posizione del cursore";
            this.btnInseriscialCursore.UseVisualStyleBackColor = true;
            this.btnInseriscialCursore.Click += new System.EventHandler(this.btnInseriscialCursore_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pictureBox1.Location = new System.Drawing.Point(6, 166);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(212, 5);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // cbAttivaBuffer
            // 
            this.cbAttivaBuffer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAttivaBuffer.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbAttivaBuffer.Image = global::CWordTAddin.Properties.Resources.document_text_add;
            this.cbAttivaBuffer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbAttivaBuffer.Location = new System.Drawing.Point(3, 174);
            this.cbAttivaBuffer.Name = "cbAttivaBuffer";
            this.cbAttivaBuffer.Size = new System.Drawing.Size(217, 45);
            this.cbAttivaBuffer.TabIndex = 9;
            this.cbAttivaBuffer.Text = "Attiva Buffer";
            this.cbAttivaBuffer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbAttivaBuffer.UseVisualStyleBackColor = true;
            this.cbAttivaBuffer.CheckedChanged += new System.EventHandler(this.cbAttivaBuffer_CheckedChanged);
            // 
            // insertButton
            // 
            this.insertButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.insertButton.Image = global::CWordTAddin.Properties.Resources.textUp;
            this.insertButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.insertButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.insertButton.Location = new System.Drawing.Point(3, 3);
            this.insertButton.Name = "insertButton";
            this.insertButton.Size = new System.Drawing.Size(218, 50);
            this.insertButton.TabIndex = 7;
            this.insertButton.Text = "Inserisci testo\r\nall'inizio del documento ";
            this.insertButton.UseVisualStyleBackColor = true;
            this.insertButton.Click += new System.EventHandler(this.insertButton_Click);
            // 
            // TaskPaneControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnInseriscialCursore);
            this.Controls.Add(this.lblPipeMessages);
            this.Controls.Add(this.cbAttivaBuffer);
            this.Controls.Add(this.tbBuffer);
            this.Controls.Add(this.btnInserisciEnd);
            this.Controls.Add(this.insertButton);
            this.Name = "TaskPaneControl";
            this.Size = new System.Drawing.Size(224, 456);
            this.Load += new System.EventHandler(this.TaskPaneControl_Load);
            this.VisibleChanged += new System.EventHandler(this.TaskPaneControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Button btnInserisciEnd;
        internal System.Windows.Forms.Button insertButton;
        public System.Windows.Forms.TextBox tbBuffer;
        public System.Windows.Forms.CheckBox cbAttivaBuffer;
        private System.Windows.Forms.Label lblPipeMessages;
        internal System.Windows.Forms.Button btnInseriscialCursore;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
