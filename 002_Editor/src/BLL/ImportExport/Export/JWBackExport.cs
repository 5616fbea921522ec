/*
 * Backs up a project by copying its database file to the path chosen in the export options. The
 * constructor stores the task, key and options and gets a connection through the shared DalFactory
 * manager. Export closes that connection when the task's connection is open, then waits for the
 * file to be released and copies it. Export reports success or failure only as a bool and logs
 * failures.
 */
using System; 
using System.Collections.Generic; using System.Collections.Concurrent; 
using System.Data; 
using System.Data.Common; 
using System.Dynamic; 
using System.IO; 
using System.Threading; 
using App.Logging;
using Editor.BLL.Factory; 
using Editor.Domain.CommEnum; 
using Editor.Domain.Common; 
using Editor.Domain.Common.Export; 
using Editor.Domain.Common.StringCache; 
using Editor.DalSQLite.Manager;

namespace Editor.BLL.ImportExport.Export
{
    public class JWBackExport
    {
        #region 私有变量
        /// <summary>
        /// 任务管理
        /// </summary>
        private TaskCommand TaskCommand;

        /// <summary>
        /// xml DBKey
        /// </summary>
        private DBKey XmlDBKey;

        /// <summary>
        /// 导出数据选择的参数
        /// </summary>
        private ExportSelectModel ExportData;

        /// <summary>
        /// DBConnection类型
        /// </summary>
        private DbConnection xmlDBConnection;

        /// <summary>
        /// 设置的导出最大行数
        /// </summary>
        private int ExportRow = 0;

        /// <summary>
        /// 是否关闭连接
        /// </summary>
        private bool IS_CLOSE_DEC_CONN = false;

        private ExportHelper ExportHelper;

        /// <summary>
        /// 字典类型对应的字段集合  key:字典类型  valueList:这个类型中包含的所有字段（k_表名_字典类型_字段名）
        /// </summary>
        private ConcurrentDictionary<EDataType, List<string>> dataTypeFieldsDic;

        private StringReference _stringReference;

        #endregion 私有变量

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aComm">任务控制，停止或者进度控制</param>
        /// <param name="aKey">连接key KeyName：Key</param>
        /// <param name="aData">导出选项</param>
        public JWBackExport(TaskCommand aComm, DBKey aKey, ExportSelectModel aData)
        {
            ExportHelper = new ExportHelper();
            dataTypeFieldsDic = new ConcurrentDictionary<EDataType, List<string>>();
            XmlDBKey = aKey;
            ExportData = aData;
            TaskCommand = aComm;
            // The connection is fetched from the shared manager under aKey; Export later closes
            // the connection held under this same key before copying.
            xmlDBConnection = DalFactory.DBManager.DBConn.GetConn(aKey);
        }

        /// <summary>
        /// 导出备份数据
        /// </summary>
        /// <returns>bool</returns>
        public bool Export()
        {
            try
            {
                // The source path comes from TaskCommand.Key, while the destination is
                // ExportData.FilePath.
                var filePath = DBFileManager.GetDatabasePath(TaskCommand.Key);
                var _dbHelper = new DBHelper(TaskCommand.Key);
                // The XmlDBKey connection is closed only when the helper's connection for the task
                // key reports Open.
                if (_dbHelper.Conn.State == ConnectionState.Open)
                {
                    DalFactory.DBManager.DBConn.CloseConn(XmlDBKey); //确保所有数据库文件都已经关闭
                }

                // A missing source file returns false without logging.
                if (!File.Exists(filePath))
                    return false;

                var fileInUse = false;
                // The loop checks at most five times and sleeps one second before each check. If
                // the file is free on the third check, the wait is about three seconds.
                for (int i = 0; i < 5; i++)
                {
                    Thread.Sleep(1000);
                    fileInUse = Editor.Domain.Common.FileHelper.IsFaileInUse(filePath);
                    if (!fileInUse)
                    {
                        break;
                    }
                }
                // The file is still locked after the last check, so the failure is logged and
                // false is returned.
                if (fileInUse)
                {
                    LogContext.GetLogger().Print.Error("导出备份出错，项目打开错误。项目名称：" + TaskCommand.Key.Key + "，任务：");
                    return false;
                }
                // Passing true overwrites any file already at the destination.
                File.Copy(filePath, ExportData.FilePath, true);
                return true;
            }
            catch (Exception e)
            {
                // Any exception, including one from the copy, is logged and turned into false.
                LogContext.GetLogger().Print.Error("导出备份数据出错，其他错误 ", e);
                return false;
            }
        }
    }
}
