/*
 * Declares the DbCommand builders for JW_Tag data over a caller-supplied DbConnection. As in
 * ISublink, query pieces from the where, sort, group and column helpers are gathered into lists or
 * an array for the select, update, delete and restore builders. SetParameter brings a JW_Tag model
 * into a command from the insert or replace builder. The interface has no union, validation or
 * full-download select builders.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
namespace Editor.DalInterface.EditorDB
{
    public interface ITag : Basic.IBasic
    {
        #region 增
        /// <summary>
        /// Neither builder takes row values; SetParameter is the only member that takes a JW_Tag.
        /// </summary>
        DbCommand GetInsertCommand(DbConnection aConn);
        DbCommand GetReplaceCommand(DbConnection aConn);
        #endregion
        #region 删
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        /// <summary>
        /// This overload selects by one Int64 aUuid instead of a where list; update and restore
        /// offer the same choice.
        /// </summary>
        DbCommand GetDeleteCommand(DbConnection aConn, Int64 aUuid);
        #endregion
        #region 改
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
        /// <summary>
        /// aColumns matches the params string[] of the second SetParameter overload, so one column
        /// list can go to both calls.
        /// </summary>
        DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params string[] aColumns);
        #endregion
        #region 查
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        #endregion
        #region 恢复
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid);
        #endregion
        #region 扩展方法
        #region 复制列
        /// <summary>
        /// Takes four Int64 ids with group before plan, the reverse of ISublink's plan-then-group
        /// order. GetDeleteReAddCommand repeats this order, and a swapped argument still compiles.
        /// </summary>
        DbCommand GetCopyCommand(DbConnection aConn, Int64 aSUUID, Int64 aGroupUUID, Int64 aPlanUUID, Int64 aUUID);
        #endregion
        #region 批量删除重加
        DbCommand GetDeleteReAddCommand(DbConnection aConn, Int64 aSUUID, Int64 aGroupUUID, Int64 aPlanUUID, Int64 aUUID);
        #endregion
        #region 默认标签相关
        /// <summary>
        /// Takes either a list of Int64 indexes or a single one.
        /// </summary>
        DbCommand GetDefaultTagCommand(DbConnection aConn, List<Int64> aIndexs);
        DbCommand GetDefaultTagCommand(DbConnection aConn, Int64 aIndex);
        #endregion
        #region 数据上传
        /// <summary>
        /// Takes only aUuid and aID, as in ITabs.
        /// </summary>
        DbCommand GetUploadAddCommand(DbConnection aConn, Int64 aUuid, Int64 aID);
        DbCommand GetUploadUpdateCommand(DbConnection aConn, Int64 aUuid);
        #endregion
        #region 辅助实体
        /// <summary>
        /// Returns a plain Int64 for aColumn rather than a DbCommand.
        /// </summary>
        Int64 GetMax(DbConnection aConn, string aColumn);
        void SetParameter(DbCommand aComm, JW_Tag aModel);
        void SetParameter(DbCommand aComm, JW_Tag aModel, params string[] aColumns);
        #endregion
        #region 辅助where
        /// <summary>
        /// Each helper takes an ESqlConnectionSign first and returns one SqlWhere for the aWhere
        /// lists; Contain and NotContain have string, Int64 and Int32 list overloads.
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
        /// <summary>
        /// GetSort, GetGroup and GetColumns supply the aSorts, aGroups and aColumns arguments of
        /// GetSelectCommand.
        /// </summary>
        SqlSort GetSort(string aColumnName, ESqlOrder aOrder);
        #endregion
        #region 辅助Group
        SqlGroup GetGroup(string aColumnName);
        #endregion
        #region 辅助列
        SqlColumn[] GetColumns(params string[] aColumnName);
        #endregion
        #endregion
    }
}
