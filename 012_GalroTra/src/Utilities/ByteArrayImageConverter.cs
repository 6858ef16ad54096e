/*
 * Converts an Image to BMP-encoded bytes through a memory stream and reads such bytes back into an
 * Image, so any source format is stored as BMP.
 */
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace GalroTra.Utilities
{
    public static class ByteArrayImageConverter
    {
        public static byte[] ToByteArray(Image image)
        {
            MemoryStream s = new MemoryStream();
            image.Save(s, ImageFormat.Bmp);

            return s.ToArray();
        }

        public static Image FromByteArray(byte[] bytes)
        {
           MemoryStream s = new MemoryStream(bytes);
           return Image.FromStream(s);
        }
    }
}
