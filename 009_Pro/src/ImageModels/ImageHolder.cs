/*
 * Carries one image's bitmap, raw bytes, cache flag and label; each is set and read on its own,
 * with no checks or syncing between them.
 */
using System.Windows.Media.Imaging;

namespace ImageModels
{
    internal class ImageHolder
    {
        private byte[] imageBytes;
        private string label;

        /// <summary>
        /// 图片流
        /// </summary>
        public
        BitmapImage vBitimage { get; set; }
        public void SetImageBytes(byte[] bytes) 
        { 
			// Keeps the caller's array itself, not a copy.
			imageBytes = bytes; 
        }
        public byte[] GetImageBytes() { return imageBytes; }
        /// <summary>
        /// 是否缓存 
        /// </summary>
        public
bool IsExist { get; set; }
        public void SetLabel(string text) 
        { 
			label = text; 
        }
        public string GetLabel() { return label; }
    }
}
