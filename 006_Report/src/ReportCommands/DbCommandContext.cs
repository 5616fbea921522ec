/*
 * Carries one database command with an integer tag and a key, the command reached only through
 * GetCommand and SetCommand.
 */
using System.Data.Common;
using Report.Model.Common;
using Editor.Domain.Common;

namespace ReportCommands
{
    internal class DbCommandContext
    {
        private DbCommand cmdStatistics;

        public int Tag { get; set; }
        /// <summary>
        /// Returns null until SetCommand has been called.
        /// </summary>
        internal DbCommand GetCommand()
        {
            return cmdStatistics;
        }
        internal void SetCommand(DbCommand command)
        {
            cmdStatistics = command;
        }
        internal DBKey Key { get; set; }
    }
}
