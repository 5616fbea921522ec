/*
 * Returns five StringTable entries, ids 17826, 17984, 18108, 18240 and 18370, as a new list in
 * that order.
 */
using App.Logging;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Editor.BLL.UpdateDB.Command.EditorDB
{
    public class EditorDB_20180921 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // Each call builds a fresh list, so a caller may change it without affecting later
                // calls; any lookup failure is logged below and null is returned.
                var result = new List<string>() {
                    StringTable.StringTable.Get(17826),
                    StringTable.StringTable.Get(17984),
                    StringTable.StringTable.Get(18108),
                    StringTable.StringTable.Get(18240),
                    StringTable.StringTable.Get(18370)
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
