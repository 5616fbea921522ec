/*
 * Returns sixteen StringTable entries in the same layout as EditorReport_20200704: positions 3 to
 * 9 and 11 to 16 use identical ids, while the first two (10268, 10356) and the tenth (11294)
 * differ.
 */
using App.Logging;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Editor.BLL.UpdateDB.Command.EditorReport
{
    public class EditorReport_20200728 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // Holds 16 entries; the trailing comma adds none. Because the list is returned
                // directly, a lookup failure anywhere skips the return and goes to the catch.
                return new List<string>()
                {
                    StringTable.StringTable.Get(10268),
                    StringTable.StringTable.Get(10356),
                    StringTable.StringTable.Get(7278),
                    StringTable.StringTable.Get(7396),
                    StringTable.StringTable.Get(7538),
                    StringTable.StringTable.Get(7668),
                    StringTable.StringTable.Get(7792),
                    StringTable.StringTable.Get(7918),
                    StringTable.StringTable.Get(8044),
                    StringTable.StringTable.Get(11294),
                    StringTable.StringTable.Get(9430),
                    StringTable.StringTable.Get(9580),
                    StringTable.StringTable.Get(9718),
                    StringTable.StringTable.Get(9850),
                    StringTable.StringTable.Get(9984),
                    StringTable.StringTable.Get(10118),
                };
            }
            catch (Exception ex)
            {
                // Uses the single-argument Error overload, so only the exception is logged before
                // null is returned.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
