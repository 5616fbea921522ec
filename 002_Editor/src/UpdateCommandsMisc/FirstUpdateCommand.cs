/*
 * Supplies a fixed batch of fourteen command strings for a database update step by looking each
 * one up in ScriptStringTable by numeric key; a failure during any lookup is logged and reported
 * to the caller as null instead of a list.
 */
using App.Logging;
using Editor.BLL.UpdateDB.Command;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace UpdateCommandsMisc
{
    /// <summary>
    /// Holds no fields, so calls share no state and each call builds a new list.
    /// </summary>
    class FirstUpdateCommand : IUpdateCommand
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 获取命令
        /// </summary>
        public List<string> GetCommand(DBKey dbKey)
        {
            // If any lookup throws, no partial list escapes: the exception is logged and control
            // falls through to return null.
            try
            {
                return new List<string>()
                {
                ScriptStringTable.GetString(21546),
                ScriptStringTable.GetString(21704),
                ScriptStringTable.GetString(21812),
                ScriptStringTable.GetString(21920),
                ScriptStringTable.GetString(22230),
                ScriptStringTable.GetString(22322),
                ScriptStringTable.GetString(22442),
                ScriptStringTable.GetString(22570),
                ScriptStringTable.GetString(22666),
                ScriptStringTable.GetString(22762),
                ScriptStringTable.GetString(22858),
                ScriptStringTable.GetString(22954),
                ScriptStringTable.GetString(23050),
                ScriptStringTable.GetString(23146)
                };
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }
    }
}
