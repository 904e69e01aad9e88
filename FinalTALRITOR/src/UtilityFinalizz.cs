using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;
using DevExpress.XtraRichEdit;
using PDFSignDll;

namespace FinalTALRITOR
{
    public class UtilityFinalizz
    {
        public UtilityFinalizz()
        {
        }

        /// <summary>
        /// CONTROLLO PDF CONTATORE
        /// </summary>
        public static int ControlloJavaContatorePDF(string pathaJAVA7,string nomefile, string nomefilejar,bool showmessagebox)
        {

            // Checked before starting the process, so a missing file never launches Java.
            if (!System.IO.File.Exists(nomefile))
            {
                return -2;
            }

            // Return codes: the count (>= 0) on success, -1 for an exception or unparsable output,
            // -2 if the file is not found, -3 for no output (including a timeout), -4 for a
            // negative count.
            int result = -1;

            string strError = "";
            string strOutput = "";

            try
            {
                string strPath = @pathaJAVA7 + @"""";
                string arguments = "-jar \"" + @nomefilejar + "\" \"" + @nomefile + "\"";
                ProcessStartInfo psi = new ProcessStartInfo(strPath, arguments);
                psi.CreateNoWindow = true;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                // UseShellExecute must be false for stdout and stderr redirection to be allowed.
                psi.UseShellExecute = false;
                psi.ErrorDialog = false;

                Process process = new Process();
                process.StartInfo = psi;

                TimeSpan span = TimeSpan.FromSeconds(240);

                using (Process p = process)
                {
                    StringBuilder outputBuilder = new StringBuilder();
                    StringBuilder errorBuilder = new StringBuilder();
                    using (AutoResetEvent errorWaitHandle = new AutoResetEvent(false))
                    {
                        using (AutoResetEvent outputWaitHandle = new AutoResetEvent(false))
                        {
                            // Lines are appended without separators, so output "12" followed by
                            // "3" is read as 123.
                            DataReceivedEventHandler OutputDataReceived = (sender, e) =>
                            {
                                if (e.Data == null) outputWaitHandle.Set();
                                else outputBuilder.Append(e.Data);
                            };

                            DataReceivedEventHandler ErrorDataReceived = (sender, e) =>
                            {
                                if (e.Data == null) errorWaitHandle.Set();
                                else errorBuilder.Append(e.Data);
                            };
                            p.OutputDataReceived += OutputDataReceived;
                            p.ErrorDataReceived += ErrorDataReceived;

                            p.Start();

                            p.BeginOutputReadLine();
                            p.BeginErrorReadLine();

                            // The null-data events mark the end of each redirected stream. Waiting
                            // on them after WaitForExit makes sure the async handlers have
                            // appended all output. Each of the three waits gets its own 240 s, so
                            // a slow tool can hold the caller up to 720 s. If any wait times out,
                            // strOutput stays empty and the result is -3; a tool still running is
                            // killed, and its streams are let end before the handles go.
                            if (p.WaitForExit((int)span.TotalMilliseconds) && outputWaitHandle.WaitOne(span) && errorWaitHandle.WaitOne(span))
                            {
                                // Process Exited within a reasonable time
                                strOutput = outputBuilder.ToString();
                                strError = errorBuilder.ToString();
                            }
                            else if (!p.HasExited)
                            {
                                p.Kill();
                                p.WaitForExit();
                            }

                        }
                    }
                }

                // VERIFICO CHE LA STRINGA SIA UN NUMERO E LA ASSEGNO
                strOutput = strOutput.Trim();
                if (!string.IsNullOrWhiteSpace(strOutput))
                {
                    // Non-numeric or out-of-range output throws here and ends as -1 from the
                    // catch.
                    int intout = Int32.Parse(strOutput);

                    if (intout >= 0)
                    {
                        result = intout;
                    }
                    else
                    {
                        result = -4;
                    }
                }
                else
                {
                    // The warning is shown only when stdout is empty and stderr has text; the
                    // result is -3 either way.
                    if (showmessagebox)
                    {
                        if (!string.IsNullOrWhiteSpace(strError))
                        {
                            string MessMost = "ERRORE:" + strError;
                            System.Windows.Forms.MessageBox.Show(null, MessMost, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                        }

                    }
                    result = -3;
                }

            }
            catch (Exception ex)
            {
                result = -1;
            }



            return result;
        }


        /// <summary>
        /// Runs both libraries on the same PDF and the same exported RTF so their page counts can
        /// be compared. Each call overwrites numpages, and the results are discarded. LoadDocument
        /// throws if the RTF path does not exist.
        /// </summary>
        public static void testAllPdfMethodsFile()
        {
            string ss = @"c:\iso\braretro\ft\FatturaNEW.pdf";
            string arc = @"c:\iso\braretro\ft\ArchivioReport.rtf";
            int numpages;



            ControllaFileAccessibileEContaPagine_PdfSharp(ss, out numpages);
            ControllaFileAccessibileEContaPagine_iPDFSign(ss, out numpages);


            // CARICO ARCHIVIO PER TEST
            DevExpress.XtraRichEdit.RichEditControl rt = new DevExpress.XtraRichEdit.RichEditControl();
            rt.LoadDocument(arc);
            ContaPagineDiRichEdit_PdfSharp(rt, out numpages);
            ContaPagineDiRichEdit_iPDFSign(rt, out numpages);
        }

        /// <summary>
        /// metodo usato per controllare che un file fisico PDF esiste e sia accessibile e nel caso ritorna il numero di pagine come parametro di uscita
        /// </summary>
        public static bool ControllaFileAccessibileEContaPagine_PdfSharp(string ss, out int NumPages)
        {
            PdfSharp.Pdf.PdfDocument pdfDoc = null;
            try
            {
                // InformationOnly opens the file to read its metadata and page count without
                // preparing it for modification.
                pdfDoc = PdfSharp.Pdf.IO.PdfReader.Open(ss, PdfSharp.Pdf.IO.PdfDocumentOpenMode.InformationOnly);
                NumPages = pdfDoc.Pages.Count;
                return true;
            }
            catch
            {
                // Any failure, such as a missing, locked or unreadable file, gives false with 0
                // pages, so callers must check the return value rather than the count.
                NumPages = 0;
                return false;
            }

        }

        /// <summary>
        /// metodo usato per controllare in input un oggetto richedit e caricarlo in un file pdfsharp per controllarne il numero di pagine.
        /// </summary>
        public static bool ContaPagineDiRichEdit_PdfSharp(RichEditControl re, out int NumPages)
        {
            try
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    re.ExportToPdf(ms);
                    ms.Flush();
                    PdfSharp.Pdf.PdfDocument pdfDoc = null;
                    pdfDoc = PdfSharp.Pdf.IO.PdfReader.Open(ms, PdfSharp.Pdf.IO.PdfDocumentOpenMode.InformationOnly);
                    NumPages = pdfDoc.Pages.Count;
                    return true;
                }

            }
            catch
            {
                NumPages = 0;
                return false;
            }
        }

        /// <summary>
        /// metodo usato per controllare che un file fisico PDF esiste e sia accessibile e nel caso ritorna il numero di pagine come parametro di uscita
        /// </summary>
        public static bool ControllaFileAccessibileEContaPagine_iPDFSign(string ss, out int NumPages)
        {
            // Created outside the try, so a constructor failure propagates to the caller instead
            // of returning false.
            PDFSign oPDFSign = new PDFSign("licensekey");
            try
            {
                oPDFSign.LoadPDFDocumentFromFile(ss);
                NumPages = oPDFSign.DocumentProperties.NumberOfPages;
                return true;
            }
            catch
            {
                NumPages = 0;
                return false;
            }

        }

        /// <summary>
        /// metodo usato per controllare in input un oggetto richedit e caricarlo in un file iPDFSign per controllarne il numero di pagine.
        /// </summary>
        public static bool ContaPagineDiRichEdit_iPDFSign(RichEditControl re, out int NumPages)
        {
            try
            {
                PDFSign oPDFSign = new PDFSign("licensekey");
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    re.ExportToPdf(ms);
                    ms.Flush();

                    // ToArray copies the whole buffer regardless of the stream position.
                    oPDFSign.LoadPDFDocumentFromArray(ms.ToArray());
                    NumPages = oPDFSign.DocumentProperties.NumberOfPages;
                    return true;
                }
            }
            catch
            {
                NumPages = 0;
                return false;
            }
        }
    }
}
