/*
 * Returns StringTable entries 2852, 15492 and 15624 in that order; entry 2852 is also the first
 * entry EditorReport_20200103 returns. A failure is logged and gives null.
 */
using App.Logging;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Editor.BLL.UpdateDB.Command.EditorLog
{
    public class EditorLog_20200401 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                return new List<string>()
                {
                    StringTable.StringTable.Get(2852),
                    StringTable.StringTable.Get(15492),
                    StringTable.StringTable.Get(15624)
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
