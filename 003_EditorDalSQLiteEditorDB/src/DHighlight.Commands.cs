using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Highlight数据操作类: the default-tag command that BHighlight.BatchUpdateAsyncTaskSlip's logo edit calls through IHighlight (as DIos.Commands).
    /// </summary>
    public partial class DHighlight
    {
        /// <summary>
        /// 获取默认标签命令: an Update-tagged row whose values all equal their online (Bak) values is tagged
        /// Default again; the UUID is rebound with SetParameter(aComm, "UUID", uuid).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_Highlight.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag"
                + " AND LogoImg IS LogoImgBak AND Pause IS PauseBak AND Repeat IS RepeatBak"
                + " AND PhoneLibRelations IS PhoneLibRelationsBak AND AppLibRelations IS AppLibRelationsBak AND ImageLibRelations IS ImageLibRelationsBak;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }
    }
}
