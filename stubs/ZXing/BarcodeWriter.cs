// Stand-in for ZXing.BarcodeWriter, the System.Drawing binding of ZXing.Net that its builds for
// .NET Framework carry and its builds for .NET lack: a BarcodeWriter<Bitmap> whose renderer draws
// the code's BitMatrix (computed by ZXing.Net itself) as a black-on-white Bitmap.
using System.Drawing;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing
{
    public class BarcodeWriter : BarcodeWriter<Bitmap>
    {
        public BarcodeWriter()
        {
            Renderer = new BitmapRenderer();
        }

        private class BitmapRenderer : IBarcodeRenderer<Bitmap>
        {
            public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content)
            {
                return Render(matrix, format, content, null);
            }

            public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
            {
                var bitmap = new Bitmap(matrix.Width, matrix.Height);
                for (int y = 0; y < matrix.Height; y++)
                {
                    for (int x = 0; x < matrix.Width; x++)
                    {
                        bitmap.SetPixel(x, y, matrix[x, y] ? Color.Black : Color.White);
                    }
                }
                return bitmap;
            }
        }
    }
}
