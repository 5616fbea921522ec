/*
 * Assembles nine StringTable entries into a list, one of them fetched first but appended last; if
 * any lookup throws, the exception is logged and null is returned.
 */
using App.Logging;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Editor.BLL.UpdateDB.Command.EditorReport
{
    public class EditorReport_20191029 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<string> result = new List<string>();
                // Entry 4716 is read before any other but added only after the eight others, so it
                // ends up at index 8, the last position; if this first lookup throws, none of the
                // later ones run.
                string AddMainEditorReport = StringTable.StringTable.Get(4716);
                result.Add(StringTable.StringTable.Get(4804));
                result.Add(StringTable.StringTable.Get(5384));
                result.Add(StringTable.StringTable.Get(5522));
                result.Add(StringTable.StringTable.Get(5648));
                result.Add(StringTable.StringTable.Get(5768));
                result.Add(StringTable.StringTable.Get(5890));
                result.Add(StringTable.StringTable.Get(6028));
                result.Add(StringTable.StringTable.Get(6142));
                result.Add(AddMainEditorReport);
                // Result order: 4804, 5384, 5522, 5648, 5768, 5890, 6028, 6142, then 4716.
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
