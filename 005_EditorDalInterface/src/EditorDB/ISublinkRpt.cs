/*
 * Declares the DbCommand builders for JW_SublinkRpt data on the same pattern as ISublink.
 * Helper-made SqlWhere, SqlSort, SqlGroup and SqlColumn values feed the select, update and delete
 * builders, and SetParameter carries a JW_SublinkRpt model into a command. The set is smaller:
 * rows are picked only through where lists, and there are no restore, copy, delete-re-add,
 * default-tag or upload builders.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
namespace Editor.DalInterface.EditorDB
{
    public interface ISublinkRpt : Basic.IBasic
    {
        #region 增
        /// <summary>
        /// Neither builder takes row values; the JW_SublinkRpt values enter through SetParameter,
        /// the only member that takes the model.
        /// </summary>
        DbCommand GetInsertCommand(DbConnection aConn);
        DbCommand GetReplaceCommand(DbConnection aConn);
        #endregion
        #region 删
        /// <summary>
        /// There is no Int64 id overload, so targeting one row needs a SqlWhere, such as one from
        /// GetWhereEqual.
        /// </summary>
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        #endregion
        #region 改
        /// <summary>
        /// This builder is also where-only; aColumns matches the params string[] of the second
        /// SetParameter overload.
        /// </summary>
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
        #endregion
        #region 查
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        #endregion
        #region 扩展方法
        #region 辅助实体
        /// <summary>
        /// Returns an Int64 directly for the named aColumn rather than a command.
        /// </summary>
        Int64 GetMax(DbConnection aConn, string aColumn);
        void SetParameter(DbCommand aComm, JW_SublinkRpt aModel);
        void SetParameter(DbCommand aComm, JW_SublinkRpt aModel, params string[] aColumns);
        #endregion
        #region 辅助where
        /// <summary>
        /// This is the same helper set as in ISublink: each takes an ESqlConnectionSign first and
        /// yields one SqlWhere for the aWhere lists.
        /// </summary>
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int32> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int32> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);
        SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);
        SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, Int64 aLeft, Int64 aRight);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, Int32 aLeft, Int32 aRight);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight);
        SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag);
        SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag);
        #endregion
        #region 辅助sort
        SqlSort GetSort(string aColumnName, ESqlOrder aOrder);
        #endregion
        #region 辅助Group
        SqlGroup GetGroup(string aColumnName);
        #endregion
        #region 辅助列
        SqlColumn[] GetColumns(params string[] aColumnName);
        #endregion
        #region 全量下载引申接口，用于做临时计划下的数据内容查询
        /// <summary>
        /// Unlike ISublink's version there is no device-type argument; only the DateTime range
        /// comes before the where, sort, group and column arguments.
        /// </summary>
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        #endregion
        #endregion
    }
}
