/*
 * Builds, but does not run, one SQLite INSERT ... SELECT command that copies every Links row whose
 * SuperUUID equals aSUUID back into the same table. Each copy keeps the source row's drawing,
 * expression and attribute columns. Bound parameters give each copy new UUID, plan and group
 * values and fixed flag defaults. Source and Target are reset to 0. The caller supplies the
 * connection and decides when to execute the returned command.
 */
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// The Data Object of Links.
    /// </summary>
    public partial class DLinks : DBasic, ILinks
    {
        #region Copy
        /// <summary>
        /// aSUUID selects the rows to copy. The other arguments are written unchanged into each
        /// inserted row, so when several rows match, all of them receive the same aUUID.
        /// </summary>
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID
            , long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            StringBuilder sbSQL = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            // The column list and the SELECT list are matched by position, not by name. Adding or
            // removing a column means editing both lists at the same index.
            sbSQL.Append("INSERT INTO " + JW_Links.TableName + " (");
            sbSQL.Append("UUID, ");
            sbSQL.Append("deleteFlag, ");
            sbSQL.Append("PlanUUID, ");
            sbSQL.Append("PlanID, ");
            sbSQL.Append("GroupUUID, ");
            sbSQL.Append("GroupID, ");
            sbSQL.Append("UseFlag, ");
            sbSQL.Append("IsPublic, ");
            sbSQL.Append("OnlineStatus, ");
            sbSQL.Append("DataAttribute, ");
            sbSQL.Append("RunMode, ");
            sbSQL.Append("ModifyDate, ");
            sbSQL.Append("Type, ");
            sbSQL.Append("Source, ");
            sbSQL.Append("Target, ");
            sbSQL.Append("Animation, ");
            sbSQL.Append("Condition, ");
            sbSQL.Append("BranchDesc, ");
            sbSQL.Append("Waypoint, ");
            sbSQL.Append("Color, ");
            sbSQL.Append("TextAlign, ");
            sbSQL.Append("TextColor, ");
            sbSQL.Append("Weight, ");
            sbSQL.Append("LineType, ");
            sbSQL.Append("Deep, ");
            sbSQL.Append("SCodePoint, ");
            sbSQL.Append("TCodePoint, ");
            sbSQL.Append("SCodeRect, ");
            sbSQL.Append("TCodeRect, ");
            sbSQL.Append("SortCode, ");
            sbSQL.Append("SelectorCount, ");
            sbSQL.Append("ExternalLink, ");
            sbSQL.Append("ExpressTrue, ");
            sbSQL.Append("ExpressFalse, ");
            sbSQL.Append("SCodeType, ");
            sbSQL.Append("TCodeType, ");
            sbSQL.Append("Comment, ");
            sbSQL.Append("Capacity, ");
            sbSQL.Append("Attr1, ");
            sbSQL.Append("Attr2, ");
            sbSQL.Append("Attr3, ");
            sbSQL.Append("Attr4, ");
            sbSQL.Append("Attr5, ");
            sbSQL.Append("Attr6, ");
            sbSQL.Append("Attr7, ");
            sbSQL.Append("Attr8, ");
            sbSQL.Append("Attr9, ");
            // No VALUES clause is used, so the number of rows inserted equals the number of rows
            // the SELECT matches. When no row has that SuperUUID, nothing is inserted.
            sbSQL.Append("Attr10) Select ");

            // The first twelve SELECT items are parameters, so they hold the same value in every
            // copied row. Their order mirrors the first twelve names in the column list.
            sbSQL.Append("@UUID, ");
            sbSQL.Append("@deleteFlag, ");
            sbSQL.Append("@PlanUUID, ");
            sbSQL.Append("@PlanID, ");
            sbSQL.Append("@GroupUUID, ");
            sbSQL.Append("@GroupID, ");
            sbSQL.Append("@UseFlag, ");
            sbSQL.Append("@IsPublic, ");
            sbSQL.Append("@OnlineStatus, ");
            sbSQL.Append("@DataAttribute, ");
            sbSQL.Append("@RunMode, ");
            sbSQL.Append("@ModifyDate, ");
            sbSQL.Append("Type, ");
            // These two literals put 0 into Source and Target for every copy instead of the source
            // row's values.
            sbSQL.Append("0, ");
            sbSQL.Append("0, ");
            sbSQL.Append("Animation, ");
            sbSQL.Append("Condition, ");
            sbSQL.Append("BranchDesc, ");
            sbSQL.Append("Waypoint, ");
            sbSQL.Append("Color, ");
            sbSQL.Append("TextAlign, ");
            sbSQL.Append("TextColor, ");
            sbSQL.Append("Weight, ");
            sbSQL.Append("LineType, ");
            sbSQL.Append("Deep, ");
            sbSQL.Append("SCodePoint, ");
            sbSQL.Append("TCodePoint, ");
            sbSQL.Append("SCodeRect, ");
            sbSQL.Append("TCodeRect, ");
            sbSQL.Append("SortCode, ");
            sbSQL.Append("SelectorCount, ");
            sbSQL.Append("ExternalLink, ");
            sbSQL.Append("ExpressTrue, ");
            sbSQL.Append("ExpressFalse, ");
            sbSQL.Append("SCodeType, ");
            sbSQL.Append("TCodeType, ");
            sbSQL.Append("Comment, ");
            sbSQL.Append("Capacity, ");
            sbSQL.Append("Attr1, ");
            sbSQL.Append("Attr2, ");
            sbSQL.Append("Attr3, ");
            sbSQL.Append("Attr4, ");
            sbSQL.Append("Attr5, ");
            sbSQL.Append("Attr6, ");
            sbSQL.Append("Attr7, ");
            sbSQL.Append("Attr8, ");
            sbSQL.Append("Attr9, ");
            sbSQL.Append("Attr10 ");
            // aSUUID is a long and is appended as its decimal text, not bound as a parameter; for
            // example, 42 gives WHERE SuperUUID = 42. SuperUUID is not in the column list, so each
            // copy takes that column's default from the table definition.
            sbSQL.Append("FROM " + JW_Links.TableName + " WHERE SuperUUID = " + aSUUID);

            // Each ParameterName must match a placeholder in the SELECT list. deleteFlag is bound
            // as a long 0, while UseFlag and IsPublic are bound as int 0.
            parameters.Add(new SQLiteParameter() { ParameterName = "@UUID", Value = aUUID });
            parameters.Add(new SQLiteParameter() { ParameterName = "@deleteFlag", Value = 0L });
            parameters.Add(new SQLiteParameter() { ParameterName = "@PlanUUID", Value = aPlanUUID });
            parameters.Add(new SQLiteParameter() { ParameterName = "@PlanID", Value = aPlanID });
            parameters.Add(new SQLiteParameter() { ParameterName = "@GroupUUID", Value = aGroupUUID });
            parameters.Add(new SQLiteParameter() { ParameterName = "@GroupID", Value = aGroupID });
            parameters.Add(new SQLiteParameter() { ParameterName = "@UseFlag", Value = 0 });
            parameters.Add(new SQLiteParameter() { ParameterName = "@IsPublic", Value = 0 });
            parameters.Add(new SQLiteParameter() { ParameterName = "@OnlineStatus", Value = Editor.Domain.CommEnum.EOnlineStatus.Offline });
            parameters.Add(new SQLiteParameter() { ParameterName = "@DataAttribute", Value = 1 });
            parameters.Add(new SQLiteParameter() { ParameterName = "@RunMode", Value = 1 });
            // The timestamp is read once, when the command is built rather than when it is
            // executed, and every copied row shares it.
            parameters.Add(new SQLiteParameter() { ParameterName = "@ModifyDate", Value = Pro.Common.MyTools.CurrentDateTime() });

            // The command is returned without being executed. The caller owns it and is
            // responsible for running and disposing of it.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = sbSQL.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            
            return command;
        }
        #endregion
    }
}
