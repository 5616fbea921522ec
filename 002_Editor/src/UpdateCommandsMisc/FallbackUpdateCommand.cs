/*
 * Returns three StringTable entries, 14980, 15220 and 15332; on failure it logs a message from
 * entry 15468 together with the exception, then returns null.
 */
using App.Logging;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace UpdateCommandsMisc {
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly, and it names
    /// IUpdateCommand by its full namespace because its own namespace differs.
    /// </summary>
    class FallbackUpdateCommand : Editor.BLL.UpdateDB.Command.IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try {
                return new List<string>() {
                    StringTable.StringTable.Get(14980),
                    StringTable.StringTable.Get(15220),
                    StringTable.StringTable.Get(15332)
                };
            } catch (Exception ex) {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(15468), ex);
                return null;
            }
        }
    }
}
