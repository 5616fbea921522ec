/*
 * Returns three ALTER TABLE statements that add two BIT flags and a 36-character ExtraScriptParen
 * text column to the Script table, each NOT NULL with a default so existing rows are filled. The
 * DBKey is not read, and any exception is logged and turns the result into null.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Ofly;
using Pro.Common;
using System;
using System.Collections.Generic;

namespace UpdateCommandsMisc
{
    class ExtraScriptColumnsCommand : Editor.BLL.UpdateDB.Command.IUpdateCommand
    {
        public List<string> GetCommand(DBKey c)
        {
            try
            {
                return new List<string>()
                {
                    $@"ALTER TABLE {ScriptTable.Tablename}
                        ADD [IsExtraScript] BIT NOT NULL DEFAULT (0);",

                    $@"ALTER TABLE {ScriptTable.Tablename}
                        ADD [IsSearchNegKeyword] BIT NOT NULL DEFAULT (0);",

                    $@"ALTER TABLE {ScriptTable.Tablename}
                        ADD [ExtraScriptParen] NCHAR(36) NOT NULL DEFAULT ('');",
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
