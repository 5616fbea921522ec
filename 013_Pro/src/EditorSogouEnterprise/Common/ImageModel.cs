/*
 * Holds one image as a WPF bitmap, its raw bytes, a file path and an existence flag.
 */
using System.Windows.Media.Imaging;

namespace Pro.EditorSogouEnterprise.Common
{
    class ImageModel
    {
        public BitmapImage vBitimage { get; set; }
        public byte[] Bytestream { get; set; }

        public bool IsExist { get; set; }
        public string ImagePath { get; set; }
    }
}
