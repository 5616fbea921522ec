using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.DataInterface.ReportDB.Common;
using Report.Model;

namespace Report.Bll.ReportDB
{
    /// <summary>
    /// ##报告日志（已下载的日期）业务逻辑操作处理##
    /// </summary>
    public class BReportDay
    {
        private static IReportDay idao = BLLFactory.ReportDay;

        /// <summary>
        /// 功能简述：替换（同一日期与类型的记录被覆盖）
        /// </summary>
        /// <returns>受影响的行数，出错时为-1</returns>
        public static int Replace(DBKey aKey, List<MReportDay> aList)
        {
            try
            {
                int rInt = 0;
                DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(aKey);
                DbCommand command = idao.GetReplaceCommand(conn);
                foreach (MReportDay m in aList)
                {
                    idao.SetParameter(command, m);
                    rInt += idao.ExecuteNonQuery(command);
                }
                return rInt;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 功能简述：检索
        /// </summary>
        /// <returns>出错时为null</returns>
        public static List<MReportDay> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MReportDay> list = new List<MReportDay>();
                DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(aKey);
                DbCommand command = idao.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = idao.ExecuteReader(command))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MReportDay m = new MReportDay();
                            ReaderToModel(reader, m, aColumns);
                            list.Add(m);
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 功能简述：Reader数据赋值给实体类（未指定字段时读取全部字段）
        /// </summary>
        public static void ReaderToModel(DbDataReader aReader, MReportDay aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }
                string[] names = (aColumns == null || aColumns.Length == 0)
                    ? new[] { MReportDay._Column.RType, MReportDay._Column.RDateTime }
                    : Array.ConvertAll(aColumns, c => c.ColumnName);
                foreach (string name in names)
                {
                    object valObj = aReader[name];
                    if (valObj is DBNull)
                    {
                        continue;
                    }
                    switch (name)
                    {
                        case MReportDay._Column.RType: aTargetModel.SetRType(valObj); break;
                        case MReportDay._Column.RDateTime: aTargetModel.SetRDateTime(valObj); break;
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
    }
}
