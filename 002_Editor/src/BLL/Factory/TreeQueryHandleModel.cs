using System;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// “添加节点”操作
    /// </summary>
    public class TreeFactoryAddModel
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long ID;

        /// <summary>
        /// 索引
        /// </summary>
        public long UUID;

        /// <summary>
        /// 类型
        /// </summary>
        public Domain.CommEnum.EDataType ItemType;

        /// <summary>
        /// 名字
        /// </summary>
        public string Name;

        /// <summary>
        /// 状态
        /// </summary>
        public Domain.CommEnum.EPause Pause;

        /// <summary>
        /// 父级索引
        /// </summary>
        public long ParentIndex;
    }

    /// <summary>
    /// “修改节点名”操作
    /// </summary>
    public class TreeUpdateNameModel
    {
        /// <summary>
        /// 索引
        /// </summary>
        public long Index;

        /// <summary>
        /// 名字
        /// </summary>
        public string Name;
    }

    /// <summary>
    /// “修改节点状态”操作
    /// </summary>
    public class TreeUpdatePauseModel
    {
        /// <summary>
        /// 索引
        /// </summary>
        public long Index;

        /// <summary>
        /// 状态
        /// </summary>
        public Domain.CommEnum.EPause Pause;
    }
}
