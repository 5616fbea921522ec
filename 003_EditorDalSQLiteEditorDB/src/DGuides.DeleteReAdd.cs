/*
 * Builds, without running, a SQLite command that copies the guide row stored under a given SUUID
 * into a new row for another plan and group. The caller supplies the connection and executes the
 * returned command. The new UUID and the plan and group identifiers come from the arguments, while
 * the layout columns are read from the source row.
 */
using Editor.Domain.EditorDB;
using Pro.Common;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 基准线
    /// </summary>
    public partial class DGuides : Basic.DBasic, DalInterface.EditorDB.IGuides
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID
            , long aGroupID, long aUUID)
        {
            StringBuilder aSql = new StringBuilder();
            List<SQLiteParameter> aParams = new List<SQLiteParameter>();

            aSql.Append(" INSERT INTO " + JW_Guides.TableName + " (");
            aSql.Append("UUID,PostState,PlanUUID,PlanID,GroupUUID,GroupID,SortID,Remark,Guides,WarehouseWidth,WarehouseHeight" +
                ",Warehouses,WarehousesCount,ThicknessHeight,ThicknessTypes,ThicknessTypesCount,ForbiddenHeight,ForbiddenTypes" +
                ",ForbiddenTypesCount,Spacers,SpacersCount,ShiftingDistance" +
                ",State,CountFactor,DividDistance,ExternCode,CreateTime)");
            // The parameters override these columns in the copy: PostState becomes 0, State and
            // CountFactor become 1, and CreateTime is set to the current time. Every other column
            // keeps the source row's value.
            aSql.Append(" SELECT @UUID,@PostState,@PlanUUID,@PlanID,@GroupUUID,@GroupID,SortID,Remark,Guides,WarehouseWidth,WarehouseHeight" +
                ",Warehouses,WarehousesCount,ThicknessHeight,ThicknessTypes,ThicknessTypesCount,ForbiddenHeight,ForbiddenTypes" +
                ",ForbiddenTypesCount,Spacers,SpacersCount,ShiftingDistance" +
                ",@State,@CountFactor,DividDistance,ExternCode,@CreateTime");
            // If no row has this SUUID, the SELECT yields nothing and the command inserts no row.
            aSql.Append(" FROM " + JW_Guides.TableName + " WHERE " + JW_Guides.TableName + ".SUUID='" + aSUUID + "'");

            // Parameter names have no "@" prefix, yet they bind to the "@" placeholders in the SQL
            // text.
            aParams.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUUID });
            aParams.Add(new SQLiteParameter() { ParameterName = "PostState", Value = 0L });
            aParams.Add(new SQLiteParameter() { ParameterName = "PlanUUID", Value = aPlanUUID });
            aParams.Add(new SQLiteParameter() { ParameterName = "PlanID", Value = aPlanID });
            aParams.Add(new SQLiteParameter() { ParameterName = "GroupUUID", Value = aGroupUUID });
            aParams.Add(new SQLiteParameter() { ParameterName = "GroupID", Value = aGroupID });
            aParams.Add(new SQLiteParameter() { ParameterName = "State", Value = 1 });
            aParams.Add(new SQLiteParameter() { ParameterName = "CountFactor", Value = 1 });
            aParams.Add(new SQLiteParameter() { ParameterName = "CreateTime", Value = MyTools.CurrentDateTime() });
            
            // The command is only bound to the caller's connection here. Nothing is executed until
            // the caller runs it.
            DbCommand aCmd = new SQLiteCommand();
            aCmd.Connection = aConn;
            aCmd.CommandText = aSql.ToString();
            aCmd.Parameters.AddRange(aParams.ToArray());
            return aCmd;
        }

    }
}
