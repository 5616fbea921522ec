using System.Data.Common;
using Editor.Domain.Common;

namespace Editor.Application.CustomControls.CustomDataGrid
{
    /// <summary>
    /// 过滤条件命令集合
    /// </summary>
    class DataGridViewCommand
    {
        /// <summary>
        /// 标记,Tag越大具有的优先级越高
        /// </summary>
        public int Tag { get; set; }

        /// <summary>
        /// 指令
        /// </summary>
        internal DbCommand Comm { get; set; }

        /// <summary>
        /// 数据库连接
        /// </summary>
        internal DBKey Key { get; set; }

        /// <summary>
        /// 指令的状态
        /// </summary>
        internal CommandState State { get; set; }
    }
}
