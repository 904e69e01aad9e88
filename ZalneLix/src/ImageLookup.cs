using System.Drawing;

// Stand-in for the hidden images of FormSettings: blank 32x32 bitmaps, the size of its picture boxes.
namespace ZalneLix
{
    internal static class ImageLookup
    {
        internal static Image bx() { return new Bitmap(32, 32); }
        internal static Image ch() { return new Bitmap(32, 32); }
        internal static Image cl() { return new Bitmap(32, 32); }
        internal static Image bt() { return new Bitmap(32, 32); }
    }
}
