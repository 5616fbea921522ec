/*
 * Holds one photo's state: a WPF bitmap, an existence flag, and raw image bytes and a file path
 * reachable only through paired Set/Get methods.
 */
using System.Windows.Media.Imaging;

namespace App.Photos
{
    internal class PhotoItem
    {
        public BitmapImage vBitimage { get; set; }

        /// <summary>
        /// Keeps the caller's array reference without copying, so later changes to that array show
        /// up in GetImageData.
        /// </summary>
        public void SetImageData(byte[] a) { this.ImageData = a; }
        public byte[] GetImageData() { return this.ImageData; }
        private byte[] ImageData { get; set; }
        public bool IsExist { get; set; }

        public void SetFilePath(string a) { this.FilePath = a; }
        public string GetFilePath() { return this.FilePath; }
        private string FilePath { get; set; }
    }
}
