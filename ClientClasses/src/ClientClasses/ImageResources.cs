/*
 * Supplies fixed-size blank bitmaps as shared static images: 37 by 37 for the two logos, and 24 by
 * 24 or 16 by 16 for the others.
 */
using System.Drawing;

// Stand-in for the hidden images of ClientConnect: blank bitmaps, the buttons' and the logo's size.
namespace ClientClasses
{
    /// <summary>
    /// Each field is created once, when the class is first used, and every caller gets the same
    /// Image object. Disposing one therefore affects all its users.
    /// </summary>
    internal static class ImageResources
    {
        internal static readonly Image logo_gray = new Bitmap(37, 37);
        internal static readonly Image logo_green = new Bitmap(37, 37);
        internal static readonly Image download = new Bitmap(24, 24);
        internal static readonly Image correzione = new Bitmap(24, 24);
        internal static readonly Image upload = new Bitmap(24, 24);
        internal static readonly Image scarica = new Bitmap(16, 16);
        internal static readonly Image togli_assegnazione = new Bitmap(16, 16);
        internal static readonly Image cartella = new Bitmap(16, 16);
        internal static readonly Image allegato = new Bitmap(16, 16);
        internal static readonly Image allegato_utenza = new Bitmap(16, 16);
        internal static readonly Image refresh = new Bitmap(24, 24);
        internal static readonly Image settings = new Bitmap(24, 24);
    }
}
