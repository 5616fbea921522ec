/*
 * Builds an unexecuted SQLite INSERT command for a senior booth row. It composes a statement
 * naming 25 columns with matching @-named placeholders, binds it to the caller's connection and
 * returns it with no parameters, so the caller must add one value per placeholder before
 * executing.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorBooth : DBasic, ISeniorBooth
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            #region SQL
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO ");
            // The table name comes from JW_SeniorBooth.TableName and is concatenated into the text
            // rather than bound, since SQL placeholders cannot stand for identifiers.
            sb.Append(JW_SeniorBooth.TableName + " (");
            // Column order here must match the placeholder order after VALUES. Adding a column
            // means appending a name here and an @ placeholder below, with the last entry of each
            // list closed by ")" instead of ",".
            sb.Append("PrimeKind,");
            sb.Append("Status,");
            sb.Append("PubUnit,");
            sb.Append("EffecTime,");
            sb.Append("Side,");
            sb.Append("SeatRow,");
            sb.Append("Cell,");
            sb.Append("BoothCode,");
            sb.Append("BoothID,");
            sb.Append("Address,");
            sb.Append("Latitude,");
            sb.Append("Longitude,");
            sb.Append("FeatPoint,");
            sb.Append("FeatLine,");
            sb.Append("FeatPolygon,");
            sb.Append("FeatImagery,");
            sb.Append("Layer,");
            sb.Append("LayerCity,");
            sb.Append("LayerLattice,");
            sb.Append("LayerCameraConfig,");
            sb.Append("LayerSingleSurveillance,");
            sb.Append("LayerPerson,");
            sb.Append("LayerCell,");
            sb.Append("LayerArchitecture,");
            sb.Append("LayerArea)");
            sb.Append(" VALUES (");
            // Each placeholder repeats its column name with an @ prefix, so parameters added under
            // those names bind by name, e.g. "@Latitude" for Latitude.
            sb.Append("@PrimeKind,");
            sb.Append("@Status,");
            sb.Append("@PubUnit,");
            sb.Append("@EffecTime,");
            sb.Append("@Side,");
            sb.Append("@SeatRow,");
            sb.Append("@Cell,");
            sb.Append("@BoothCode,");
            sb.Append("@BoothID,");
            sb.Append("@Address,");
            sb.Append("@Latitude,");
            sb.Append("@Longitude,");
            sb.Append("@FeatPoint,");
            sb.Append("@FeatLine,");
            sb.Append("@FeatPolygon,");
            sb.Append("@FeatImagery,");
            sb.Append("@Layer,");
            sb.Append("@LayerCity,");
            sb.Append("@LayerLattice,");
            sb.Append("@LayerCameraConfig,");
            sb.Append("@LayerSingleSurveillance,");
            sb.Append("@LayerPerson,");
            sb.Append("@LayerCell,");
            sb.Append("@LayerArchitecture,");
            sb.Append("@LayerArea)");
            #endregion
            // The command is neither given parameters nor executed here; opening the connection,
            // filling the parameters and disposing the command are left to the caller.
            DbCommand tCmd = new SQLiteCommand();
            tCmd.Connection = aConn;
            tCmd.CommandText = sb.ToString();
            return tCmd;
        }
    }
}
