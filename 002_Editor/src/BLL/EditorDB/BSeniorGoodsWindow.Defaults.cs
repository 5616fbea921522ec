using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SetAddDefault, which BSeniorGoodsWindow.17's import worker calls; the first commit's copy stands in
    /// BSeniorGoodsWindow.6, which stays out (SqlColumns, the *_Thread workers, BLLResource). When that piece
    /// comes in, this one goes.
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
    }
}
