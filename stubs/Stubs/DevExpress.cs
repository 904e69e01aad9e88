// Stand-in for DevExpress XtraRichEdit, which can't be had here: only the members the parts call.
// RichEditDocumentServer saves an empty document (as RTF, whatever the format asked).
// RichEditControl is a RichTextBox that loads a document (RTF or plain text) and exports its text
// as a PDF through PDFsharp, a line at a time on A4 pages.
using System;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Doc, OpenXml }

    public class RichEditDocumentServer : IDisposable
    {
        public void SaveDocument(string fileName, DocumentFormat format)
        {
            File.WriteAllText(fileName, @"{\rtf1\ansi }");
        }

        public void Dispose()
        {
        }
    }

    public class RichEditControl : RichTextBox
    {
        public void LoadDocument(string fileName)
        {
            string content = File.ReadAllText(fileName);
            if (content.StartsWith(@"{\rtf"))
                Rtf = content;
            else
                Text = content;
        }

        public void ExportToPdf(Stream stream)
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
            var document = new PdfDocument();
            var font = new XFont("Arial", 11);
            XGraphics gfx = null;
            double y = 0, margin = 50;
            foreach (string line in Text.Split('\n'))
            {
                if (gfx == null || y > gfx.PageSize.Height - margin)
                {
                    gfx?.Dispose();
                    gfx = XGraphics.FromPdfPage(document.AddPage());
                    y = margin;
                }
                gfx.DrawString(line, font, XBrushes.Black, margin, y, XStringFormats.TopLeft);
                y += font.GetHeight();
            }
            gfx.Dispose();
            document.Save(stream, false);
        }
    }
}
