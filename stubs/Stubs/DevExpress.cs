// Stand-in for DevExpress XtraRichEdit, which can't be had here: only the members the parts call.
// RichEditDocumentServer saves an empty document (as RTF, whatever the format asked).
using System;
using System.IO;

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
}
