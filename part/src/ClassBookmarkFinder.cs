using System;
using System.Collections.Generic;
using TXTextControl;

namespace TXUtility
{
    /// <summary>
    /// Keeps the document targets of the loaded document, in document order, and finds the time
    /// bookmarks that tie the text to the playing media.
    /// </summary>
    public class ClassBookmarkFinder
    {
        private List<DocumentTarget> arrBookmarks = new List<DocumentTarget>();

        /// <summary>
        /// Reads the document targets again; call it after each load.
        /// </summary>
        public void getAllBookmark(TextControl textControl1)
        {
            arrBookmarks = new List<DocumentTarget>();
            foreach (object objTargetField in textControl1.DocumentTargets)
            {
                arrBookmarks.Add((DocumentTarget)objTargetField);
            }
            arrBookmarks.Sort((a, b) => a.Start.CompareTo(b.Start));
        }

        /// <summary>
        /// Returns the last time bookmark at or before the zero-based text position, with the name
        /// of its media file; null and null when there is none.
        /// </summary>
        public DocumentTarget findBookmarkFromPosition(int textPosition, out string mediaFileName)
        {
            DocumentTarget objFound = null;
            mediaFileName = null;

            foreach (DocumentTarget objDT in arrBookmarks)
            {
                if (objDT.Start - 1 > textPosition) break;
                if (MediaDocumentForm.IsTimeBookmark(objDT))
                {
                    MediaDocumentForm.ParseBookmarkTime(objDT, out mediaFileName);
                    objFound = objDT;
                }
            }

            return objFound;
        }

        /// <summary>
        /// Returns the first time bookmark for the playing file whose start is after dblPos, in
        /// document order; objLastDT ends as the last time bookmark seen before it, from any file. Null
        /// when no later bookmark exists.
        /// </summary>
        public DocumentTarget findCurrentInterval(double dblPos, string strPlayingName, out DocumentTarget objLastDT)
        {
            DocumentTarget objDT = null;
            objLastDT = null;

            foreach (object objTargetField in arrBookmarks)
            {
                objDT = (DocumentTarget)objTargetField;
                if (MediaDocumentForm.IsTimeBookmark(objDT))
                {
                    // start位置わかる
                    string strMedFileName;
                    double dblMedPosition = MediaDocumentForm.ParseBookmarkTime(objDT, out strMedFileName);

                    if (strMedFileName == strPlayingName)
                    {
                        if (dblPos < dblMedPosition)
                            return objDT;  // 渡したポジションの次の位置にあるドキュメントターゲットを返す
                    }

                    //  戻るのリンクとして、手前のリンクを保存しておく

                    objLastDT = objDT;
                }
            }

            return null;
        }
    }
}
