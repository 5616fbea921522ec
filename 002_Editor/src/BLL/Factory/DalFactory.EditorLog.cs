using Editor.DalSQLite.EditorLog;

namespace Editor.BLL.Factory
{
    public static partial class DalFactory
    {
        /// <summary>
        /// 编辑器操作日志（EditorLog）各表的数据访问对象，每个表一个共用实例
        /// </summary>
        public static partial class EditorLog
        {
            /// <summary>
            /// OperationLog 数据访问
            /// </summary>
            public static readonly DOperationLog OperationLog = new DOperationLog();
        }
    }
}
