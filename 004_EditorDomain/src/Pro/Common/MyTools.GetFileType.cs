using System.IO;
using System.Text;

namespace Pro.Common
{
    public static partial class MyTools
    {
        /// <summary>
        /// 文件编码: from the file's byte-order mark (UTF-8, UTF-16 LE/BE); a file without one is
        /// read as UTF-8.
        /// </summary>
        public static Encoding GetFileType(string aFileName)
        {
            byte[] head = new byte[3];
            int read;
            using (FileStream stream = new FileStream(aFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                read = stream.Read(head, 0, 3);
            }
            if (read >= 2 && head[0] == 0xFF && head[1] == 0xFE)
            {
                return Encoding.Unicode;
            }
            if (read >= 2 && head[0] == 0xFE && head[1] == 0xFF)
            {
                return Encoding.BigEndianUnicode;
            }
            return Encoding.UTF8;
        }
    }
}
