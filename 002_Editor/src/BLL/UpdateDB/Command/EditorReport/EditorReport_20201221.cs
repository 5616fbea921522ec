/*
 * Returns eight StringTable entries, ids 12550, 12638 and then 14094 to 14822, as a fresh list on
 * each call.
 */
using App.Logging;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Editor.BLL.UpdateDB.Command.EditorReport
{
    public class EditorReport_20201221 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // The ids rise in written order and the list keeps that order; if any Get throws,
                // the catch logs it and the method returns null, so callers must treat null as
                // failure.
                return new List<string>()
                {
                    StringTable.StringTable.Get(12550),
                    StringTable.StringTable.Get(12638),
                    StringTable.StringTable.Get(14094),
                    StringTable.StringTable.Get(14252),
                    StringTable.StringTable.Get(14398),
                    StringTable.StringTable.Get(14538),
                    StringTable.StringTable.Get(14680),
                    StringTable.StringTable.Get(14822),
                };
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
