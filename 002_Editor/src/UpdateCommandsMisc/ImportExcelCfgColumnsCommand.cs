/*
 * Returns fourteen ALTER TABLE statements that add sheet-name, matching, logging and engine
 * settings columns to the table named by ImportExcelCfgTable.Tablename. Unlike the other commands,
 * these strings end without a semicolon. The DBKey is not read.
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
    class ImportExcelCfgColumnsCommand : Editor.BLL.UpdateDB.Command.IUpdateCommand
    {
        public List<string> GetCommand(DBKey c)
        {
            try
            {
                // FFuzzyMatchRange is the only column declared NOT NULL, so existing rows take its
                // default 'a+'; every other column is nullable, with FEngine defaulting to 0 and
                // the rest to NULL. FTargetSheetFName and FTargetSheeFName are added as two
                // separate columns.
                return new List<string>()
                {
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FSourceSheetFName NVARCHAR(120) DEFAULT NULL",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FTargetSheetFName NVARCHAR(120) DEFAULT NULL",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FTargetSheeFName NVARCHAR(120) DEFAULT NULL",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FFuzzyMatchRange varchar(30) NOT NULL DEFAULT 'a+'",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FLogPath NVARCHAR(520) DEFAULT NULL",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FLogFName NVARCHAR(120) DEFAULT NULL",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FLogAppendFName NVARCHAR(120) DEFAULT NULL",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FLogAppendCycle varchar(10) DEFAULT NULL",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FLogAppendUnit varchar(30) DEFAULT NULL",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FLogTypes INT DEFAULT NULL",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FKeyWarnings INT DEFAULT NULL",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FIdeaRegex NVARCHAR(120) DEFAULT NULL",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FEngine INT DEFAULT 0",
                $@"ALTER TABLE {ImportExcelCfgTable.Tablename}
                ADD FVersion NVARCHAR(1) DEFAULT NULL"
                };
            }
            catch (Exception ex)
            {
                // Any exception is logged and drops the whole list, returning null rather than the
                // statements built so far.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
