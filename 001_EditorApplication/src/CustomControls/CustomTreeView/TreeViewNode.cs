using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Application.CustomControls.CustomTreeView
{
    /// <summary>
    /// 账户树的节点数据: the entity type a node stands for and that entity's index (UUID).
    /// </summary>
    public class TreeViewNodeData
    {
        /// <summary>
        /// 节点类型 (Plan, Group, ...)
        /// </summary>
        public EDataType ItemType { get; set; }

        /// <summary>
        /// 实体索引
        /// </summary>
        public long UUID { get; set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 账户树节点: plans at the top, their groups below.
    /// </summary>
    public class TreeViewNode
    {
        public TreeViewNode(TreeViewNodeData aData, TreeViewNode aParent = null)
        {
            Data = aData;
            Parent = aParent;
            if (aParent != null)
            {
                aParent.Children.Add(this);
            }
        }

        public TreeViewNodeData Data { get; private set; }

        public TreeViewNode Parent { get; private set; }

        public List<TreeViewNode> Children { get; } = new List<TreeViewNode>();

        /// <summary>
        /// 选中状态
        /// </summary>
        public TreeViewSelectStatus SelectStatus { get; set; } = TreeViewSelectStatus.None;

        public bool IsSelected
        {
            get { return SelectStatus == TreeViewSelectStatus.All || SelectStatus == TreeViewSelectStatus.All_Part; }
        }
    }
}
