/*
 * Builds SQLite commands for the SeniorHolography table without running them: one writes a whole
 * row through named parameters, and one reads rows with optional column choice, filters, grouping
 * and sorting. Both cast the given connection to SQLiteConnection, so any other connection type
 * throws InvalidCastException. The select command gets its parameters here, while the replace
 * command is returned with none and the caller must supply every placeholder.
 */
namespace Editor.DalSQLite.EditorDB
{
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Editor.DalInterface.EditorDB;
    using Domain.EditorDB;
    using Domain.SQL.Model;
    using Editor.DalSQLite.Basic;

    /// <summary>
    /// 表SeniorHolography的数据访问实现
    /// </summary>
    public partial class DSeniorHolography : DBasic , ISeniorHolography
    {
        /// <summary>
        /// GetReplaceCommand
        /// </summary>
        /// <param name="aConn">aConn</param>
        /// <returns>结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder sSql = new StringBuilder();
            // SQLite's REPLACE deletes any row that conflicts on a unique key such as KeyId and
            // inserts the new one, so one statement serves as both insert and update. Column and
            // placeholder lists must stay in the same order and count.
            sSql.Append("REPLACE INTO " + JW_SeniorHolography.TableName + @" (
KeyId,
ColorR,
ColorG,
ColorB,
Diameter,
FullColorR,
FullColorG,
FullColorB,
FullDiameter,
ColorRX,
ColorGX,
ColorBX,
FullColorRX,
FullColorGX,
FullColorBX,
RadiusRX,
RadiusGX,
RadiusBX,
UpDownColorR,
UpDownColorG,
UpDownColorB,
UpDownColorRX,
UpDownColorGX,
UpDownColorBX,
UpDownDiameter,
FullDiameterX,
Tw,
TwX,
HolographyForm,
IsCalculating,
ProjectSchemeId,
WorkFoucsId,
ShortAxis,
LongAxis,
MapResIndex,
IntensityDistributionX,
IntensityDistributionY,
ReconstructionX,
ReconstructionY,
PhaseDisplayX,
PhaseDisplayY,
DifferenceX,
DifferenceY,
DevelopmentTime,
DevelopmentQuantity,
DensityControllerId,
DensityX,
DensityY,
Gamma,
IsMadeGamma,
LightSource,
MagnifierWindows,
ResolveDirection,
HolographyWavelength,
ResolvePower,
TheHoloWay,
TheHoloNumber,
ColorRXX,
ColorGXX,
ColorBXX,
TheHoloNumberColorRX,
TheHoloNumberColorGX,
TheHoloNumberColorBX,
HoloWayHangColorR,
HoloWayHangColorG,
HoloWayHangColorB
)VALUES(
@KeyId,
@ColorR,
@ColorG,
@ColorB,
@Diameter,
@FullColorR,
@FullColorG,
@FullColorB,
@FullDiameter,
@ColorRX,
@ColorGX,
@ColorBX,
@FullColorRX,
@FullColorGX,
@FullColorBX,
@RadiusRX,
@RadiusGX,
@RadiusBX,
@UpDownColorR,
@UpDownColorG,
@UpDownColorB,
@UpDownColorRX,
@UpDownColorGX,
@UpDownColorBX,
@UpDownDiameter,
@FullDiameterX,
@Tw,
@TwX,
@HolographyForm,
@IsCalculating,
@ProjectSchemeId,
@WorkFoucsId,
@ShortAxis,
@LongAxis,
@MapResIndex,
@IntensityDistributionX,
@IntensityDistributionY,
@ReconstructionX,
@ReconstructionY,
@PhaseDisplayX,
@PhaseDisplayY,
@DifferenceX,
@DifferenceY,
@DevelopmentTime,
@DevelopmentQuantity,
@DensityControllerId,
@DensityX,
@DensityY,
@Gamma,
@IsMadeGamma,
@LightSource,
@MagnifierWindows,
@ResolveDirection,
@HolographyWavelength,
@ResolvePower,
@TheHoloWay,
@TheHoloNumber,
@ColorRXX,
@ColorGXX,
@ColorBXX,
@TheHoloNumberColorRX,
@TheHoloNumberColorGX,
@TheHoloNumberColorBX,
@HoloWayHangColorR,
@HoloWayHangColorG,
@HoloWayHangColorB
);");
            // No parameters are added, so each @name above needs a value before execution.
            return new SQLiteCommand()
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = sSql.ToString()
            };
        }

        /// <summary>
        /// GetSelectCommand
        /// </summary>
        /// <param name="aConn">aConn</param>
        /// <param name="aWhere">aWhere</param>
        /// <param name="aSorts">aSorts</param>
        /// <param name="aGroups">aGroups</param>
        /// <param name="aColumns">aColumns</param>
        /// <returns>结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn,List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sSql = new StringBuilder();
            // Collects the values bound by the WHERE clause so they travel with the command rather
            // than being pasted into the text.
            List<SQLiteParameter> oParams = new List<SQLiteParameter>();
            sSql.Append("SELECT ");
            // With no columns given, every column of the table is selected.
            if (aColumns == null || aColumns.Length == 0)
            {
                sSql.Append(JW_SeniorHolography.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn sColumn in aColumns)
                {
                    // A column without a table name is written bare, otherwise as Table.Column to
                    // avoid ambiguity.
                    if (string.IsNullOrEmpty(sColumn.TableName))
                    {
                        sSql.Append(sColumn.ColumnName + ",");
                    }
                    else
                    {
                        sSql.Append(sColumn.TableName + "." + sColumn.ColumnName + ",");
                    }
                }
                // This branch runs only with at least one column, so a trailing comma always
                // exists: columns A and B give "SELECT A,B," and this trims it to "SELECT A,B".
                sSql.Remove(sSql.Length - 1, 1);
            }
            sSql.Append(" FROM " + JW_SeniorHolography.TableName + " ");
            // The clauses are appended in SQL's required order (WHERE, GROUP BY, ORDER BY), and
            // only WHERE receives oParams.
            Sql.SqlClauseBuilder.AppendWhere(sSql, aWhere, oParams);
            Sql.SqlClauseBuilder.AppendGroupBy(sSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sSql, aSorts);
            sSql.Append(";");
            SQLiteCommand oCmd = new SQLiteCommand()
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = sSql.ToString()
            };
            // Attaches whatever parameters AppendWhere added; an empty list leaves the command
            // with none.
            oCmd.Parameters.AddRange(oParams.ToArray());
            return oCmd;
        }
    }
}
