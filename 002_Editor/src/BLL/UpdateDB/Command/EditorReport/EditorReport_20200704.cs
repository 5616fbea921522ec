/*
 * Returns sixteen StringTable entries in a fixed order, starting with 6264 and 6352 and ending
 * with 10118. Most of these ids reappear at the same positions in EditorReport_20200728, which
 * differs only in its first two entries and its tenth.
 */
using App.Logging;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Editor.BLL.UpdateDB.Command.EditorReport
{
    public class EditorReport_20200704 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // The tenth entry, 8186, is where EditorReport_20200728 uses 11294 instead;
                // together with the first two, that leaves thirteen ids matching position by
                // position between the two lists.
                return new List<string>() {
                    StringTable.StringTable.Get(6264),
                    StringTable.StringTable.Get(6352),
                    StringTable.StringTable.Get(7278),
                    StringTable.StringTable.Get(7396),
                    StringTable.StringTable.Get(7538),
                    StringTable.StringTable.Get(7668),
                    StringTable.StringTable.Get(7792),
                    StringTable.StringTable.Get(7918),
                    StringTable.StringTable.Get(8044),
                    StringTable.StringTable.Get(8186),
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

                // The exception is logged and null is returned, so a list is never returned partly
                // filled.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
