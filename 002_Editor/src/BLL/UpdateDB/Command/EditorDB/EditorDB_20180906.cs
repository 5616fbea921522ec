/*
 * Returns six StringTable entries, ids 23906 up to 24532, in ascending id order as written.
 */
using System;
using System.Collections.Generic;
using App.Logging;
using Editor.Domain.Common;

namespace Editor.BLL.UpdateDB.Command.EditorDB
{
    public class EditorDB_20180906 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // The list is built and returned in one expression, so if any Get throws, no
                // partial list escapes; the catch below logs and returns null.
                return new List<string>() {
                    StringTable.StringTable.Get(23906),
                    StringTable.StringTable.Get(24064),
                    StringTable.StringTable.Get(24172),
                    StringTable.StringTable.Get(24272),
                    StringTable.StringTable.Get(24392),
                    StringTable.StringTable.Get(24532),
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
