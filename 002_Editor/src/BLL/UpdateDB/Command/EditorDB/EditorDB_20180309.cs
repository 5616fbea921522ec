/*
 * Supplies a fixed batch of four StringTable entries as this command's list, in written order; if
 * any lookup throws, the exception is logged and null is returned instead of a list.
 */
using System;
using System.Collections.Generic;
using App.Logging;
using Editor.Domain.Common;

namespace Editor.BLL.UpdateDB.Command.EditorDB
{
    public class EditorDB_20180309 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // The initializer fetches ids 16588, 17464, 17576 and 17668 in order; a throw
                // midway discards the partly built list.
                var result = new List<string>() {
                    StringTable.StringTable.Get(16588),
                    StringTable.StringTable.Get(17464),
                    StringTable.StringTable.Get(17576),
                    StringTable.StringTable.Get(17668)
                };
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
