/*
 * Carries the state of one command: a database command, a cancel choice, a key and an integer tag,
 * each read and replaced through plain accessors with no checks.
 */
using App.Shared.Choices;
using System.Data.Common;
using Sessions = App.Shared.Choices;

namespace App.Commands
{
    internal class CommandContext
    {
        private DbCommand command;

        /// <summary>
        /// Sessions is an alias for the same App.Shared.Choices namespace imported above.
        /// </summary>
        private Sessions.CancelChoice session;

        internal DbCommand GetCommand()
            {
                return command;
            }
        
        /// <summary>
        /// Overwrites any earlier command, and null is stored as given.
        /// </summary>
        internal void SetCommand(DbCommand a)
            {
                command = a;
            }
        
        internal Editor.Domain.Common.DBKey Key { get; set; }
        
        public int Tag { get; set; }

        internal Sessions.CancelChoice GetSession()
            {
                return session;
            }

        internal void SetSession(Sessions.CancelChoice a)
            {
                session = a;
            }
    }
}
