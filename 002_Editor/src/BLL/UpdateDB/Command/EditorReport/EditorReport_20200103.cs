/*
 * Returns eight StringTable entries, ids 2852 through 4610, as a single list built and returned in
 * one expression.
 */
using App.Logging;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Editor.BLL.UpdateDB.Command.EditorReport
{
    public class EditorReport_20200103 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // Id 2852 is the same one EditorLog_20200401 places first, so both commands yield
                // that string at index 0; any failure is logged and null is returned.
                return new List<string>() {
                    StringTable.StringTable.Get(2852),
                    StringTable.StringTable.Get(2940),
                    StringTable.StringTable.Get(4092),
                    StringTable.StringTable.Get(4194),
                    StringTable.StringTable.Get(4300),
                    StringTable.StringTable.Get(4402),
                    StringTable.StringTable.Get(4508),
                    StringTable.StringTable.Get(4610)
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
