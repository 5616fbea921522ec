/*
 * Declares how DbCommand objects for JW_Sublink data are built against a caller-supplied
 * DbConnection. Callers first make query pieces with the where, sort, group and column helpers.
 * They collect those pieces into lists or an array and pass them to the select, update, delete and
 * restore builders. The insert and replace builders take only the connection, so row values reach
 * a command through SetParameter with a JW_Sublink model. Apart from GetMax, every member that
 * takes a connection returns a DbCommand.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
namespace Editor.DalInterface.EditorDB
{
    public interface ISublink : Basic.IBasic
    {
        #region 增
        /// <summary>
        /// Neither builder takes row values; SetParameter is the only member that pairs a command
        /// with a JW_Sublink.
        /// </summary>
        DbCommand GetInsertCommand(DbConnection aConn);
        DbCommand GetReplaceCommand(DbConnection aConn);
        #endregion
        #region 删
        /// <summary>
        /// Rows are chosen either by SqlWhere conditions from the helpers below or by one Int64
        /// aUuid; update and restore offer the same two forms.
        /// </summary>
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetDeleteCommand(DbConnection aConn, Int64 aUuid);
        #endregion
        #region 改
        /// <summary>
        /// aColumns names the columns to write, and the second SetParameter overload takes the same
        /// params string[], so one column list can go to both calls.
        /// </summary>
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params string[] aColumns);
        #endregion
        #region 查
        /// <summary>
        /// aColumns takes the array that GetColumns returns, and the three lists hold results of
        /// the where helpers, GetSort and GetGroup.
        /// </summary>
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        #endregion
        #region 恢复
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid);
        #endregion
        #region 扩展方法
        #region 复制任务
        /// <summary>
        /// All six ids are Int64, and GetDeleteReAddCommand uses the same order, with the plan pair
        /// before the group pair; ITag puts group before plan, and a swapped argument still
        /// compiles.
        /// </summary>
        DbCommand GetCopyCommand(DbConnection aConn, Int64 aSUUID, Int64 aPlanUUID, Int64 aPlanID, Int64 aGroupUUID, Int64 aGroupID, Int64 aUUID);
        #endregion
        #region 批量删除重加
        DbCommand GetDeleteReAddCommand(DbConnection aConn, Int64 aSUUID, Int64 aPlanUUID, Int64 aPlanID, Int64 aGroupUUID, Int64 aGroupID, Int64 aUUID);
        #endregion
        #region 默认标签相关
        DbCommand GetDefaultTagCommand(DbConnection aConn, List<Int64> aIndexs);
        DbCommand GetDefaultTagCommand(DbConnection aConn, Int64 aIndex);
        #endregion
        #region 数据上传
        DbCommand GetUploadAddCommand(DbConnection aConn, Int64 aUuid, Int64 aID, Int64 aPlanID, Int64 aGroupID);
        DbCommand GetUploadUpdateCommand(DbConnection aConn, Int64 aUuid);
        #endregion
        #region 辅助实体
        /// <summary>
        /// This is the one member here that takes a connection but returns a plain Int64 rather
        /// than a DbCommand.
        /// </summary>
        Int64 GetMax(DbConnection aConn, string aColumn);
        void SetParameter(DbCommand aComm, JW_Sublink aModel);
        void SetParameter(DbCommand aComm, JW_Sublink aModel, params string[] aColumns);
        #endregion
        #region 辅助where
        /// <summary>
        /// Each where helper takes an ESqlConnectionSign first and returns a single SqlWhere for
        /// the aWhere lists. NotContain has an extra overload taking one string aTag, which
        /// NotExists and Custom also take.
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
        #region 连接表重复处理用
        DbCommand GetRepeatValidCommand(DbConnection aConn, Int64 aParentUUID);
        #endregion
        #region 连接表冲突处理用
        DbCommand GetConflictValidCommand(DbConnection aConn, Int64 aParentUUID);
        #endregion
        #region 单个联合表使用的查询内容
        /// <summary>
        /// GetSelectUnionComm takes no column array, while GetSelectUnionCommand adds params
        /// SqlColumn[] as GetSelectCommand does.
        /// </summary>
        DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups);
        DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        #endregion
        #region 全量下载引申接口，用于做临时计划下的数据内容查询
        /// <summary>
        /// Adds a DateTime start and end and a Domain.CommEnum.EDeviceType ahead of the usual
        /// where, sort, group and column arguments.
        /// </summary>
        DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, Domain.CommEnum.EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        #endregion
        #endregion
    }
}
