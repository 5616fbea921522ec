using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        /// <summary>
        /// 删除字段的语句 (BGuides.WordDelete's WordDelete): empties the selected columns of one guide and stamps its
        /// update time; parameter names take aIndex, counted on, so many statements run as one batch.
        /// </summary>
        private static KeyValuePair<string, DbParameter[]> GetUpdateSql(DateTime aNowTime, string aUuid, ref WordDeleteEditModel aData, ref int aIndex)
        {
            StringBuilder tSql = new StringBuilder("update " + JW_Guides.TableName + " set ");
            foreach (string tColumn in aData.Coloums)
            {
                tSql.Append(tColumn + " = '', ");
            }
            string tTime = "@t" + aIndex;
            string tUuid = "@u" + aIndex;
            aIndex++;
            tSql.Append("LastUpdateTime = " + tTime + " where UUID = " + tUuid + ";");
            return new KeyValuePair<string, DbParameter[]>(tSql.ToString(), new DbParameter[] { new SQLiteParameter(tTime, aNowTime), new SQLiteParameter(tUuid, long.Parse(aUuid)) });
        }
    }
}
