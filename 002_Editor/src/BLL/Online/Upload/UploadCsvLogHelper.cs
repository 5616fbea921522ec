using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Pro.Common;
using System;
using System.IO;
using System.Text;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传日志：每条上传成功的数据写一行到账户当天的CSV文件（时间、数据类型、操作、数据）
    /// </summary>
    public class UploadCsvLogHelper
    {
        private readonly object syncLock = new object();

        private readonly string mFilePath;

        public UploadCsvLogHelper(DBKey aKey)
        {
            mFilePath = Path.Combine(EditorConfig.UploadLogPath, aKey.Key + "_" + DateTime.Now.ToString("yyyyMMdd") + ".csv");
        }

        public void AddWriteTask<T>(T aModel, EUploadDataType aDataType, ETagType aTag)
        {
            try
            {
                string line = string.Join(",", Cell(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), Cell(aDataType.GetAttachBinderData()),
                    Cell(aTag.GetAttachBinderData()), Cell(MyJson.SerializeObject(aModel)));
                lock (syncLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(mFilePath));
                    File.AppendAllText(mFilePath, line + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        private static string Cell(string aValue)
        {
            return "\"" + (aValue ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }
    }
}
