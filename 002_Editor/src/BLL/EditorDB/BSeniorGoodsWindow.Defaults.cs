using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SetAddDefault, which BSeniorGoodsWindow.17's import worker calls, and RepeatValid, which .9's pastes call
    /// (empty, as the first commit's); the first commit's copies stand in BSeniorGoodsWindow.6, which stays out
    /// (SqlColumns, the *_Thread workers, BLLResource). When that piece comes in, this one goes.
    /// </summary>
    public partial class BSeniorGoodsWindow
    {
        public static void SetAddDefault(DBKey aKey, MSeniorGoodsWindow aSource)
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
