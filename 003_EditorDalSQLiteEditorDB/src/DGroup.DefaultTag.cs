using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Group数据操作类: the default-tag command that BGroup's edits run after each update and that
    /// no piece of DGroup holds.
    /// </summary>
    public partial class DGroup
    {
        /// <summary>
        /// 获取默认标签命令: an updated group whose values all equal their downloaded (Bak) values
        /// goes back to the Default tag. The UUID can be rebound with SetParameter(aComm, "UUID", uuid).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_Group.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag"
                + " AND Name IS NameBak AND PinYin IS PinYinBak AND Price IS PriceBak AND Negative IS NegativeBak AND ExactNegative IS ExactNegativeBak AND Pause IS PauseBak AND Repeat IS RepeatBak;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }
    }
}
