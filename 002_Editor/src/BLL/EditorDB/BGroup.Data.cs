using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 推广组的数据库读写，与BPlan的同名方法一样：写入返回受影响行数（异常时-1），查询异常时返回null或0，异常都写入日志。
    /// </summary>
    public partial class BGroup
    {
        private static IGroup GroupDal = Editor.BLL.Factory.DalFactory.EditorDB.Group;

        /// <summary>
        /// 插入
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MGroup> aList)
        {
            try
            {
                int count = 0;
                DbCommand _CompSQL = GroupDal.GetInsertCommand(aConn);
                foreach (MGroup _Model in aList)
                {
                    GroupDal.SetParameter(_CompSQL, _Model);
                    count += GroupDal.ExecuteNonQuery(_CompSQL);
                }
                return count;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand _CompSQL = GroupDal.GetDeleteCommand(aConn, aWheres);
                return GroupDal.ExecuteNonQuery(_CompSQL);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新一列
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbCommand _CompSQL = GroupDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                GroupDal.SetParameter(_CompSQL, aValueColumn, aValue);
                return GroupDal.ExecuteNonQuery(_CompSQL);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 根据索引更新一列
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            List<SqlWhere> _wheres = new List<SqlWhere>();
            _wheres.Add(GroupDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndex));
            return Update(aConn, _wheres, aValue, aValueColumn);
        }

        /// <summary>
        /// 根据索引获取推广组；没有或出错时返回null
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MGroup GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            List<SqlWhere> _wheres = new List<SqlWhere>();
            _wheres.Add(GroupDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUID));
            List<MGroup> result = GetList(aConn, _wheres, null, null, aColumns);
            return result != null && result.Count > 0 ? result[0] : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand sqlComm = GroupDal.GetSelectCommand(aConn, aWheres, null, null,
                                                              new SqlColumn() { ColumnName = "count(*) as Total" });
                return Convert.ToInt32(GroupDal.ExecuteScalar(sqlComm));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MGroup> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MGroup> result = new List<MGroup>();
                DbCommand sqlComm = GroupDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var reader = GroupDal.ExecuteReader(sqlComm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MGroup _Model = new MGroup();
                            ReaderToModel(reader, _Model, aColumns);
                            result.Add(_Model);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand sqlComm = GroupDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var reader = GroupDal.ExecuteReader(sqlComm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
