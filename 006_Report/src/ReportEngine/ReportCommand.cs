/*
 * Holds a DbCommand together with an integer tag and a DBKey; all three are plain stored values
 * with no checks, so whatever a caller sets is returned unchanged.
 */
using System;
using System.Data.Common;


namespace ReportEngine {
    class ReportCommand {      
        private Int32 tag;
        public Int32 Tag {
            get { return tag; }
            set { tag = value; }
        }
        /// <summary>
        /// Stays null until SetCommand is called, so GetCommand returns null before that.
        /// </summary>
        private DbCommand command;
        /// <summary>
        /// NoInlining keeps the JIT from inlining these accessor methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal DbCommand GetCommand() {
            return command; 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetCommand(DbCommand dbCommand) {
            command = dbCommand; 
        }
        private Editor.Domain.Common.DBKey key;
        internal Editor.Domain.Common.DBKey Key {
            get { return key; }
            set { key = value; }
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ReportCommand() {
        }
        #endregion
    }
}
