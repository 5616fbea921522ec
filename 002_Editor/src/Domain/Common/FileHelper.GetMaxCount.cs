using System.IO;
using System.Text;

namespace Editor.Domain.Common
{
    public static partial class FileHelper
    {
        /// <summary>
        /// 文件行数: the number of lines of a text file read in aEncoding (the header line included).
        /// </summary>
        public static int GetMaxCount(string aFileName, Encoding aEncoding)
        {
            int count = 0;
            using (StreamReader reader = new StreamReader(aFileName, aEncoding))
            {
                while (reader.ReadLine() != null)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
