/*
 * Builds, without running, a SQLite INSERT ... SELECT command that copies the plan row whose UUID
 * equals the source identifier into the same plan table under a new UUID. Every column carries
 * over from the source row except UUID, OnlineStatus and the two timestamps, which are replaced.
 * The caller gets the command bound to its connection and must execute it. If no row matches,
 * nothing is inserted; if several match, each one is copied.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using System.Data.Common;

using System.Runtime.CompilerServices;
using Pro.Common;

using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DPlan : DBasic, IPlan
    {

        /// <summary>
        /// 复制预案到新预案
        /// </summary>
        /// <param name="aSUUID">原计划单位标识</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aUUID)
        {
            StringBuilder lSqlText = new StringBuilder();   //lSqlText 命令操作
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();

            #region sql

            // This column order must match the SELECT list below one for one, because INSERT ...
            // SELECT maps values by position, not by name.
            lSqlText.Append(@"INSERT INTO " + JW_Plan.TableName + @" (           
                          ID,
                          UUID,
                          Name,
                          HidePlanCode,
                          PlanCodeNumber,
                          LimitForce,
                          ControlForce,
                          PlanDesc,
                          ReserveString1,
                          ReserveString2,
                          ReserveString3,
                          ReserveInt1,
                          ReserveInt2,
                          OnlineStatus,
                          PlanType,
                          SourceType,
                          FormStatus,
                          IsHazard,
                          CreateTime,
                          LastUpdateTime  ");

            lSqlText.Append(")  SELECT ");

            // ID is copied unchanged from the source row. The source UUID is written into the text
            // as a number rather than bound as a parameter. Both timestamps are embedded as quoted
            // string literals taken when the command is built.
            lSqlText.Append(@"
                          A.ID,
                          @UUID AS UUID,
                          A.Name,
                          A.HidePlanCode,
                          A.PlanCodeNumber,
                          A.LimitForce,
                          A.ControlForce,
                          A.PlanDesc,
                          A.ReserveString1,
                          A.ReserveString2,
                          A.ReserveString3,
                          A.ReserveInt1,
                          A.ReserveInt2,
                          @OnlineStatus AS OnlineStatus,
                          A.PlanType,
                          A.SourceType,
                          A.FormStatus,
                          A.IsHazard,
                          '" + MyTools.CurrentDateTime() + @"' AS CreateTime,   
                          '" + MyTools.CurrentDateTime() + @"' AS LastUpdateTime   
                            FROM
                            " + JW_Plan.TableName +
                               @" A
                            WHERE A.UUID = " + aSUUID.ToString() + @"");

            #endregion
            // The new UUID and the online status are the only bound parameters, and their names
            // must match @UUID and @OnlineStatus in the SELECT list.
            lParams.Add(new SQLiteParameter() { ParameterName = "@UUID", Value = aUUID });
            // Every copy gets the enum value cast from 200, whatever the source row's status was.
            lParams.Add(new SQLiteParameter() { ParameterName = "@OnlineStatus", Value = (EOnlineStatus)200 });

            DbCommand dbCommand = new SQLiteCommand();
            // The connection is only assigned here, not opened; opening it and disposing the
            // command are left to the caller.
            dbCommand.Connection = aConn;
            dbCommand.CommandText = lSqlText.ToString();
            dbCommand.Parameters.AddRange(lParams.ToArray());
            return dbCommand;

        }

    }
}
