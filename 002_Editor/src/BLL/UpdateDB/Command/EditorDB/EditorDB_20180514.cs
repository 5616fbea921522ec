/*
 * Returns StringTable entries 24662 and 24766 as a two-element list; the trailing comma in the
 * initializer adds no element.
 */
using System;
using System.Collections.Generic;
using App.Logging;
using Editor.Domain.Common;

namespace Editor.BLL.UpdateDB.Command.EditorDB
{
    public class EditorDB_20180514 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                var result = new List<string>() {
                    StringTable.StringTable.Get(24662),
                    StringTable.StringTable.Get(24766),
                };
                return result;
            }
            catch (Exception ex)
            {

                // Any exception from the lookups is logged here, and null is returned in place of
                // the list.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
