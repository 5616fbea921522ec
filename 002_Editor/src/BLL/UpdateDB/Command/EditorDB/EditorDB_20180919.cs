/*
 * Produces the largest batch of these commands: 53 StringTable entries in one list, fetched in
 * ascending id order from 18516 to 23804. Nothing is cached, so every call repeats all 53 lookups
 * and returns a fresh list. A failure in any lookup is logged and turns the whole result into
 * null.
 */
using App.Logging;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Editor.BLL.UpdateDB.Command.EditorDB
{
    /// <summary>
    /// Implements IUpdateCommand through its single GetCommand method and holds no fields, so
    /// instances share no state.
    /// </summary>
    public class EditorDB_20180919 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // The collection initializer calls Add once per entry in written order, so index 0
                // holds entry 18516 and index 52 holds entry 23804. Because result is assigned
                // only after the initializer finishes, an exception at, say, the 30th lookup
                // leaves result unassigned and the 29 strings already read are dropped.
                var result = new List<string>() {
                    StringTable.StringTable.Get(18516),
                    StringTable.StringTable.Get(18674),
                    StringTable.StringTable.Get(18796),
                    StringTable.StringTable.Get(18924),
                    StringTable.StringTable.Get(19046),
                    StringTable.StringTable.Get(19174),
                    StringTable.StringTable.Get(19270),
                    StringTable.StringTable.Get(19372),
                    StringTable.StringTable.Get(19468),
                    StringTable.StringTable.Get(19570),
                    StringTable.StringTable.Get(19664),
                    StringTable.StringTable.Get(19764),
                    StringTable.StringTable.Get(19860),
                    StringTable.StringTable.Get(19962),
                    StringTable.StringTable.Get(20058),
                    StringTable.StringTable.Get(20160),
                    StringTable.StringTable.Get(20254),
                    StringTable.StringTable.Get(20354),
                    StringTable.StringTable.Get(20450),
                    StringTable.StringTable.Get(20552),
                    StringTable.StringTable.Get(20648),
                    StringTable.StringTable.Get(20750),
                    StringTable.StringTable.Get(20844),
                    StringTable.StringTable.Get(20944),
                    StringTable.StringTable.Get(21040),
                    StringTable.StringTable.Get(21142),
                    StringTable.StringTable.Get(21238),
                    StringTable.StringTable.Get(21340),
                    StringTable.StringTable.Get(21434),
                    StringTable.StringTable.Get(21534),
                    StringTable.StringTable.Get(21630),
                    StringTable.StringTable.Get(21732),
                    StringTable.StringTable.Get(21828),
                    StringTable.StringTable.Get(21930),
                    StringTable.StringTable.Get(22024),
                    StringTable.StringTable.Get(22124),
                    StringTable.StringTable.Get(22220),
                    StringTable.StringTable.Get(22322),
                    StringTable.StringTable.Get(22418),
                    StringTable.StringTable.Get(22520),
                    StringTable.StringTable.Get(22614),
                    StringTable.StringTable.Get(22714),
                    StringTable.StringTable.Get(22810),
                    StringTable.StringTable.Get(22912),
                    StringTable.StringTable.Get(23008),
                    StringTable.StringTable.Get(23110),
                    StringTable.StringTable.Get(23204),
                    StringTable.StringTable.Get(23304),
                    StringTable.StringTable.Get(23402),
                    StringTable.StringTable.Get(23506),
                    StringTable.StringTable.Get(23604),
                    StringTable.StringTable.Get(23708),
                    StringTable.StringTable.Get(23804)
                };
                // This return is reached only when all 53 lookups succeed, so the caller gets the
                // full list and never a partial one.
                return result;
            }
            catch (Exception ex)
            {
                // Logs the exception alone, with no extra message, unlike the two-argument call in
                // FallbackUpdateCommand.
                LogContext.GetLogger().Print.Error(ex);
                // A null result is the only failure signal to the caller; the exception is not
                // rethrown.
                return null;
            }
        }
    }
}
