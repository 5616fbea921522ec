using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SetAddDefault and RepeatValid, which BSeniorGoodsCardSubChain.9's paste calls; the first commit's copies stand in
    /// BSeniorGoodsCardSubChain.6, which stays out (BasicMethod, ColumnNotNullChecker, EModifiedStatus and columns no part
    /// holds). Written as those are: the defaults on SetAddDefaultBase, the repeat check empty. When .6 comes in, this goes.
    /// </summary>
    public partial class BSeniorGoodsCardSubChain
    {
        public static void SetAddDefault(DBKey aKey, MSeniorGoodsCardSubChain aSource)
        {
            try
            {
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }
    }
}
