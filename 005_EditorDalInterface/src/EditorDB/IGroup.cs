using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalInterface.EditorReport;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// Group 数据操作接口: the commands that DGroup builds for its table; running them is left to the caller.
    /// </summary>
    public interface IGroup : Basic.IBasic
    {
        DbCommand GetUploadUpdateChildIDCommand(DbConnection aConn, long aUuid, long aID);
        DbCommand GetReplaceCommand(DbConnection aConn);
        DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns);
        DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns);
        DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetInsertCommand(DbConnection aConn);
        DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere);
        DbCommand GetDeleteCommand(DbConnection aConn, long aUuid);
        long GetMax(DbConnection aConn, string aColumn);
        void SetParameter(DbCommand aComm, JW_Group aModel);
        void SetParameter(DbCommand aComm, JW_Group aModel, params string[] aColumns);
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);
        SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue);
        SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue);
        SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag);
        SqlSort GetSort(string aColumnName, ESqlOrder aOrder);
        DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid);
        DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID, long aPlanID);
        // 数据上传 (UploadWorkHelper)
        DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid);
        // 数据区域的分组 (BSeniorAtlas.BatchTasks)
        List<long> GetByDepth(Editor.Domain.Common.DBKey aKey, bool aIsDeepth, long aPlanUuid, long aGroupUuid);
    }
}
