using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SetAddDefault and RepeatValid (empty, as the first commit's), which BSeniorHotspotGuide.8's pastes call;
    /// the first commit's copies stand in BSeniorHotspotGuide.5, which stays out (columns the hotspot table
    /// lacks: Name, ParentUUID, InstructionCount). When that piece comes in, this one goes.
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        public static void SetAddDefault(DBKey aKey, MSeniorHotspotGuide aSource)
        {
            try
            {
                if (aSource == null) { return; }
                SetAddDefaultBase(aKey, aSource);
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
