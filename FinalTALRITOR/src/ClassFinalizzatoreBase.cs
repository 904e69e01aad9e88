/*
 * Signs PDF files with a certificate from the current user's personal store. The constructor keeps
 * the first certificate that has a private key and is valid right now, and FirmaDocumentoManager
 * signs with it. For a visible signature, Riquadro places a fixed box on each page. The signing
 * page gets that box as the annotation rectangle, and with tutteLePagine every other page gets the
 * same drawing painted straight onto it. AspettoFirma does the drawing in both cases.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using PDFSignDll;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace FinalTALRITOR
{
	/// <summary>
	/// Firma i PDF con il certificato (con chiave privata) dell'archivio personale dell'utente.
	/// </summary>
	public class ClassFinalizzatoreBase
	{
		/// <summary>
		/// Il certificato del firmatario; null se l'archivio non ne ha uno valido con chiave privata.
		/// </summary>
		public X509Certificate2 certificato;

		public ClassFinalizzatoreBase(bool mostraMessaggi)
		{
			X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			store.Open(OpenFlags.ReadOnly);
			// Takes the first match in the store's enumeration order and skips certificates that
			// are expired or not yet valid.
			foreach (X509Certificate2 cert in store.Certificates)
			{
				if (cert.HasPrivateKey && cert.NotBefore <= DateTime.Now && DateTime.Now <= cert.NotAfter)
				{
					this.certificato = cert;
					break;
				}
			}
			store.Close();
			// If no certificate matches, certificato stays null, and the warning appears only when
			// mostraMessaggi is true.
			if (this.certificato == null && mostraMessaggi)
			{
				MessageBox.Show("Nessun certificato di firma con chiave privata nell'archivio personale.", "Operazione annullata", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Scrive in fileFirmato la copia firmata di fileOrigine. La firma grafica va sulla prima pagina,
		/// su ogni pagina o (entrambi i flag falsi) sull'ultima.
		/// </summary>
		public void FirmaDocumentoManager(string fileOrigine, string fileFirmato, bool visibile, bool primaPagina, bool tutteLePagine, BasicSignatureLocation posizione, string testo, string immagine, string motivo, bool immagineComeSfondo, bool soloImmagine)
		{
			// A resolver is installed only when none is set, so one set elsewhere is kept; the
			// Arial XFont in AspettoFirma depends on it.
			if (GlobalFontSettings.FontResolver == null)
			{
				GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
			}
			PdfDocument documento = PdfReader.Open(fileOrigine, PdfDocumentOpenMode.Modify);
			AspettoFirma aspetto = null;
			int paginaFirma = 0;
			XRect riquadroFirma = new XRect();
			if (visibile)
			{
				aspetto = new AspettoFirma { testo = testo, immagine = immagine, sfondo = immagineComeSfondo, soloImmagine = soloImmagine };
				// Example: a 5-page file with primaPagina false is signed on page index 4, even
				// when tutteLePagine also paints pages 0 to 3.
				paginaFirma = primaPagina ? 0 : documento.PageCount - 1;
				for (int i = 0; i < documento.PageCount; i++)
				{
					XRect riquadro = Riquadro(documento.Pages[i], posizione);
					// Example: on an 842-point-high page at a bottom position, the box is at y 762
					// with bottom 822, so the PDF rectangle starts at y 20.
					if (i == paginaFirma)
					{
						// Il riquadro dell'annotazione è in coordinate PDF (origine in basso a sinistra).
						riquadroFirma = new XRect(riquadro.X, documento.Pages[i].Height.Point - riquadro.Bottom, riquadro.Width, riquadro.Height);
					}
					else if (tutteLePagine)
					{
						using (XGraphics gfx = XGraphics.FromPdfPage(documento.Pages[i]))
						{
							// Moves the origin to the box, because DrawAppearance resets rect to
							// 0,0 and draws from the origin.
							gfx.TranslateTransform(riquadro.X, riquadro.Y);
							aspetto.DrawAppearance(gfx, riquadro);
						}
					}
				}
			}
			// With visibile false, the rectangle is empty, aspetto is null and the page is 0, so
			// the signature has no drawing.
			DigitalSignatureOptions opzioni = new DigitalSignatureOptions { Reason = motivo, PageIndex = paginaFirma, Rectangle = riquadroFirma, AppearanceHandler = aspetto };
			DigitalSignatureHandler.ForDocument(documento, new PdfSharpDefaultSigner(this.certificato, PdfMessageDigestType.SHA256, null), opzioni);
			// Writes only fileFirmato; this call does not save fileOrigine.
			documento.Save(fileFirmato);
		}

		private static XRect Riquadro(PdfPage pagina, BasicSignatureLocation posizione)
		{
			// The sizes are points in top-down page coordinates. Example on a 595-point-wide page:
			// right gives x 395, center gives 207.5, and any other position keeps x at 20. Top
			// positions keep y at 20.
			double larghezza = 180, altezza = 60, margine = 20;
			double w = pagina.Width.Point, h = pagina.Height.Point;
			double x = margine, y = margine;
			if (posizione == BasicSignatureLocation.DocumentTopCenter || posizione == BasicSignatureLocation.DocumentBottomCenter)
			{
				x = (w - larghezza) / 2;
			}
			else if (posizione == BasicSignatureLocation.DocumentTopRight || posizione == BasicSignatureLocation.DocumentBottomRight)
			{
				x = w - larghezza - margine;
			}
			if (posizione == BasicSignatureLocation.DocumentBottomLeft || posizione == BasicSignatureLocation.DocumentBottomCenter || posizione == BasicSignatureLocation.DocumentBottomRight)
			{
				y = h - altezza - margine;
			}
			return new XRect(x, y, larghezza, altezza);
		}

		/// <summary>
		/// Disegna la firma grafica: il testo, l'immagine accanto al testo, come sfondo o da sola.
		/// </summary>
		private class AspettoFirma : IAnnotationAppearanceHandler
		{
			public string testo;
			public string immagine;
			public bool sfondo;
			public bool soloImmagine;

			/// <summary>
			/// Disegna a partire dall'origine di gfx; di rect conta solo la misura.
			/// </summary>
			public void DrawAppearance(XGraphics gfx, XRect rect)
			{
				rect = new XRect(0, 0, rect.Width, rect.Height);
				XRect riquadroTesto = rect;
				if (!string.IsNullOrWhiteSpace(this.immagine) && File.Exists(this.immagine))
				{
					XImage figura = XImage.FromFile(this.immagine);
					XRect riquadroFigura = rect;
					// Image beside text: a square as wide as the box is high. Example: a 180x60
					// box gives a 60x60 image and a text box at x 60, 120 wide.
					if (!this.sfondo && !this.soloImmagine)
					{
						riquadroFigura.Width = rect.Height;
						riquadroTesto = new XRect(rect.X + rect.Height, rect.Y, rect.Width - rect.Height, rect.Height);
					}
					// Keeps the aspect ratio and centers the image. Example: a 120x40 image in
					// 60x60 gets scale 0.5, so it is drawn 60x20 at y offset 20.
					double scala = Math.Min(riquadroFigura.Width / figura.PointWidth, riquadroFigura.Height / figura.PointHeight);
					gfx.DrawImage(figura, riquadroFigura.X + (riquadroFigura.Width - figura.PointWidth * scala) / 2, riquadroFigura.Y + (riquadroFigura.Height - figura.PointHeight * scala) / 2, figura.PointWidth * scala, figura.PointHeight * scala);
				}
				// With soloImmagine set, no text is drawn, even when there is no image to draw.
				if (!this.soloImmagine && !string.IsNullOrEmpty(this.testo))
				{
					new XTextFormatter(gfx).DrawString(this.testo, new XFont("Arial", 9), XBrushes.Black, riquadroTesto, XStringFormats.TopLeft);
				}
			}
		}
	}
}
