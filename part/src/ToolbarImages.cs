using System.Drawing;

// Stand-in for the hidden toolbar images of the viewer: blank 32x32 bitmaps.
internal static class ToolbarImages
{
    internal static Image kh() { return new Bitmap(32, 32); }
    internal static Image hi() { return new Bitmap(32, 32); }
    internal static Image hj() { return new Bitmap(32, 32); }
    internal static Image hk() { return new Bitmap(32, 32); }
}
