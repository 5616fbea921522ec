using System.Collections.Generic;
using Editor.BLL.UpdateDB.Command;
using Editor.BLL.UpdateDB.Command.EditorDB;
using Editor.BLL.UpdateDB.Command.EditorLog;
using Editor.BLL.UpdateDB.Command.EditorReport;

namespace Editor.BLL.UpdateDB
{
    /// <summary>
    /// 各类数据库的升级命令：key是命令的日期版本（yyyyMMdd），按升序排列，新的加在最后
    /// </summary>
    public class UpdateVersion
    {
        public static SortedDictionary<long, IUpdateCommand> Version_EditorDB;
        public static SortedDictionary<long, IUpdateCommand> Version_EditorReport;
        public static SortedDictionary<long, IUpdateCommand> Version_EditorLog;

        static UpdateVersion()
        {
            // 编辑器数据库
            Version_EditorDB = new SortedDictionary<long, IUpdateCommand>()
            {
                {20180309, new EditorDB_20180309()},
                {20180413, new EditorDB_20180413()},
                {20180419, new EditorDB_20180419()},
                {20180514, new EditorDB_20180514()},
                {20180906, new EditorDB_20180906()},
                {20180919, new EditorDB_20180919()},
                {20180921, new EditorDB_20180921()},
                {20191015, new EditorDB_20191015()},
                {20191118, new EditorDB_20191118()},
                {20191128, new EditorDB_20191128()},
                {20191216, new EditorDB_20191216()},
                {20200103, new EditorDB_20200103()},
                {20200704, new EditorDB_20200704()},
                {20200728, new EditorDB_20200728()},
                {20200930, new EditorDB_20200930()},
                {20201217, new EditorDB_20201217()}
            };
            // 编辑器报告数据库
            Version_EditorReport = new SortedDictionary<long, IUpdateCommand>()
            {
                {20191029, new EditorReport_20191029()},
                {20200103, new EditorReport_20200103()},
                {20200704, new EditorReport_20200704()},
                {20200728, new EditorReport_20200728()},
                {20201221, new EditorReport_20201221()}
            };
            // 编辑器日志数据库
            Version_EditorLog = new SortedDictionary<long, IUpdateCommand>()
            {
                {20200401, new EditorLog_20200401()}
            };
        }
    }
}
