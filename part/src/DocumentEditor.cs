/*
 * Drives a TX Text Control editor that sits on a media document form: it opens, reloads, saves,
 * exports and appends documents, and keeps the form caption and a recent-files list in step. Files
 * whose name ends with the extension in strEstesione are XML packages. On load, XInfoNet reads
 * them into a byte stream, an audio queue and the form's state. On save, SaveXmlPackage writes the
 * document bytes as Base64 together with the XInfoNet state, the playlist file names and a
 * character count. Other files go straight through TextControl Load and Save, with a StreamType
 * picked from the extension. The methods share the current path, stream type, CSS settings, the
 * modified flag and the public isUntitled/isReadOnly flags, which SaveDocument reads to choose
 * between a plain save and a package write.
 */
using System;
using System.IO;
using System.Collections;

using System.Windows.Forms;
using TXTextControl;


using XInfoNet;
using System.Xml;
using TXUtility;
using System.Collections.Specialized;

/// <summary>
/// Holds one form and one text control at a time. Nearly every method uses both, so the constructor
/// or the setters must supply them before any load or save.
/// </summary>
public sealed class DocumentEditor
{

    #region FIELDS

    /// <summary>
    /// Resolved once, on first use of the type. strEstesione is compared against lower-cased file
    /// names, so a match only happens when its text has no capital letters.
    /// </summary>
    private static readonly string strEstesione = ResourceStringResolver.ResolveString(-750130946);
    private static readonly string SeparatorNameFile = ResourceStringResolver.ResolveString(-750130884);
    private static readonly string DescError = ResourceStringResolver.ResolveString(-750130870);
    private static readonly string DescSaveDoc = ResourceStringResolver.ResolveString(-750130084);
    private static readonly string DescMsgNotSavedFile = ResourceStringResolver.ResolveString(-750130430);
    private static readonly string DesReadOlny = ResourceStringResolver.ResolveString(-750130079);
    private static readonly string DesErrNotSaveDocument = ResourceStringResolver.ResolveString(-750130040);
    private static readonly string DescErrSaveDoc = ResourceStringResolver.ResolveString(-750129930);

    /// <summary>
    /// Path of the current document. Empty means no file has been adopted yet, and SaveDocument and
    /// ReloadDocument branch on that.
    /// </summary>
    string m_vStrInputFile = String.Empty;


    /// <summary>
    /// Stream type recorded by the last adopted load or save. SaveDocument reuses it for a plain
    /// save, and ConvertDocumentFormat compares against it to detect a format change.
    /// </summary>
    private StreamType m_vIntStreamType;
    private TextControl m_vtxTextControl;
    private MediaDocumentForm m_vStripMainForm;
    private ToolStripMenuItem m_vTSMenuItemLastUsedFiles;
    /// <summary>
    /// Most recent first; AddRecentFile drops duplicates and TrimRecentFiles caps the count at
    /// m_vInt_max_files.
    /// </summary>
    private StringCollection m_vStrRecentFiles = new StringCollection();
    private int m_vInt_max_files;
    /// <summary>
    /// Set by UpdateTitleModified and AppendDocument; cleared whenever a load or save is adopted as
    /// the current file.
    /// </summary>
    private bool m_vbTextChanged;
    private bool m_vbSuppressPrompt;

    /// <summary>
    /// Copied into SaveSettings before each save and reset to None after each adopted non-package
    /// load.
    /// </summary>
    private CssSaveMode m_vMode;
    private string m_vFileName = String.Empty;

    /// <summary>
    /// Mirrors the text control's EmbeddableFontsOnly setting; ExportDocument refuses PDF output
    /// while this is false.
    /// </summary>
    private bool m_bEmbeddableFontsOnly;

    /// <summary>
    /// Copied into SaveSettings by ExportDocument together with the two passwords below.
    /// </summary>
    private DocumentAccessPermissions m_vIntDocumentAccessPermissions = DocumentAccessPermissions.AllowAll;
    private string m_vStrUserPassword = string.Empty;
    private string m_vStrMasterPassword = string.Empty;

    /// <summary>
    /// Handed to LoadSettings by LoadDocument and ReloadDocument.
    /// </summary>
    private PDFImportSettings m_vIntPDFImportSettings = PDFImportSettings.GenerateTextFrames;

    public bool isImported;
    /// <summary>
    /// True after a package file is loaded or saved; SaveDocument then writes through
    /// SaveXmlPackage instead of TextControl.Save.
    /// </summary>
    public bool isUntitled;
    /// <summary>
    /// When true, SaveDocument asks for confirmation before overwriting the current path.
    /// </summary>
    public bool isReadOnly;

    /// <summary>
    /// Format tag of the package content. ReadFromXml overwrites it by ref during a package load,
    /// and SaveXmlPackage picks the binary format from it. It starts with the same value
    /// LoadDocument falls back to for unknown tags.
    /// </summary>
    public string documentFormat = ResourceStringResolver.ResolveString(-750131186);
    #endregion

    #region CONSTRUCTORS

    /// <summary>
    /// Copies the control's current embeddable-fonts setting so that the field and the control
    /// start out in agreement.
    /// </summary>
    public DocumentEditor(MediaDocumentForm vstrip, TextControl vtxTextControl)
    {
        m_vStripMainForm = vstrip;
        m_vtxTextControl = vtxTextControl;

        // default value LEGALFONTSONLY switch
        m_bEmbeddableFontsOnly = m_vtxTextControl.FontSettings.EmbeddableFontsOnly;

    }


    #endregion

    #region SETTER/GETTER




    public void SetMainForm(MediaDocumentForm vstrip)
    {
        this.m_vStripMainForm = vstrip;
    }
    public void SetTextControl(TextControl vtxtCont)
    {
        this.m_vtxTextControl = vtxtCont;
    }
    /// <summary>
    /// Changes the path only; nothing is loaded. The next SaveDocument or ReloadDocument works on
    /// this path.
    /// </summary>
    public void SetFilePath(string strFileName)
    {
        this.m_vStrInputFile = strFileName;
    }

    /// <summary>
    /// ritorna il path del file che è stato aperto
    /// </summary>
    /// <returns></returns>
    public string GetFilePath()
    {
        return this.m_vStrInputFile;
    }


    public void SetRecentMenuItem(ToolStripMenuItem menuItem)
    {
        this.m_vTSMenuItemLastUsedFiles = menuItem;
    }


    public bool IsModified()
    {
        return this.m_vbTextChanged;
    }
    public void SetModified(bool vbChanged)
    {
        m_vbTextChanged = vbChanged;
    }

    public CssSaveMode GetCssSaveMode()
    {
        return this.m_vMode;
    }
    public void SetCssSaveMode(CssSaveMode vMode)
    {
        m_vMode = vMode;
    }
    public void SetCssFilePath(string strCSSname)
    {
        m_vFileName = strCSSname;
    }

    public string GetCssFilePath()
    {
        return this.m_vFileName;
    }

    public void SetUserPassword(string vStrUserPwd)
    {
        this.m_vStrUserPassword = vStrUserPwd;
    }

    public string GetUserPassword()
    {
        return this.m_vStrUserPassword;
    }

    // get/set MasterPassword
    public void SetMasterPassword(string vStrMasterPwd)
    {
        this.m_vStrMasterPassword = vStrMasterPwd;
    }
    public string GetMasterPassword()
    {
        return this.m_vStrMasterPassword;
    }

    public void SetAccessPermissions(DocumentAccessPermissions value)
    {
        m_vIntDocumentAccessPermissions = value;
    }

    // get/set DocumentAccessPermissions property
    public DocumentAccessPermissions GetAccessPermissions()
    {
        return m_vIntDocumentAccessPermissions;
    }


    // get/set PDFImportSettings property
    public void SetPdfImportSettings(PDFImportSettings value)
    {
        m_vIntPDFImportSettings = value;
    }

    // ritorno l'importSetting
    public PDFImportSettings GetPdfImportSettings()
    {
        return m_vIntPDFImportSettings;
    }
    // get/set EmbeddableFontsOnly property
    public bool GetEmbeddableFontsOnly()
    {
        return m_bEmbeddableFontsOnly;
    }
    /// <summary>
    /// LE5GAK FONT ligth settaggi minimi per salvataggio
    /// </summary>
    /// <param name="value"></param>
    public void SetEmbeddableFontsOnly(bool value)
    {
        // Writes both the field and the control. GetEmbeddableFontsOnly reads the field only, so
        // it cannot see a change made directly on the control.
        m_bEmbeddableFontsOnly = value;
        m_vtxTextControl.FontSettings.EmbeddableFontsOnly = m_bEmbeddableFontsOnly;
    }
    public void SetSuppressPrompt(bool value)
    {
        m_vbSuppressPrompt = value;
    }

    /// <summary>
    /// vbTrack false clears the flag and strips one trailing marker character from the caption.
    /// vbTrack true with vbChanged true sets the flag and appends the marker once; the EndsWith
    /// check stops a second call from adding it again. vbTrack true with vbChanged false clears the
    /// flag but leaves any marker in the caption.
    /// </summary>
    public void UpdateTitleModified(bool vbChanged, bool vbTrack)
    {
        if (!vbTrack)
        {
            m_vbTextChanged = false;
            if (m_vStripMainForm.Text.EndsWith(ResourceStringResolver.ResolveString(-750131196)))
            {
                m_vStripMainForm.Text = m_vStripMainForm.Text.Remove(m_vStripMainForm.Text.Length - 1, 1);
            }
        }
        else if (vbChanged)
        {
            m_vbTextChanged = true;
            if (!m_vStripMainForm.Text.EndsWith(ResourceStringResolver.ResolveString(-750131196)))
            {
                m_vStripMainForm.Text = m_vStripMainForm.Text + ResourceStringResolver.ResolveString(-750131196);
            }
        }
        else
        {
            m_vbTextChanged = false;
        }
    }
    #endregion

    #region INTERNALS


    public bool OpenDocument()
    {
        // An empty name makes LoadDocument show its own open dialog.
        return LoadDocument(String.Empty);
    }
    //carico il file
    public bool LoadDocument(String StrFile)
    {
        // Returns true only when a file was loaded and adopted as the current document. A
        // cancelled dialog or an unmatched extension returns false, and an exception is shown in a
        // message box before returning false.
        Queue codaFileAudio = null;
        string strFile = string.Empty;
        LoadSettings Ls;
        System.Windows.Forms.OpenFileDialog OFiled;


        byte[] streamBytes = null;

        strFile = string.Empty;

        OFiled = new System.Windows.Forms.OpenFileDialog();

        // An empty argument shows the dialog. If the user cancels, strFile stays empty and the
        // method returns false at the end without touching any state.
        if (StrFile.Equals(String.Empty))
        {
            //--*******  COMUNE   **********
            OFiled.Filter =
                "TX Files|*.tx*" +
                "|RTF Files|*.rtf" +
                "|TTX (indici) Files|*.ttx" +
                "|PDF Files|*.pdf" +
                "|TXT Files|*.txt" +
                "|HTML Files|*.htm*" +
                "|XML Files|*.xml" +
                "|SGML Files|*.sgml" +
                "|Word-Dokumente|*.doc" +
                "|Word 2007 Documents|*.docx";
            // FilterIndex is 1-based, so the TX entry is selected first.
            OFiled.FilterIndex = 1;

            if (OFiled.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                strFile = OFiled.FileName;
        }
        else
            strFile = StrFile;

        if (strFile != String.Empty)
        {
            Ls = new LoadSettings();
            Ls.PDFImportSettings = m_vIntPDFImportSettings;
            // Saved so that the final else branch can restore it when no extension matched. An
            // exception leaves isUntitled at false.
            bool blnWasUntitled = isUntitled;
            isUntitled = false;
            isImported = false;


            try
            {
                // The finally block restores the cursor on every path through the try, including
                // an exception.
                m_vStripMainForm.Cursor = Cursors.WaitCursor;


                if (strFile.ToLower().EndsWith(strEstesione))
                {
                    codaFileAudio = new Queue();

                    streamBytes = null;

                    string strFileCronologia = null;
                    string strStrisciata = null;
                    string strTimingStrisciata = null;
                    bool blnZippa = true;
                    int intRows = 0;
                    int intCols = 0;
                    string strParserXML = string.Empty;
                    double dblTimeWork = 0.0;
                    string strLastAudioVideoFilename = string.Empty;
                    double dblLastAudioVideoPosition = 0;
                    int intLastCursorPosition = 0;

                    //VERIFICO SE SONO xINFONET
                    if (XInfoNet.strucXinfoNet.ReadFromXml(strFile, this.m_vStripMainForm.InfoNetState, ref streamBytes, ref codaFileAudio, ref strFileCronologia, ref strStrisciata, ref strTimingStrisciata, ref blnZippa, ref intRows, ref intCols, ref strParserXML, ref dblTimeWork, this.m_vStripMainForm.Monitor, ref documentFormat, ref strLastAudioVideoFilename, ref dblLastAudioVideoPosition, ref intLastCursorPosition, true))
                    {
                        if (documentFormat == ResourceStringResolver.ResolveString(-750130955))
                        {
                            try
                            {
                                // If the internal-format load throws, the same bytes are tried
                                // again as WordprocessingML.
                                m_vtxTextControl.Load(streamBytes, BinaryStreamType.InternalFormat);
                            }
                            catch (Exception)
                            {
                                m_vtxTextControl.Load(streamBytes, BinaryStreamType.WordprocessingML);
                            }
                        }
                        else if (documentFormat == ResourceStringResolver.ResolveString(-750131186))
                        {
                            m_vtxTextControl.Load(streamBytes, BinaryStreamType.WordprocessingML);
                        }
                        else
                        {
                            // An unrecognised tag is replaced with the default, so SaveXmlPackage
                            // later writes this package as WordprocessingML.
                            documentFormat = ResourceStringResolver.ResolveString(-750131186);
                            m_vtxTextControl.Load(streamBytes, BinaryStreamType.WordprocessingML);
                        }
                    }

                    // A playlist is only created when the package listed at least one audio file.
                    if (codaFileAudio.Count > 0)
                    {
                        m_vStripMainForm.CreatePlaylist();
                        m_vStripMainForm.LoadQueueToPlaylist(codaFileAudio);
                    }

                    // Marks the document as a package, so that SaveDocument rewrites it with
                    // SaveXmlPackage.
                    isUntitled = true;
                }
                else if (strFile.ToLower().EndsWith(".rtf"))
                {
                    // These loads go through LoadSettings, whose LoadedFile, LoadedStreamType and
                    // CssFileName are read below. The first extension that matches wins.
                    m_vtxTextControl.Load(strFile, StreamType.RichTextFormat, Ls);
                }
                else if (strFile.ToLower().EndsWith(".ttx"))
                {
                    m_vtxTextControl.Load(strFile, StreamType.InternalUnicodeFormat, Ls);
                }
                else if (strFile.ToLower().EndsWith(".txt"))
                {
                    m_vtxTextControl.Load(strFile, StreamType.WordprocessingML, Ls);
                }
                else if (strFile.ToLower().EndsWith(".xml"))
                {
                    m_vtxTextControl.Load(strFile, StreamType.PlainText, Ls);
                }

                bool blnIsOk = false;

                // A non-package file is adopted from what LoadSettings reports. A package file
                // uses strFile directly because LoadSettings was not involved in reading it.
                if (Ls.LoadedFile != String.Empty && !strFile.ToLower().EndsWith(strEstesione))
                {
                    m_vStrInputFile = Ls.LoadedFile;
                    m_vIntStreamType = Ls.LoadedStreamType;
                    m_vFileName = Ls.CssFileName;
                    m_vMode = CssSaveMode.None;
                    blnIsOk = true;
                }
                else if (strFile.ToLower().EndsWith(strEstesione))
                {
                    m_vStrInputFile = strFile;
                    blnIsOk = true;
                }
                else
                {
                    // No extension matched and nothing was loaded: the document, its path, its
                    // title and its package mode stay as they were.
                    isUntitled = blnWasUntitled;
                }

                if (blnIsOk)
                {
                    // The caption is rebuilt without the modified marker. Unlike ReloadDocument,
                    // this path does not add the file to the recent list.
                    m_vbTextChanged = false;

                    // update the caption for the new file
                    m_vStripMainForm.Text = m_vStripMainForm.ProductName.ToString() + SeparatorNameFile + m_vStrInputFile;
                }

                // give the TX Text Control
                // the focus again
                m_vtxTextControl.Focus();
                return blnIsOk;
            }

            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, DescError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                m_vStripMainForm.Cursor = Cursors.Default;
            }
        }
        return false;
    }

    public bool ReloadDocument()
    {
        // Reads the current path again, or the file the control chooses when there is none, and
        // adopts the result the same way LoadDocument does. It also adds the result to the recent
        // files.
        bool IsOk = false;
        LoadSettings Ls = new LoadSettings();
        Ls.PDFImportSettings = m_vIntPDFImportSettings;

        try
        {
            // loading with the Load method

            if (m_vStrInputFile == String.Empty)
            {
                // With no known path, the flag mask lists every format accepted for this load.
                m_vtxTextControl.Load(StreamType.PlainAnsiText | StreamType.InternalFormat | StreamType.HTMLFormat |
                    StreamType.RichTextFormat | StreamType.PlainText | StreamType.XMLFormat |
                    StreamType.InternalUnicodeFormat | StreamType.MSWord | StreamType.WordprocessingML |
                    StreamType.AdobePDF, Ls);
            }
            else
            {
                // The chain is checked in order and the first matching extension wins. A path that
                // matches none leaves the control untouched, and then only Ls.LoadedFile decides
                // the result.
                if (m_vStrInputFile.ToLower().EndsWith(".rtf"))
                {
                    m_vtxTextControl.Load(m_vStrInputFile, StreamType.RichTextFormat, Ls);
                }
                else if (m_vStrInputFile.ToLower().EndsWith(".ttx"))
                {
                    m_vtxTextControl.Load(m_vStrInputFile, StreamType.InternalUnicodeFormat, Ls);
                }
                else if (m_vStrInputFile.ToLower().EndsWith(".txt"))
                {
                    m_vtxTextControl.Load(m_vStrInputFile, StreamType.WordprocessingML, Ls);
                }
                else if (m_vStrInputFile.ToLower().EndsWith(".doc") || m_vStrInputFile.EndsWith(".xls"))
                {
                    m_vtxTextControl.Load(m_vStrInputFile, StreamType.HTMLFormat, Ls);
                }
                else if (m_vStrInputFile.ToLower().EndsWith(".xml"))
                {
                    m_vtxTextControl.Load(m_vStrInputFile, StreamType.PlainText, Ls);
                }
                else if (m_vStrInputFile.ToLower().EndsWith(ResourceStringResolver.ResolveString(-750130645)))
                {
                    m_vtxTextControl.Load(m_vStrInputFile, StreamType.MSWord, Ls);
                }
                else if (m_vStrInputFile.ToLower().EndsWith(ResourceStringResolver.ResolveString(-750130650)))
                {
                    m_vtxTextControl.Load(m_vStrInputFile, StreamType.InternalFormat, Ls);
                }
                else if (m_vStrInputFile.ToLower().EndsWith(strEstesione))
                {
                    m_vtxTextControl.Load(m_vStrInputFile, StreamType.InternalFormat, Ls);
                }
                else if (m_vStrInputFile.ToLower().EndsWith(ResourceStringResolver.ResolveString(-750130638)))
                {
                    m_vtxTextControl.Load(m_vStrInputFile, StreamType.XMLFormat, Ls);
                }
            }

            // Adoption depends only on LoadSettings reporting a file. A package file loaded
            // through this chain is also adopted this way.
            if (Ls.LoadedFile != String.Empty)
            {
                m_vStrInputFile = Ls.LoadedFile;
                m_vIntStreamType = Ls.LoadedStreamType;
                m_vbTextChanged = false;
                m_vFileName = Ls.CssFileName;
                m_vMode = CssSaveMode.None;
                AddRecentFile(m_vStrInputFile);
                IsOk = true;

                m_vStripMainForm.Text = m_vStripMainForm.ProductName.ToString() + SeparatorNameFile + m_vStrInputFile;
            }

            m_vtxTextControl.Focus();
        }


        catch (Exception exc)
        {
            MessageBox.Show(exc.Message, DescError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            IsOk = false;
        }

        return IsOk;

    }

    // To save a document, we need to handle two
    // cases, the case when the document is first
    // saved ato new document until it is saved with
    // a name, and the case when the document was
    // loaded and can be saved without a name
    // argument

    public void SaveDocument()
    {
        // Holds the package path written in this call and becomes the current path when isUntitled
        // is set. It stays empty if the dialog is cancelled.
        string vFilePath = string.Empty;
        try
        {


            // After the save, SavedFile and SavedStreamType tell which file and format were
            // actually written.
            SaveSettings Ss = new SaveSettings();
            Ss.CssFileName = m_vFileName;
            Ss.CssSaveMode = m_vMode;

            // Shown only for a package document that has no path yet.
            System.Windows.Forms.SaveFileDialog SFiled = new System.Windows.Forms.SaveFileDialog();
            SFiled.Filter =

            "TX Files|*.tx*" +
            "|RTF Files|*.rtf" +
             "|TXT Files|*.txt" +
            "|PDF Files|*.pdf";
            SFiled.FilterIndex = 1;
            SFiled.DefaultExt = ".txxml";

            // A path that is null or empty with a normal document lets the control choose through
            // the flag-mask Save. The same case with a package asks for a name and writes a
            // package. A known path with a package rewrites the package in place. A known path
            // otherwise saves with the stored stream type, asking for confirmation first when
            // isReadOnly is set.
            if (m_vStrInputFile != null)
            {
                if (m_vStrInputFile != String.Empty)
                {
                    if (!isUntitled)
                    {
                        if (!isReadOnly)
                        {
                            m_vtxTextControl.Save(m_vStrInputFile, m_vIntStreamType, Ss);
                            isUntitled = false;// file eventualmente salvato come
                        }
                        else //non ho salvato nessun file
                        {
                            // Cancelling saves nothing and keeps isReadOnly, so the flow below
                            // ends in the read-only message.
                            if (MessageBox.Show(DescMsgNotSavedFile, DescSaveDoc, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                            {
                                m_vtxTextControl.Save(m_vStrInputFile, m_vIntStreamType, Ss);
                                isReadOnly = false;// file eventualmente salvato come
                            }

                        }
                    }
                    else
                    {

                        SaveXmlPackage(m_vStrInputFile);
                        vFilePath = m_vStrInputFile;
                        isUntitled = true;

                    }
                }
                else
                {
                    if (!isUntitled)
                    {
                        m_vtxTextControl.Save((StreamType.PlainAnsiText | StreamType.InternalFormat | StreamType.HTMLFormat | StreamType.RichTextFormat | StreamType.PlainText | StreamType.XMLFormat | StreamType.InternalUnicodeFormat | StreamType.WordprocessingML), Ss);
                    }
                    else
                    {
                        if (DialogResult.OK == SFiled.ShowDialog())
                        {
                            SaveXmlPackage(SFiled.FileName);
                            vFilePath = SFiled.FileName;
                        }
                    }
                }
            }
            else
            {
                if (!isUntitled)
                {
                    m_vtxTextControl.Save((StreamType.PlainAnsiText | StreamType.InternalFormat | StreamType.HTMLFormat | StreamType.RichTextFormat | StreamType.PlainText | StreamType.XMLFormat | StreamType.InternalUnicodeFormat | StreamType.WordprocessingML), Ss);
                }
                else
                {
                    if (DialogResult.OK == SFiled.ShowDialog())
                    {
                        SaveXmlPackage(SFiled.FileName);
                        vFilePath = SFiled.FileName;
                    }
                }
            }



            // After a plain save the path and stream type are adopted from SaveSettings. A package
            // takes vFilePath instead. Otherwise isReadOnly chooses between an information message
            // and a warning.
            if (Ss.SavedFile != String.Empty && !isUntitled)
            {
                m_vStrInputFile = Ss.SavedFile;

                // save the used stream type so that the
                // SaveAs method can use it as default
                m_vIntStreamType = Ss.SavedStreamType;
                m_vbTextChanged = false;

                m_vStripMainForm.Text = m_vStripMainForm.ProductName.ToString() + SeparatorNameFile + m_vStrInputFile;
                AddRecentFile(m_vStrInputFile);
            }
            else
                if (isUntitled)
            {
                m_vStrInputFile = vFilePath;
                m_vbTextChanged = false;

                m_vStripMainForm.Text = m_vStripMainForm.ProductName.ToString() + SeparatorNameFile + m_vStrInputFile;
                AddRecentFile(m_vStrInputFile);
            }
                else
                    if (this.isReadOnly)
            {
                m_vbTextChanged = false;
                // The modified flag is cleared here too, although nothing was written in this
                // branch.
                MessageBox.Show(DesReadOlny, DescSaveDoc, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
                    else //non ho salvato
            {
                MessageBox.Show(DesErrNotSaveDocument, DescSaveDoc, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        catch (Exception exc)
        {
            MessageBox.Show(exc.Message, DescErrSaveDoc, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }


    public void SaveXmlPackage(string strFile)
    {
        int intAttachment = 0;
        // A null encoding makes XmlTextWriter write UTF-8.
        XmlTextWriter xmlWriter = new XmlTextWriter(strFile, null);
        xmlWriter.Formatting = System.Xml.Formatting.Indented;
        xmlWriter.Indentation = 5;
        xmlWriter.WriteStartDocument();
        xmlWriter.WriteComment(ResourceStringResolver.ResolveString(-750129875));
        xmlWriter.WriteStartElement(ResourceStringResolver.ResolveString(-750129838), documentFormat.ToString());

        xmlWriter.WriteStartElement(ResourceStringResolver.ResolveString(-750129819));
        byte[] streamBytes = null;
        // documentFormat must hold one of the two compared values, or streamBytes stays null when
        // it reaches WriteBase64. LoadDocument's fallback and the field initializer both keep it
        // on a known value.
        if (documentFormat == ResourceStringResolver.ResolveString(-750130955))
        {
            m_vtxTextControl.Save(out streamBytes, BinaryStreamType.InternalFormat);
        }
        if (documentFormat == ResourceStringResolver.ResolveString(-750131186))
        {
            m_vtxTextControl.Save(out streamBytes, BinaryStreamType.WordprocessingML);
        }
        xmlWriter.WriteBase64(streamBytes, 0, streamBytes.Length);
        xmlWriter.WriteEndElement();

        #region XINFO NET lib write
        xmlWriter.WriteStartElement(ResourceStringResolver.ResolveString(-750129801));
        // The XInfoNet library writes its own elements for the form's state inside this wrapper.
        XInfoNet.strucXinfoNet.WriteInXml(xmlWriter, m_vStripMainForm.InfoNetState, 0.0);
        xmlWriter.WriteEndElement();
        #endregion

        xmlWriter.WriteStartElement(ResourceStringResolver.ResolveString(-750129787));
        // The counter advances for every playlist entry, even a missing file, so element suffixes
        // can skip numbers. For entries A (present), B (missing) and C (present), the suffixes are
        // 1 and 3. Only the file name is stored, without its directory.
        Queue codaAttachment = m_vStripMainForm.BuildQueueFromPlaylist();
        foreach (object objAttachment in codaAttachment)
        {
            intAttachment++;
            string strAttachment = objAttachment.ToString();
            if (File.Exists(strAttachment))
            {
                xmlWriter.WriteElementString(ResourceStringResolver.ResolveString(-750129746) + intAttachment.ToString(), Path.GetFileName(strAttachment));
            }
        }
        xmlWriter.WriteEndElement();

        xmlWriter.WriteStartElement(ResourceStringResolver.ResolveString(-750129754));
        xmlWriter.WriteEndElement();

        // The count from FormStatistiche becomes the text of the last child of the root.
        int intCharCount = new FormStatistiche(m_vtxTextControl).ContaCarattericonSpazi(m_vtxTextControl);
        xmlWriter.WriteElementString(ResourceStringResolver.ResolveString(-750129718), intCharCount.ToString());

        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndDocument();
        // Closing flushes the indented output to strFile.
        xmlWriter.Close();
    }


    public void SaveDocumentAs()
    {
        try
        {
            // A package extension writes a package and sets isUntitled. Any other name needs
            // confirmation, is saved with a StreamType picked from its extension, and is then
            // reloaded.
            System.Windows.Forms.SaveFileDialog SFiled = new System.Windows.Forms.SaveFileDialog();
            SFiled.Filter = ResourceStringResolver.ResolveString(-750129710);
            SFiled.FilterIndex = 1;
            SFiled.DefaultExt = ".txxml";

            if (SFiled.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string strFile = SFiled.FileName;

                if (strFile.ToLower().EndsWith(strEstesione))
                {
                    SaveXmlPackage(strFile);
                    m_vStrInputFile = strFile;
                    m_vbTextChanged = false;

                    m_vStripMainForm.Text = m_vStripMainForm.ProductName.ToString() + SeparatorNameFile + m_vStrInputFile;
                    AddRecentFile(m_vStrInputFile);
                    isUntitled = true;
                }
                else
                {
                    SaveSettings Ss = new SaveSettings();
                    Ss.CssFileName = m_vFileName;
                    Ss.CssSaveMode = m_vMode;

                    // Cancel leaves the file unwritten and all state unchanged.
                    if (MessageBox.Show(ResourceStringResolver.ResolveString(-750129488), DescSaveDoc, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        if (strFile.ToLower().EndsWith(".rtf"))
                        {
                            m_vtxTextControl.Save(strFile, StreamType.RichTextFormat, Ss);
                        }
                        else if (strFile.ToLower().EndsWith(".ttx"))
                        {
                            m_vtxTextControl.Save(strFile, StreamType.InternalUnicodeFormat, Ss);
                        }
                        else if (strFile.ToLower().EndsWith(".txt"))
                        {
                            m_vtxTextControl.Save(strFile, StreamType.WordprocessingML, Ss);
                        }
                        else if (strFile.ToLower().EndsWith(".xml"))
                        {
                            m_vtxTextControl.Save(strFile, StreamType.PlainText, Ss);
                        }
                        else if (strFile.ToLower().EndsWith(".doc") || strFile.EndsWith(".xls"))
                        {
                            m_vtxTextControl.Save(strFile, StreamType.HTMLFormat, Ss);
                        }
                        else if (strFile.ToLower().EndsWith(ResourceStringResolver.ResolveString(-750130650)))
                        {
                            m_vtxTextControl.Save(strFile, StreamType.InternalFormat, Ss);
                        }
                        else
                        {
                            // An extension outside the chain is refused before anything is written
                            // or reset.
                            MessageBox.Show(DesErrNotSaveDocument, DescSaveDoc, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // Reloading from the file just written makes the editor show what the
                        // chosen format kept. It then clears both flags because the document is
                        // now a plain file.
                        m_vtxTextControl.ResetContents();
                        m_vtxTextControl.Load(strFile, Ss.SavedStreamType);
                        m_vIntStreamType = Ss.SavedStreamType;
                        m_vStrInputFile = strFile;
                        m_vbTextChanged = false;

                        m_vStripMainForm.Text = m_vStripMainForm.ProductName.ToString() + SeparatorNameFile + m_vStrInputFile;
                        AddRecentFile(m_vStrInputFile);
                        isUntitled = false;
                        isReadOnly = false;
                    }
                }
            }
        }
        catch (Exception exc)
        {
            MessageBox.Show(exc.Message, DescErrSaveDoc, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }


    public void ConvertDocumentFormat()
    {
        // Lets the control choose a file and format. Only when the saved stream type differs from
        // the current one is the editor reloaded from the new file and switched to it.
        SaveSettings Ss = new SaveSettings();
        Ss.CssFileName = m_vFileName;
        Ss.CssSaveMode = m_vMode;

        m_vtxTextControl.Save((StreamType.PlainAnsiText | StreamType.InternalFormat | StreamType.HTMLFormat | StreamType.RichTextFormat | StreamType.PlainText | StreamType.XMLFormat | StreamType.InternalUnicodeFormat | StreamType.WordprocessingML), Ss);

        if (Ss.SavedFile != String.Empty)
        {
            // When the format is unchanged the saved file is not adopted, so the current path
            // stays the same.
            if (m_vIntStreamType != Ss.SavedStreamType)
            {
                DialogResult result = DialogResult.OK;

                // Only the HTML and the two plain-text formats ask first. Cancel keeps the old
                // path and content, although the file has already been written.
                if (Ss.SavedStreamType == StreamType.HTMLFormat || Ss.SavedStreamType == StreamType.PlainText || Ss.SavedStreamType == StreamType.PlainAnsiText)
                {
                    result = MessageBox.Show(ResourceStringResolver.ResolveString(-750129162), ResourceStringResolver.ResolveString(-750132975), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                }

                if (result == DialogResult.OK)
                {
                    m_vtxTextControl.ResetContents();
                    m_vtxTextControl.Load(Ss.SavedFile, Ss.SavedStreamType);
                    m_vStrInputFile = Ss.SavedFile;
                    m_vIntStreamType = Ss.SavedStreamType;
                    m_vbTextChanged = false;

                    m_vStripMainForm.Text = m_vStripMainForm.ProductName.ToString() + SeparatorNameFile + m_vStrInputFile;
                    AddRecentFile(m_vStrInputFile);
                }
            }
        }
    }


    public void ExportDocument()
    {
        SaveSettings Ss = new SaveSettings();
        // The passwords and permissions travel in the SaveSettings for whichever format is chosen
        // below.
        Ss.UserPassword = m_vStrUserPassword;
        Ss.MasterPassword = m_vStrMasterPassword;
        Ss.DocumentAccessPermissions = m_vIntDocumentAccessPermissions;

        System.Windows.Forms.SaveFileDialog SFiled = new System.Windows.Forms.SaveFileDialog();
        SFiled.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        SFiled.CheckPathExists = true;
        SFiled.DefaultExt = ".tx";
        SFiled.FileName = string.Empty;

        SFiled.Filter =

        "Word-Dokumente|*.doc" +
        "|PDF Files|*.pdf" +
        "|CSS Files|*.css";
        SFiled.FilterIndex = 1;

        try
        {
            // The single & evaluates both sides, so FileName is checked even after a cancelled
            // dialog.
            if (SFiled.ShowDialog() == System.Windows.Forms.DialogResult.OK & SFiled.FileName.Length >= 1)
            {
                // Every image in the document gets the same export filter index and a quality of
                // 100 before any format is written.
                foreach (TXTextControl.Image img in m_vtxTextControl.Images)
                {
                    //valori predefiniti
                    img.ExportFilterIndex = 4;
                    img.ExportCompressionQuality = 100;
                }


                // FilterIndex is 1-based and follows the position in the dialog filter, not the
                // extension typed.
                switch (SFiled.FilterIndex)
                {
                    case 1:
                        m_vtxTextControl.Save(SFiled.FileName,
                            TXTextControl.StreamType.MSWord, Ss);
                        break;
                    case 2:
                        {
                            // Checks the field, not the control, so the setting must have been
                            // changed through SetEmbeddableFontsOnly.
                            if (!this.m_bEmbeddableFontsOnly)
                            {

                                string message =
                                    "The TX Text Control font settings are not LEGALFONTSONLY."
                                    + Environment.NewLine
                                    + "For import/export of PDF documents you have to set the"
                                    + Environment.NewLine
                                    + "TX Text Control to LEGALFONTSONLY compatible settings.";

                                MessageBox.Show(message, "Convert failed",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            m_vtxTextControl.Save(SFiled.FileName,
                                TXTextControl.StreamType.AdobePDF, Ss);
                        }
                        break;
                    case 3:
                        m_vtxTextControl.Save(SFiled.FileName,
                            TXTextControl.StreamType.CascadingStyleSheet, Ss);
                        break;
                }

            }

        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.Message, DescErrSaveDoc, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }


    // Append a document to the end of the
    // document currently opened
    public void AppendDocument()
    {
        // Adds the chosen file after the current content, starting a new section. The path,
        // caption and stream type stay as they were.
        LoadSettings Ap = new LoadSettings();

        m_vtxTextControl.Append((StreamType.PlainAnsiText | StreamType.InternalFormat | StreamType.HTMLFormat | StreamType.RichTextFormat | StreamType.PlainText | StreamType.XMLFormat | StreamType.InternalUnicodeFormat | StreamType.WordprocessingML), Ap,
            AppendSettings.StartWithNewSection);

        if (Ap != null)
        {
            // The document counts as modified only when a file was actually appended. The caption
            // marker is left to UpdateTitleModified.
            if (Ap.LoadedFile != string.Empty)
            {
                m_vbTextChanged = true;
            }
        }
    }

    public void RefreshRecentMenu()
    {
    }

    private void AddRecentFile(string strFile)
    {
        // Inserts at the front, then scans from the back and removes each entry that also appears
        // earlier, so the newest copy survives. For [b, a, c] plus a, the list becomes [a, b, a,
        // c]; the a at index 2 matches index 0 and is removed, giving [a, b, c]. The comparison is
        // case-sensitive.
        m_vStrRecentFiles.Insert(0, strFile);

        for (int intLast = m_vStrRecentFiles.Count - 1; intLast > 0; intLast--)
        {
            for (int intFirst = 0; intFirst < intLast; intFirst++)
            {
                if (m_vStrRecentFiles[intLast] == m_vStrRecentFiles[intFirst])
                {
                    m_vStrRecentFiles.RemoveAt(intLast);
                    break;
                }
            }
        }

        TrimRecentFiles();
        RefreshRecentMenu();
    }

    private void TrimRecentFiles()
    {
        // Removes entries from the end down to index m_vInt_max_files, keeping the first
        // m_vInt_max_files. With a limit of 4 and 6 entries, indices 5 and 4 go. With a limit of 0
        // the list is emptied.
        for (int intIndex = m_vStrRecentFiles.Count - 1; intIndex > m_vInt_max_files - 1; intIndex--)
        {
            m_vStrRecentFiles.RemoveAt(intIndex);
        }
    }

    public void RefreshRecentFiles()
    {
        // Delegates to RefreshRecentMenu, which AddRecentFile also calls after every change.
        RefreshRecentMenu();
    }
    #endregion

}
