using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Application.CustomControls.CustomTreeView;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Privonex.MainSDK.V2.MyModels.User;

namespace Editor.Application.Manager
{
    /// <summary>
    /// 主界面管理: the account that is open, the account tree's nodes and selection, and the
    /// hooks through which the panels ask the main window to redraw the centre grid or the tree.
    /// </summary>
    public static class MainManager
    {
        private static readonly object mLock = new object();
        private static List<TreeViewNode> mTreeNodes = new List<TreeViewNode>();

        /// <summary>
        /// 当前打开的账户
        /// </summary>
        public static DBKey CurrentDBKey { get; set; }

        /// <summary>
        /// 当前登录的用户
        /// </summary>
        public static ResAccList CurrentUser { get; set; }

        /// <summary>
        /// 是否游客 (set by the shell that signs in)
        /// </summary>
        public static Func<bool> F_GetIsGuest;

        /// <summary>
        /// 重新加载账户备注 (set by the account list)
        /// </summary>
        public static Action SetReloadRemark;

        /// <summary>
        /// 是否游客: without the shell's answer the user counts as not a guest.
        /// </summary>
        public static bool IsGuest()
        {
            Func<bool> isGuest = F_GetIsGuest;
            return isGuest != null && isGuest();
        }

        /// <summary>
        /// 主窗口刷新中间表格 (set by the main window)
        /// </summary>
        public static Action<DBKey> DisplayCenter;

        /// <summary>
        /// 主窗口刷新账户树 (set by the main window)
        /// </summary>
        public static Action<DBKey> DisplayTree;

        /// <summary>
        /// 刷新中间表格
        /// </summary>
        public static void ToDisplayCenter(DBKey aKey)
        {
            Action<DBKey> handler = DisplayCenter;
            if (handler != null)
            {
                handler(aKey);
            }
        }

        /// <summary>
        /// 刷新账户树
        /// </summary>
        public static void ToDisplayTree(DBKey aKey)
        {
            Action<DBKey> handler = DisplayTree;
            if (handler != null)
            {
                handler(aKey);
            }
        }

        /// <summary>
        /// 设置账户树的节点 (the top level; children hang below their parents)
        /// </summary>
        public static void SetTreeNodes(List<TreeViewNode> aNodes)
        {
            lock (mLock)
            {
                mTreeNodes = aNodes ?? new List<TreeViewNode>();
            }
        }

        private static IEnumerable<TreeViewNode> AllNodes()
        {
            List<TreeViewNode> roots;
            lock (mLock)
            {
                roots = mTreeNodes.ToList();
            }
            Stack<TreeViewNode> stack = new Stack<TreeViewNode>(roots);
            while (stack.Count > 0)
            {
                TreeViewNode node = stack.Pop();
                yield return node;
                foreach (TreeViewNode child in node.Children)
                {
                    stack.Push(child);
                }
            }
        }

        private static List<long> SelectedIndex(EDataType aType)
        {
            return AllNodes().Where(n => n.Data != null && n.Data.ItemType == aType && n.IsSelected)
                .Select(n => n.Data.UUID).ToList();
        }

        /// <summary>
        /// 树上选中的计划索引
        /// </summary>
        public static List<long> GetTreeSelectPlanIndex()
        {
            return SelectedIndex(EDataType.Plan);
        }

        /// <summary>
        /// 树上选中的分组索引
        /// </summary>
        public static List<long> GetTreeSelectGroupIndex()
        {
            return SelectedIndex(EDataType.Group);
        }

        /// <summary>
        /// 按索引取树节点; null when no node has that index.
        /// </summary>
        public static TreeViewNode GetTreeNodeByIndex(long aIndex)
        {
            return AllNodes().FirstOrDefault(n => n.Data != null && n.Data.UUID == aIndex);
        }

        /// <summary>
        /// 过滤用的计划和分组索引: the selected plans, and the selected groups whose plan is not
        /// selected as a whole (a fully selected plan already covers its groups).
        /// </summary>
        public static void GetFilterIndex(out List<long> aPlanIndex, out List<long> aGroupIndex)
        {
            aPlanIndex = new List<long>();
            aGroupIndex = new List<long>();
            foreach (TreeViewNode node in AllNodes())
            {
                if (node.Data == null || !node.IsSelected)
                {
                    continue;
                }
                if (node.Data.ItemType == EDataType.Plan && node.SelectStatus == TreeViewSelectStatus.All)
                {
                    aPlanIndex.Add(node.Data.UUID);
                }
                else if (node.Data.ItemType == EDataType.Group
                    && (node.Parent == null || node.Parent.SelectStatus != TreeViewSelectStatus.All))
                {
                    aGroupIndex.Add(node.Data.UUID);
                }
            }
        }
    }
}
