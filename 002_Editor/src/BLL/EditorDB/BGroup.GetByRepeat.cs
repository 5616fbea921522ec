using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BGroup
    {
        /// <summary>
        /// 根据唯一键获取详情信息（计划下的重复值），没有或出错时返回null
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MGroup GetByRepeat(DBKey aKey, long aPlanUuid, long aRepeat, params string[] aColumns)
        {
            try
            {
                DBHelper aHelper = new DBHelper(aKey);
                var dal = DalFactory.EditorDB.Group;
                var whs = new List<SqlWhere>();
                whs.Add(dal.GetWhereEqual(ESqlConnectionSign.And, "Repeat", aRepeat));
                whs.Add(dal.GetWhereEqual(ESqlConnectionSign.And, "PlanUUID", aPlanUuid));
                var cols = new List<SqlColumn>();
                foreach (string item in aColumns)
                {
                    cols.Add(new SqlColumn() { ColumnName = item, TableName = JW_Group.TableName });
                }
                using (DbCommand cmd = dal.GetSelectCommand(aHelper.Conn, whs, null, null, cols.ToArray()))
                {
                    using (DbDataReader reader = dal.ExecuteReader(cmd))
                    {
                        if (reader != null && reader.Read())
                        {
                            MGroup model = new MGroup();
                            ReaderToModel(reader, model, cols.ToArray());
                            return model;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
