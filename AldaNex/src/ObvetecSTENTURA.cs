using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AldaNex
{
	/// <summary>
	/// User control to manage the Telecom Stenotype stenography shorthand.
	/// </summary>
	public class ObvetecSTENTURA : UserControl, IDisposable
	{
		/// <summary>
		/// Delegate to receive STROKE.
		/// </summary>
		/// <param name="strisciata">stroke string</param>
		public delegate void InvioStrisciata(string strisciata);

		/// <summary>
		/// Registra per ricevere la strisciata.
		/// </summary>
		[Category("ObvetecAction")]
		[Description("When STROKE is sent.")]
		public event InvioStrisciata OnInvioStrisciata; // FUNZIONE DA GESTIRE IN CHIAMATA

		/// <summary>
		/// An empty name means no port has been picked yet; both failure paths in Connetti reset it
		/// to empty.
		/// </summary>
		string nomePortaSeriale = string.Empty;
		Task receiveThread;
		volatile bool m_terminate;
		byte fNSeq;

		/// <summary>
		/// initializes the Telecom Stenotype stenography shorthand class.
		/// </summary>
		public ObvetecSTENTURA()
		{
			InitializeComponent();
			m_terminate = false;
			receiveThread = null;
			pbStatus.BackColor = Color.Gray;
		}

		/// <summary>
		/// True use the USA STENOTYPE letters, false use MELANI
		/// </summary>
		[Category("Pelvino")]
		[Description("True use the USA STENOTYPE letters, false use MELANI")]
		public bool isUSA_STENOTYPE
		{
			get { return mIsUSA_STENOTYPE; }
			set { mIsUSA_STENOTYPE = value; }
		}
		bool mIsUSA_STENOTYPE = false;


		/// <summary>
		/// add stroke string to event string
		/// </summary>
		[Category("Pelvino")]
		[Description("Aggiungi stringa nel controllo di testo")]
		public bool addStringEnable
		{
			get { return mAddStringEnable; }
			set { mAddStringEnable = value; }
		}
		bool mAddStringEnable = false;

		/// <summary>
		/// check if the port is open
		/// </summary>
		[Category("Pelvino")]
		[Description("verifica se la porta è aperta")]
		public bool isConnected
		{
			get {
				if (m_SerialPort == null)
					return false;
				return m_SerialPort.IsOpen;
			}
		}

		/// <summary>
		/// true if active button and checkbox of the user interface
		/// </summary>
		[Category("Pelvino")]
		[Description("Abilita tasti")]
		public bool abilitaTasti
		{
			get { return mAbilitaTasti; }
			set
			{
				mAbilitaTasti = value;
				// Only the buttons and the checkbox follow this flag; the text box and the Clean
				// handler are not affected.
				btnCleanText.Enabled = mAbilitaTasti;
				btnSetting.Enabled = mAbilitaTasti;
				checkBoxConnetti.Enabled = mAbilitaTasti;
			}
		}

		private bool mAbilitaTasti = false;

		/// <summary>
		/// Connette alla macchinetta - true se ha successo.
		/// </summary>
		[Category("ObvetecAction")]
		[Description("Connette alla macchinetta - true se ha successo.")]
		public bool Connetti(string nomePortaSeriale)
		{
			try
			{
				m_SerialPort.DataBits = 8;
				m_SerialPort.StopBits = StopBits.One;
				m_SerialPort.BaudRate = 9600;
				// RequestToSend flow control uses RTS/CTS, which is why CTS cannot report the
				// writer's state.
				m_SerialPort.Handshake = Handshake.RequestToSend;
				m_SerialPort.PortName = nomePortaSeriale;
				m_SerialPort.ReadBufferSize = 8192;
				m_SerialPort.Parity = Parity.None;
				m_SerialPort.DtrEnable = true;
				m_SerialPort.WriteTimeout = 1500;

				// APRI PORTA E IMPOSTO HANDSHAKE SERIALE SENZA INVIARE TRAMA!!!!!!
				m_SerialPort.Open();

				// Holding a break for 1550 ms before any packet is sent gives the writer its
				// keyboard activation delay; the reset that follows is only sent after this pause.
				m_SerialPort.BreakState = true;
				Thread.Sleep(1550); // timeout 'KeyboardActivationDelayTime'
				m_SerialPort.BreakState = false;
				DateTime ora = DateTime.Now;
				while (m_SerialPort.BreakState)
				{
					if ((DateTime.Now - ora).TotalMilliseconds > 2500)
					{
						try
						{
							m_SerialPort.Close();
						}
						catch (Exception)
						{
						}
						pbStatus.BackColor = Color.Gray;
						this.nomePortaSeriale = string.Empty;
						MessageBox.Show(this, "Timeout during serial handshake", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
					Thread.Sleep(10);
				}
				m_SerialPort.DiscardInBuffer();
				m_SerialPort.DiscardOutBuffer();

				// poi invia comando di inizializzazione della comunicazione
				StenturaPACKET comando = StenturaPACKET.CreateRESET(ref fNSeq);
				comando.WriteOnSerialPort(m_SerialPort);
				StenturaPACKET response = StenturaPACKET.ReadAnswer(m_SerialPort);
				if (response == null)
				{
					MessageBox.Show(this, "non risponde al reset", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				StenturaPACKET com = StenturaPACKET.CreateCLOSE(ref fNSeq);
				com.WriteOnSerialPort(m_SerialPort);
				StenturaPACKET risposta = StenturaPACKET.ReadAnswer(m_SerialPort);
				com = StenturaPACKET.CreateDELETERT(ref fNSeq);
				com.WriteOnSerialPort(m_SerialPort);
				risposta = StenturaPACKET.ReadAnswer(m_SerialPort);
				com = StenturaPACKET.CreateDISKSTATUS(ref fNSeq);
				com.WriteOnSerialPort(m_SerialPort);
				risposta = StenturaPACKET.ReadAnswer(m_SerialPort);
				com = StenturaPACKET.CreateTERMINATE(ref fNSeq);
				com.WriteOnSerialPort(m_SerialPort);
				risposta = StenturaPACKET.ReadAnswer(m_SerialPort);
				// invia comando di inizializzazione della comunicazione
				comando = StenturaPACKET.CreateRESET(ref fNSeq);
				comando.WriteOnSerialPort(m_SerialPort);
				response = StenturaPACKET.ReadAnswer(m_SerialPort);
				com = StenturaPACKET.CreateOPENRT(ref fNSeq);
				com.WriteOnSerialPort(m_SerialPort);
				risposta = StenturaPACKET.ReadAnswer(m_SerialPort);

				// controllo se legge con il DSR (Pin DTR della porta seriale 
				// non riuscirei a leggerlo come CTS in ingresso perchč impegnato nell'handshaking, 
				// per cui la macchinetta lo mette a +Vs se riconosce lato DTE il simulato RESET)
				if (m_SerialPort.DsrHolding)
				{
					// The flag is cleared before the task starts, so a stop request left over from
					// an earlier Disconnetti does not end the new polling loop at once.
					m_terminate = false;
					receiveThread = Task.Factory.StartNew(ObvetecSTENTURA_IRQReceiver);
					return true;
				}
				else
				{
					if (receiveThread != null)
					{
						m_terminate = true;
						Thread.Sleep(200);
						receiveThread = null;
					}
					return false;
				}
			}
			catch (Exception ex)
			{
				btnCleanText.Enabled = true;
				checkBoxConnetti.Text = "Connetti";
				pbStatus.BackColor = Color.Gray;
				this.nomePortaSeriale = string.Empty;
				if (ex is System.TimeoutException)
				{
					MessageBox.Show(this, "ERROR Unhandled Exception: " + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				try
				{
					StenturaPACKET fine = StenturaPACKET.CreateCLOSE(ref fNSeq);
					fine.WriteOnSerialPort(m_SerialPort);
					StenturaPACKET.ReadAnswer(m_SerialPort);
					m_SerialPort.Close();
				}
				catch (Exception)
				{
				}
				MessageBox.Show(this, "ERROR Unhandled Exception: " + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// Disconnette dalla macchinetta.
		/// </summary>
		[Category("ObvetecAction")]
		[Description("Disconnette dalla macchinetta.")]
		public void Disconnetti()
		{
			try
			{
				// The stop flag is set before the wait. The loop reads it only once per poll, so the
				// wait lasts until the current poll ends and the port and sequence are free.
				m_terminate = true; // terminiamo il thread di lettura
				if (receiveThread != null)
				{
					receiveThread.Wait();
					receiveThread = null;
				}

				// CLOSE, DELETERT and TERMINATE are sent only while the port is open, and their
				// answers are read and dropped. Any exception on this path is swallowed, so
				// Disconnetti never throws.
				if (m_SerialPort.IsOpen)
				{
					// invia pacchetto di COMANDO:CLOSE e attende ERRORE INESISTENTE; la risposta non la considero neanche
					StenturaPACKET fine = StenturaPACKET.CreateCLOSE(ref fNSeq);
					fine.WriteOnSerialPort(m_SerialPort);
					StenturaPACKET.ReadAnswer(m_SerialPort);

					StenturaPACKET comando = StenturaPACKET.CreateDELETERT(ref fNSeq);
					comando.WriteOnSerialPort(m_SerialPort);
					StenturaPACKET.ReadAnswer(m_SerialPort);

					// termina segnale LED, PWR, etc.
					comando = StenturaPACKET.CreateTERMINATE(ref fNSeq);
					comando.WriteOnSerialPort(m_SerialPort);
					StenturaPACKET.ReadAnswer(m_SerialPort);

					// chiudi la porta
					m_SerialPort.Close();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Disconnects and releases the components.
		/// </summary>
		/// <param name="disposing">true to release managed resources</param>
		protected override void Dispose(bool disposing)
		{
			// Disconnetti runs before components are disposed, because m_SerialPort belongs to
			// components and must still be usable to send the closing packets.
			Disconnetti();
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// setting connect form setting btnSetting_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void btnSetting_Click(object sender, EventArgs e)
		{
			using (FormSettings form = new FormSettings())
				if (DialogResult.OK == form.ShowDialog(this))
					nomePortaSeriale = form.comboBoxPort.Text;
		}

		/// <summary>
		/// connect to stenography machine from checkBoxConnetti_CheckedChanged
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">check box event</param>
		void checkBoxConnetti_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxConnetti.Checked)
			{
				// When no port has been chosen in Settings, the first name from GetPortNames is
				// used. With no ports at all, the checkbox stays checked and nothing is opened.
				if (string.IsNullOrWhiteSpace(nomePortaSeriale))
				{
					string[] portNames = SerialPort.GetPortNames();
					if ((portNames != null) && (portNames.Length > 0))
						nomePortaSeriale = portNames[0];
					else
					{
						MessageBox.Show(this, "Serial Communication port unavailable or non existent", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
				// SerialPort.Open throws if the port is already open, so any earlier session is
				// closed before Connetti runs.
				if (m_SerialPort.IsOpen)
					m_SerialPort.Close();
				btnCleanText.Enabled = false;
				checkBoxConnetti.Text = "Disconnetti";

				if (Connetti(nomePortaSeriale))
				{
					pbStatus.BackColor = Color.Green;
				}
				else
				{
					pbStatus.BackColor = Color.Red;
				}
				Console.Beep();
			}
			else
			{
				btnCleanText.Enabled = true;
				pbStatus.BackColor = Color.Gray;
				checkBoxConnetti.Text = "Connetti";
				Disconnetti();
			}
		}

		void btnCleanText_Click(object sender, EventArgs e)
		{
			textBoxOut.Text = string.Empty;
		}

		void m_SerialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
		{
		}

		/// <summary>
		/// Ogni tanto viene interrogata la porta seriale per leggere un dato che chiude la strisciata.
		/// </summary>
		private void ObvetecSTENTURA_IRQReceiver()
		{
			while (!m_terminate)
			{
				if (!m_SerialPort.IsOpen)
				{
					Thread.Sleep(100);
					continue;
				}

				// The writer is polled with one READC request per pass, and one answer is read
				// before the next request. Blank answers wait 80 ms and missing answers wait 100
				// ms, which limits how hard a silent machine is polled.
				StenturaPACKET command = StenturaPACKET.CreateREADC(ref fNSeq);
				StenturaPACKET response;
				try
				{
					command.WriteOnSerialPort(m_SerialPort);

					response = StenturaPACKET.ReadAnswer(m_SerialPort);
				}
				catch (Exception)
				{
					// A write timeout or a read error (writer busy or unplugged) ends the polling and
					// turns the status red, unless Disconnetti has asked the loop to stop.
					if (!m_terminate)
						pbStatus.BeginInvoke((MethodInvoker)delegate { pbStatus.BackColor = Color.Red; });
					return;
				}

				if (response != null)
				{
					string testo = response.GetStringStrokes(isUSA_STENOTYPE);
					if (!string.IsNullOrWhiteSpace(testo))
					{
						// The text box is touched only through WriteInUI, because this loop runs
						// off the UI thread.
						if (mAddStringEnable)
							this.WriteInUI(testo);

						// This event is raised on the polling task's thread, not on the UI thread,
						// so handlers must marshal any control access themselves.
						if (OnInvioStrisciata != null)
						{
							OnInvioStrisciata(testo);
						}
					}
					else
					{
						// macchinetta non risponde correttamente 
						Thread.Sleep(80);
					}
				}
				else
				{
					// macchinetta non risponde pił quindi metto la pausa della chiamata che mi sembra ragionevole
					Thread.Sleep(100);
				}
			}
		}

		private void WriteInUI(string text)
		{
			MethodInvoker action = delegate
			{
				textBoxOut.AppendText(text + " ");
			};
			// BeginInvoke queues the append without blocking the polling loop while the UI thread
			// is busy.
			if (textBoxOut.InvokeRequired)
			{
				textBoxOut.BeginInvoke(action);
			}
			else
			{
				textBoxOut.AppendText(text + " ");
			}
		}

		private IContainer components;
		private Label labelStatus;
		private SerialPort m_SerialPort;
		private Button btnCleanText;
		private CheckBox checkBoxConnetti;
		private PictureBox pbStatus;
		private TextBox textBoxOut;
		private Button btnSetting;

		private void InitializeComponent()
		{
			this.components = new Container();
			this.labelStatus = new Label();
			this.m_SerialPort = new SerialPort(this.components);
			this.btnCleanText = new Button();
			this.checkBoxConnetti = new CheckBox();
			this.pbStatus = new PictureBox();
			this.textBoxOut = new TextBox();
			this.btnSetting = new Button();
			((ISupportInitialize)(this.pbStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// labelStatus
			// 
			this.labelStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.labelStatus.AutoSize = true;
			this.labelStatus.Location = new Point(3, 132);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new Size(69, 13);
			this.labelStatus.TabIndex = 0;
			this.labelStatus.Text = "Stenotype";
			// 
			// m_SerialPort
			// 
			this.m_SerialPort.ErrorReceived += new SerialErrorReceivedEventHandler(this.m_SerialPort_ErrorReceived);
			// 
			// btnCleanText
			// 
			this.btnCleanText.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCleanText.Location = new Point(244, 121);
			this.btnCleanText.Name = "btnCleanText";
			this.btnCleanText.Size = new Size(75, 23);
			this.btnCleanText.TabIndex = 1;
			this.btnCleanText.Text = "Clean";
			this.btnCleanText.UseVisualStyleBackColor = true;
			this.btnCleanText.Click += new EventHandler(this.btnCleanText_Click);
			// 
			// checkBoxConnetti
			// 
			this.checkBoxConnetti.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.checkBoxConnetti.Appearance = Appearance.Button;
			this.checkBoxConnetti.Location = new Point(406, 121);
			this.checkBoxConnetti.Name = "checkBoxConnetti";
			this.checkBoxConnetti.Size = new Size(66, 24);
			this.checkBoxConnetti.TabIndex = 2;
			this.checkBoxConnetti.Text = "Connetti";
			this.checkBoxConnetti.TextAlign = ContentAlignment.MiddleCenter;
			this.checkBoxConnetti.UseVisualStyleBackColor = true;
			this.checkBoxConnetti.CheckedChanged += new EventHandler(this.checkBoxConnetti_CheckedChanged);
			// 
			// pbStatus
			// 
			this.pbStatus.BorderStyle = BorderStyle.FixedSingle;
			this.pbStatus.Location = new Point(6, 3);
			this.pbStatus.Name = "pbStatus";
			this.pbStatus.Size = new Size(18, 19);
			this.pbStatus.TabIndex = 3;
			this.pbStatus.TabStop = false;
			// 
			// textBoxOut
			// 
			this.textBoxOut.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxOut.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.textBoxOut.Location = new Point(42, 3);
			this.textBoxOut.Multiline = true;
			this.textBoxOut.Name = "textBoxOut";
			this.textBoxOut.ScrollBars = ScrollBars.Vertical;
			this.textBoxOut.Size = new Size(430, 112);
			this.textBoxOut.TabIndex = 5;
			// 
			// btnSetting
			// 
			this.btnSetting.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnSetting.Location = new Point(325, 121);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new Size(75, 23);
			this.btnSetting.TabIndex = 1;
			this.btnSetting.Text = "Settings";
			this.btnSetting.UseVisualStyleBackColor = true;
			this.btnSetting.Click += new EventHandler(this.btnSetting_Click);
			// 
			// ObvetecSTENTURA
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.textBoxOut);
			this.Controls.Add(this.pbStatus);
			this.Controls.Add(this.checkBoxConnetti);
			this.Controls.Add(this.btnSetting);
			this.Controls.Add(this.btnCleanText);
			this.Controls.Add(this.labelStatus);
			this.Name = "ObvetecSTENTURA";
			this.Size = new Size(475, 149);
			((ISupportInitialize)(this.pbStatus)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
