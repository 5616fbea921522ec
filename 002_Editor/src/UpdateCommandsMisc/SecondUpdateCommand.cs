/*
 * Builds a second fixed batch of ten command strings for a database update step, each taken from
 * ScriptStringTable by numeric key; lookup failures are logged and yield null.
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
    class SecondUpdateCommand : IUpdateCommand
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 获取命令
        /// </summary>
        public List<string> GetCommand(DBKey dbKey)
        {
            try
            {
                // The list keeps the order of the keys below, since the collection initializer
                // adds them in sequence.
                return new List<string>()
                {
                ScriptStringTable.GetString(23242),
                ScriptStringTable.GetString(23400),
                ScriptStringTable.GetString(23510),
                ScriptStringTable.GetString(23634),
                ScriptStringTable.GetString(23768),
                ScriptStringTable.GetString(23898),
                ScriptStringTable.GetString(24048),
                ScriptStringTable.GetString(24174),
                ScriptStringTable.GetString(24310),
                ScriptStringTable.GetString(24444)
                };
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            // Reached only after a caught exception, so callers must handle a null result.
            return null;
        }
    }
}
