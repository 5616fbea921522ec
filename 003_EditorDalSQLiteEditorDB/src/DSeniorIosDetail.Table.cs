using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// SeniorIosDetail数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.SeniorIosDetail
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_SeniorIosDetail hands to SQL (SqlGetX).
    /// </summary>
    public partial class DSeniorIosDetail : Basic.DBasic, ISeniorIosDetail
    {
        /// <summary>
        /// 获取删除命令; a null or empty filter deletes every row of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_SeniorIosDetail.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        /// <summary>
        /// 获取删除命令(按UUID); the UUID can also be set later through the parameter "UUID".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "DELETE FROM " + JW_SeniorIosDetail.TableName + " WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }

        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_SeniorIosDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_SeniorIosDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_SeniorIosDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_SeniorIosDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        #region 表命令 (standard commands that no first-commit piece of DSeniorIosDetail holds)
        private static readonly string[] mTableColumns = { "UUID", "ID", "PlanUUID", "PlanID", "GroupUUID", "GroupID", "ConflictsStatus", "RepeatStatus", "OnlineStatus", "LocalStatus", "Tag", "TagBak", "Title", "TitleBak", "ShowUrl", "ShowUrlBak", "TargetUrl", "TargetUrlBak", "AppnameH1", "AppnameH1Bak", "AppdescText", "AppdescTextBak", "AppTag1", "AppTag1Bak", "AppTag2", "AppTag2Bak", "AppLongDescText", "AppLongDescTextBak", "PicImg", "PicImgBak", "Pic1Img", "Pic1ImgBak", "Pic2Img", "Pic2ImgBak", "Pic3Img", "Pic3ImgBak", "Pic4Img", "Pic4ImgBak", "Pic5Img", "Pic5ImgBak", "Pic6Img", "Pic6ImgBak", "IosdownloadUrl", "IosdownloadUrlBak", "PackageNameH1", "PackageNameH1Bak", "PackageVersionH1", "PackageVersionH1Bak", "Pause", "PauseBak", "Repeat", "RepeatBak", "Reason", "PhoneLibRelationsBak", "PhoneLibRelations", "AppLibRelationsBak", "AppLibRelations", "ImageLibRelationsBak", "ImageLibRelations", "LastUpdateTime" };
        private static readonly string[] mTableEditColumns = { "Title", "ShowUrl", "TargetUrl", "AppnameH1", "AppdescText", "AppTag1", "AppTag2", "AppLongDescText", "PicImg", "Pic1Img", "Pic2Img", "Pic3Img", "Pic4Img", "Pic5Img", "Pic6Img", "IosdownloadUrl", "PackageNameH1", "PackageVersionH1", "Pause", "Repeat", "PhoneLibRelations", "AppLibRelations", "ImageLibRelations" };

        private static DbCommand TableCommand(DbConnection aConn, string aText, List<SQLiteParameter> aPars)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = aText;
            if (aPars != null)
            {
                oRst.Parameters.AddRange(aPars.ToArray());
            }
            return oRst;
        }

        private static string TableQ(string aColumn)
        {
            return SqlClauseBuilder.QuoteIdentifier(aColumn);
        }

        /// <summary>
        /// A row counts as unchanged when every edited column equals its backup.
        /// </summary>
        private static string TableUnchangedCondition()
        {
            return mTableEditColumns.Length == 0 ? "1=1" : string.Join(" AND ", mTableEditColumns.Select(c => TableQ(c) + " IS " + TableQ(c + "Bak")));
        }

        private static string TableColumnList(SqlColumn[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return JW_SeniorIosDetail.TableName + ".*";
            }
            return string.Join(",", aColumns.Select(c => c.ColumnName.IndexOfAny(new[] { '(', '*', ' ' }) >= 0 ? c.ColumnName : string.IsNullOrEmpty(c.TableName) ? TableQ(c.ColumnName) : c.TableName + "." + TableQ(c.ColumnName)));
        }

        private static string TableParentColumns()
        {
            return JW_Plan.TableName + ".Name AS PName," + JW_Plan.TableName + ".Pause AS PPause," + JW_Plan.TableName + ".OnlineStatus AS PPlanOnlineStatus,"
                + JW_Group.TableName + ".Name AS GName," + JW_Group.TableName + ".Pause AS GPause," + JW_Group.TableName + ".OnlineStatus AS GGroupOnlineStatus";
        }

        private static string TableParentJoins()
        {
            return " LEFT JOIN " + JW_Plan.TableName + " ON " + JW_SeniorIosDetail.TableName + ".PlanUUID=" + JW_Plan.TableName + ".UUID"
                + " LEFT JOIN " + JW_Group.TableName + " ON " + JW_SeniorIosDetail.TableName + ".GroupUUID=" + JW_Group.TableName + ".UUID ";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            return TableCommand(aConn, "REPLACE INTO " + JW_SeniorIosDetail.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") VALUES (" + string.Join(",", mTableColumns.Select(c => "@" + c)) + ");", null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            List<long> lIndexs = aIndexs ?? new List<long>();
            for (int i = 0; i < lIndexs.Count; i++)
            {
                oPars.Add(new SQLiteParameter { ParameterName = "UUID_" + i, Value = lIndexs[i] });
            }
            string inList = lIndexs.Count == 0 ? "NULL" : string.Join(",", oPars.Select(p => "@" + p.ParameterName));
            oPars.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default });
            oPars.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)Editor.Domain.CommEnum.ETagType.Update });
            return TableCommand(aConn, "UPDATE " + JW_SeniorIosDetail.TableName + " SET Tag=@DefaultTag WHERE UUID IN (" + inList + ") AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";", oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            return TableCommand(aConn, "UPDATE " + JW_SeniorIosDetail.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";",
                new List<SQLiteParameter>
                {
                    new SQLiteParameter { ParameterName = "UUID", Value = aIndex },
                    new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default },
                    new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)Editor.Domain.CommEnum.ETagType.Update },
                });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            var fixedValues = new Dictionary<string, string>
            {
                { "UUID", "@UUID" }, { "ID", "0" }, { "PlanUUID", "@PlanUUID" }, { "PlanID", "@PlanID" },
                { "GroupUUID", "@GroupUUID" }, { "GroupID", "@GroupID" }, { "Tag", "@AddTag" },
            };
            string text = "INSERT INTO " + JW_SeniorIosDetail.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") SELECT "
                + string.Join(",", mTableColumns.Select(c => fixedValues.ContainsKey(c) ? fixedValues[c] : TableQ(c)))
                + " FROM " + JW_SeniorIosDetail.TableName + " WHERE UUID=@SUUID;";
            return TableCommand(aConn, text, new List<SQLiteParameter>
            {
                new SQLiteParameter { ParameterName = "UUID", Value = aUUID },
                new SQLiteParameter { ParameterName = "PlanUUID", Value = aPlanUUID },
                new SQLiteParameter { ParameterName = "PlanID", Value = aPlanID },
                new SQLiteParameter { ParameterName = "GroupUUID", Value = aGroupUUID },
                new SQLiteParameter { ParameterName = "GroupID", Value = aGroupID },
                new SQLiteParameter { ParameterName = "AddTag", Value = (short)Editor.Domain.CommEnum.ETagType.Add },
                new SQLiteParameter { ParameterName = "SUUID", Value = aSUUID },
            });
        }

        /// <summary>
        /// 还原: the row's tag back to Default and each edited column back to its backup (as the industry style's).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("UPDATE " + JW_SeniorIosDetail.TableName + " SET Tag=@DefaultTag" + string.Concat(mTableEditColumns.Select(c => "," + TableQ(c) + "=" + TableQ(c + "Bak"))) + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            oPars.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default });
            return TableCommand(aConn, sbCmd.ToString(), oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            return TableCommand(aConn, "UPDATE " + JW_SeniorIosDetail.TableName + " SET Tag=@DefaultTag" + string.Concat(mTableEditColumns.Select(c => "," + TableQ(c) + "=" + TableQ(c + "Bak"))) + " WHERE UUID=@UUID;",
                new List<SQLiteParameter>
                {
                    new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default },
                    new SQLiteParameter { ParameterName = "UUID", Value = aUuid },
                });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            return GetCopyCommand(aConn, aSUUID, aPlanUUID, aPlanID, aGroupUUID, aGroupID, aUUID);
        }
        #endregion
    }
}

