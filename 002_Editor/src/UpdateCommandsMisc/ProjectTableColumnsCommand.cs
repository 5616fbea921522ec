/*
 * Returns ten ALTER TABLE statements that extend the table literally named ProjectTable, rather
 * than one resolved through a Tablename member, with id, level, display, ordering, path and retry
 * columns. The DBKey is not read, and any exception is logged and returns null.
 */
using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Ofly;

namespace UpdateCommandsMisc
{
    class ProjectTableColumnsCommand : Editor.BLL.UpdateDB.Command.IUpdateCommand
    {
        public List<string> GetCommand(DBKey c)
        {
            try
            {
                // The three 36-character id columns use COLLATE NOCASE, so comparisons on them
                // ignore letter case, and are NOT NULL with '' as default; FLevel, FOrderIndex and
                // FAutoRetryWhileAPIFail default to 0, the rest to NULL.
                return new List<string>()
                {
                    @"ALTER TABLE [ProjectTable]
                    ADD [FColumnID] nchar(36) COLLATE NOCASE NOT NULL DEFAULT '';",
                    @"ALTER TABLE [ProjectTable]
                    ADD [FParentID] nchar(36) COLLATE NOCASE NOT NULL DEFAULT '';",
                    @"ALTER TABLE [ProjectTable]
                    ADD [FLevel] int NOT NULL DEFAULT 0;",
                    @"ALTER TABLE [ProjectTable]
                    ADD [FShowFName] nvarchar(120)  DEFAULT NULL;",
                    @"ALTER TABLE [ProjectTable]
                    ADD [FOrderIndex] int NOT NULL DEFAULT 0;",
                    @"ALTER TABLE [ProjectTable]
                    ADD [BaseID] nchar(36) COLLATE NOCASE NOT NULL DEFAULT '';",
                    @"ALTER TABLE [ProjectTable]
                    ADD [UsePath] varchar(120) DEFAULT NULL;",
                    @"ALTER TABLE [ProjectTable]
                    ADD [UsePathOfLRSFolder] varchar(120) DEFAULT NULL;",
                    @"ALTER TABLE [ProjectTable]
                    ADD [FAutoRetryWhileAPIFail] integer not null default 0;",
                    @"ALTER TABLE [ProjectTable]
                    ADD [SBQZSID] varchar(30)  DEFAULT NULL;"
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
