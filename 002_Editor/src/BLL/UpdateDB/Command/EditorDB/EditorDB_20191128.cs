/*
 * Supplies one schema step: the existing ConfigEntity table is renamed aside and an empty
 * replacement keyed on ConfigFile plus Name is created.
 */
using Editor.Domain.Common;
using System;
using System.Collections.Generic;
using App.Logging;

namespace Editor.BLL.UpdateDB.Command.EditorDB
{
    public class EditorDB_20191128 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // Order matters: before the rename, CREATE TABLE IF NOT EXISTS would find the old
                // table and skip creation.
                return new List<string>()
                {
                    @"ALTER TABLE `ConfigEntity` RENAME TO `ConfigEntity_20191128`;",
                    @"CREATE TABLE IF NOT EXISTS `ConfigEntity` (`ConfigFile` VARCHAR(200), `Name` VARCHAR(200), `Type` INT, `Key` VARCHAR(200), `Value` VARCHAR(4000), PRIMARY KEY (`ConfigFile` ASC, `Name` ASC)); "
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
