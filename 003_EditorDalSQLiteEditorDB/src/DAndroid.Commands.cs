using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Android数据操作类: the conflict and default-tag commands that BAndroid.4 runs and that no
    /// piece of DAndroid holds.
    /// </summary>
    public partial class DAndroid
    {
        /// <summary>
        /// 冲突验证命令: Android rows have no conflict check (as guides and lists), so there is no command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// 默认标签: each updated row of aIndexs whose values all equal their downloaded (Bak) values
        /// goes back to the Default tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            List<string> names = new List<string>();
            for (int i = 0; i < aIndexs.Count; i++)
            {
                names.Add("@UUID" + i);
                oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID" + i, Value = aIndexs[i] });
            }
            oRst.CommandText = "UPDATE " + JW_Android.TableName + " SET Tag=@DefaultTag WHERE UUID IN (" + (names.Count == 0 ? "NULL" : string.Join(",", names)) + ") AND Tag=@UpdateTag"
                + " AND AppnameH1 IS AppnameH1Bak AND PicImg IS PicImgBak AND AndroiddownloadUrl IS AndroiddownloadUrlBak AND AndroiddetailUrl IS AndroiddetailUrlBak"
                + " AND PackageNameH1 IS PackageNameH1Bak AND PackageVersionH1 IS PackageVersionH1Bak AND Pause IS PauseBak AND Repeat IS RepeatBak"
                + " AND ImageLibRelations IS ImageLibRelationsBak AND AppLibRelations IS AppLibRelationsBak AND PhoneLibRelations IS PhoneLibRelationsBak;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }
    }
}
