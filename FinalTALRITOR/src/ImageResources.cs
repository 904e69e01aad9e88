using System.Drawing;

// Stand-in for the hidden images of FormFirmaPDF: blank bitmaps, the size of the buttons' images
// and of the 118x83 logo box.
namespace FinalTALRITOR
{
    internal static class ImageResources
    {
        internal static Image cb() { return new Bitmap(32, 32); }
        internal static Image jc() { return new Bitmap(32, 32); }
        internal static Image cc() { return new Bitmap(118, 83); }
    }
}
