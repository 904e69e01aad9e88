using System;
using TXTextControl;

namespace TXUtility
{
    /// <summary>
    /// Statistiche del documento.
    /// </summary>
    public class FormStatistiche
    {
        public FormStatistiche(TextControl textControl)
        {
        }

        /// <summary>
        /// Numero di caratteri del documento, spazi compresi, senza gli a capo.
        /// </summary>
        public int ContaCarattericonSpazi(TextControl textControl)
        {
            return textControl.Text.Replace("\r", string.Empty).Replace("\n", string.Empty).Length;
        }
    }
}
