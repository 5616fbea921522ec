/*
 * Builds a two-entry list from StringTable ids 15730 and 15960, in that order; any exception is
 * logged and null comes back instead.
 */
using System;
using System.Collections.Generic;
using App.Logging;
using Editor.Domain.Common;

namespace Editor.BLL.UpdateDB.Command.EditorDB
{
    public class EditorDB_20180419 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                var result = new List<string>();
                var sync = StringTable.StringTable.Get(15730);
                result.Add(sync);
                result.Add(StringTable.StringTable.Get(15960));
                return result;
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error(ex);
                // Callers get null rather than an empty list, so they must check for it.
                return null;
            }
        }
    }
}
