// Stand-in for PDFSignDll, the outside PDF signing SDK, which can't be had here: only what the parts
// call. It checks no licence key; the document is read with PDFsharp to give its page count.
using System.IO;
using PdfSharp.Pdf.IO;

namespace PDFSignDll
{
    public enum BasicSignatureLocation
    {
        DocumentTopRight, DocumentTopCenter, DocumentTopLeft, DocumentBottomRight, DocumentBottomCenter, DocumentBottomLeft
    }

    public class DocumentProperties
    {
        public int NumberOfPages { get; internal set; }
    }

    public class PDFSign
    {
        public PDFSign(string licenseKey)
        {
        }

        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();

        public void LoadPDFDocumentFromFile(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                Load(stream);
        }

        public void LoadPDFDocumentFromArray(byte[] document)
        {
            Load(new MemoryStream(document));
        }

        void Load(Stream stream)
        {
            DocumentProperties.NumberOfPages = PdfReader.Open(stream, PdfDocumentOpenMode.InformationOnly).PageCount;
        }
    }
}
