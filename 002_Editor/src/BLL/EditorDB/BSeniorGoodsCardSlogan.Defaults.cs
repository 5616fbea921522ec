using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SetAddDefault, which BSeniorGoodsCardSlogan_Advanced and .16 call; the first commit's copy stands in
    /// BSeniorGoodsCardSlogan.6, which is written for columns the model lacks (Index_, UpdateTime_, Track_,
    /// ProUrl3_, ...) and stays out. When that piece comes in, this one goes.
    /// </summary>
    public partial class BSeniorGoodsCardSlogan
    {
        public static void SetAddDefault(DBKey aKey, MSeniorGoodsCardSlogan aSource)
        {
            try
            {
                if (aSource == null)
                {
                    return;
                }
                SetAddDefaultBase(aKey, aSource);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
