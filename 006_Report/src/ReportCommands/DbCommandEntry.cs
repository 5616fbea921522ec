/*
 * Pairs a database command with an integer tag and a key, without exposing the command property
 * itself.
 */
using System.Windows;
using System.Windows.Input;


using System.Windows.Controls;
using log4net;

using System.Data.Common;

namespace ReportCommands
{
    class DbCommandEntry
    {
        public int Tag { get; set; }

        /// <summary>
        /// Private, so other code reaches it only through GetCommand and SetCommand; it stays null
        /// until SetCommand runs.
        /// </summary>
        System.Data.Common.DbCommand Command { get; set; }

        internal System.Data.Common.DbCommand GetCommand()
        {
            return Command;
        }

        internal void SetCommand(System.Data.Common.DbCommand value)
        {
            Command = value;
        }

        internal Editor.Domain.Common.DBKey Key { get; set; }
    }
}
