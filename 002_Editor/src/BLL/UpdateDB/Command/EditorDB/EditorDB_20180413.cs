/*
 * Returns three StringTable entries, ids 16118, 16226 and 16430, as a new list in that order, and
 * logs and returns null if any lookup throws.
 */
using System;
using System.Collections.Generic;
using App.Logging;
using Editor.Domain.Common;

namespace Editor.BLL.UpdateDB.Command.EditorDB
{
    public class EditorDB_20180413 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // This entry is looked up first and added first, so it sits at index 0 of the
                // three.
                var insertCommand = StringTable.StringTable.Get(16118);
                var result = new List<string>();
                result.Add(insertCommand);
                result.Add(StringTable.StringTable.Get(16226));
                result.Add(StringTable.StringTable.Get(16430));
                return result;
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
