/*
 * Keeps one database command alongside an integer tag and a key, with the command read and written
 * only through GetCommand and SetCommand.
 */
namespace ReportData
{
    using Report.Model.Common;
    using Editor.Domain.Common;
    using System.Data.Common;

    internal class ReportCommandState
    {
        private DbCommand command;

        public int Tag { get; set; }
        /// <summary>
        /// Returns null until SetCommand has been called.
        /// </summary>
        internal DbCommand GetCommand()
        {
            return this.command;
        }

        internal void SetCommand(DbCommand value)
        {
            this.command = value;
        }

        internal DBKey Key { get; set; }
    }
}
