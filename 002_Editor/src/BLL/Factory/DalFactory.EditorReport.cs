using Editor.DalInterface.EditorReport;

namespace Editor.BLL.Factory
{
    public static partial class DalFactory
    {
        /// <summary>
        /// 编辑器报告数据库（EditorReport）各表的数据访问对象，每个表一个共用实例
        /// </summary>
        public static partial class EditorReport
        {
            /// <summary>
            /// TrackingRpt 数据访问
            /// </summary>
            public static readonly ITrackingRpt TrackingRpt = new Editor.DalSQLite.EditorReport.DTrackingRpt();

            /// <summary>
            /// CustomRpt 数据访问
            /// </summary>
            public static readonly ICustomRpt CustomRpt = new Editor.DalSQLite.EditorDB.DCustomRpt();

            /// <summary>
            /// ConvRpt 数据访问
            /// </summary>
            public static readonly Editor.DalInterface.Basic.IBasic ConvRpt = new Editor.DalSQLite.EditorReport.DConvRpt();
        }
    }
}
