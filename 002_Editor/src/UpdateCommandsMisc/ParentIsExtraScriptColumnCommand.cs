/*
 * Returns two statements that give the short sublink and short guide tables the same NOT NULL BIT
 * column, ParentIsExtraScript, defaulting to 0 for existing rows. The DBKey is not read, and any
 * exception is logged and produces null.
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
    class ParentIsExtraScriptColumnCommand : Editor.BLL.UpdateDB.Command.IUpdateCommand
    {
        public List<string> GetCommand(DBKey c)
        {
            try
            {
                return new List<string>()
                {
                    $@"ALTER TABLE {ShortSublinkTable.Tablename}
                        ADD [ParentIsExtraScript] BIT NOT NULL DEFAULT (0);",

                    $@"ALTER TABLE {ShortGuideTable.Tablename}
                        ADD [ParentIsExtraScript] BIT NOT NULL DEFAULT (0);",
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
