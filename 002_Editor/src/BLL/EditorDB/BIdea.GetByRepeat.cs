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
    public static partial class BIdea
    {
        /// <summary>
        /// 根据唯一键获取详情信息（计划、推广组下的重复值），没有或出错时返回null
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MIdea GetByRepeat(DBKey aKey, long aPlanUuid, long aGroupUuid, long aRepeat, params string[] aColumns)
        {
            try
            {
                DBHelper aHelper = new DBHelper(aKey);
                var dal = DalFactory.EditorDB.Idea;
                var whs = new List<SqlWhere>();
                whs.Add(dal.GetWhereEqual(ESqlConnectionSign.And, "Repeat", aRepeat));
                whs.Add(dal.GetWhereEqual(ESqlConnectionSign.And, "PlanUUID", aPlanUuid));
                whs.Add(dal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aGroupUuid));
                var cols = new List<SqlColumn>();
                foreach (string item in aColumns)
                {
                    cols.Add(new SqlColumn() { ColumnName = item, TableName = JW_Idea.TableName });
                }
                using (DbCommand cmd = dal.GetSelectCommand(aHelper.Conn, whs, null, null, cols.ToArray()))
                {
                    using (DbDataReader reader = dal.ExecuteReader(cmd))
                    {
                        if (reader != null && reader.Read())
                        {
                            MIdea model = new MIdea();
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
