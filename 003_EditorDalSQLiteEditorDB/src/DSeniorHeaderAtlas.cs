using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Builds SQLite commands for the JW_SeniorHeaderAtlas table. Column and table names come from
    /// nameof on the model, so renaming a model member renames the SQL column too.
    /// </summary>
    public partial class DSeniorHeaderAtlas : DBasic, ISeniorHeaderAtlas
    {
        // The replace command lists a book catalogue's columns (BookTitle, IssueTagNumber, CoverMediaFile, NbrHotspots ...)
        // that the header atlas table lacks: it stays out of the build (DSeniorHeaderAtlas.Commands holds this table's).
#if HEADERATLAS_OTHER_PRODUCT_COLUMNS
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            var tBuild = new StringBuilder();
            // "replace into" makes SQLite delete any existing row that conflicts on a unique key
            // (such as OID) and insert the new row. Columns left out of the list would be reset to
            // their defaults rather than kept.
            tBuild.Append("replace into " + JW_SeniorHeaderAtlas.TableName + "(");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.OID) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.CreationDate) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.Creator) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.CreatorID) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.ModificionDate) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.Modifier) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.ModifierID) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.Description) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.BkmkUid) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.BookTitle) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.IssueTagNumber) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.CoverMediaType) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.CoverMediaFile) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.AltSrcMediaType) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.AltSrcImgDisplayName) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.TitleCacheMediaType) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.TitleCacheMediaFile) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.TitleCacheVideoFile) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.APath) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.Author) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.CollectionZoneMediaType) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.CollectionZoneImgDisplayName) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.DocumentZoneMediaType) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.DocumentZoneImgDisplayName) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.NbrDocGroups) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.NbrDocs) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.NbrImages) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.NbrMultimedias) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.NbrVideos) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.NbrAudios) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.NbrToDos) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.NbrHotspots) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.NbrMaps) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.AutomaticUpdate) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.Reading) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.TagForYourHeart) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.Water) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.WhirlingFleur) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.YellowCoop) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.otrosCOLORCATALOGO) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.DocVersion) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.AppSettingsId) + ",");
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.ENTMId) + ",");
            // The last column has no trailing comma because the list is closed right after it.
            tBuild.Append(nameof(JW_SeniorHeaderAtlas.ENTMName));
            // The values list must name the same members in the same order as the column list
            // above. Adding a member to one list but not the other gives a column count mismatch
            // when SQLite prepares the statement.
            tBuild.Append(") values(");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.OID) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.CreationDate) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.Creator) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.CreatorID) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.ModificionDate) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.Modifier) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.ModifierID) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.Description) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.BkmkUid) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.BookTitle) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.IssueTagNumber) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.CoverMediaType) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.CoverMediaFile) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.AltSrcMediaType) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.AltSrcImgDisplayName) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.TitleCacheMediaType) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.TitleCacheMediaFile) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.TitleCacheVideoFile) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.APath) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.Author) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.CollectionZoneMediaType) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.CollectionZoneImgDisplayName) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.DocumentZoneMediaType) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.DocumentZoneImgDisplayName) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.NbrDocGroups) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.NbrDocs) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.NbrImages) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.NbrMultimedias) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.NbrVideos) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.NbrAudios) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.NbrToDos) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.NbrHotspots) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.NbrMaps) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.AutomaticUpdate) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.Reading) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.TagForYourHeart) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.Water) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.WhirlingFleur) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.YellowCoop) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.otrosCOLORCATALOGO) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.DocVersion) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.AppSettingsId) + ",");
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.ENTMId) + ",");
            // Every placeholder is @ plus the member name. The caller must add a parameter with
            // exactly that name for each one, since this method adds none.
            tBuild.Append("@" + nameof(JW_SeniorHeaderAtlas.ENTMName));
            tBuild.Append(");");

            // The command is only tied to the given connection and is not executed here. The
            // caller owns it and must dispose it.
            DbCommand tCmd = new SQLiteCommand();
            tCmd.Connection = aConn;
            tCmd.CommandText = tBuild.ToString();
            return tCmd;
        }
#endif


        /// <summary>
        /// Builds "select &lt;columns&gt; from &lt;table&gt; &lt;where&gt; &lt;sort&gt;
        /// &lt;group&gt;;". Only filter values are bound as parameters. Column, table, sort and
        /// group names are pasted into the SQL text as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            var tBuild = new StringBuilder();
            var tParams = new List<SQLiteParameter>();
            tBuild.Append("select ");
            // With no columns requested, every column of this table is selected with a qualified
            // "*".
            if (aColumns == null || aColumns.Length == 0)
            {
                tBuild.Append(JW_SeniorHeaderAtlas.TableName + ".*");
            }
            else
            {
                foreach (var tColumn in aColumns)
                {
                    // Without a table name, the bare column name is used. It must be unambiguous
                    // in the query.
                    if (string.IsNullOrEmpty(tColumn.TableName))
                    {
                        tBuild.Append(tColumn.ColumnName + ",");
                    }
                    else
                    {
                        tBuild.Append(tColumn.TableName + "." + tColumn.ColumnName + ",");
                    }
                }

                // Drops the comma after the last column. The list is known to be non-empty here,
                // so this never removes the space after "select".
                tBuild.Remove(tBuild.Length - 1, 1);
            }

            // The trailing space keeps the where, sort and group clauses from running into the
            // table name.
            tBuild.Append(" from " + JW_SeniorHeaderAtlas.TableName + " ");
            // Appends the where clause and collects its parameters into tParams. It must run
            // before the parameters are added below, or the command would get an empty parameter
            // set.
            Sql.SqlClauseBuilder.AppendWhere(tBuild, aWhere, tParams);
            // Grouping is appended before sorting, so the text order follows these calls, as SQLite
            // expects GROUP BY before ORDER BY.
            Sql.SqlClauseBuilder.AppendGroupBy(tBuild, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(tBuild, aSorts);
            tBuild.Append(";");
            DbCommand tCmd = new SQLiteCommand();
            tCmd.Connection = aConn;
            tCmd.CommandText = tBuild.ToString();
            // The parameters gathered by the where builder are attached so their names match the
            // placeholders it wrote.
            tCmd.Parameters.AddRange(tParams.ToArray());
            return tCmd;
        }
    }
}
