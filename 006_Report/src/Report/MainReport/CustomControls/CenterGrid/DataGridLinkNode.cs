/*
 * Holds a long index and an int tag, which the constructor sets to 0 unless given.
 */
using System;

namespace Report.MainReport.CustomControls.CenterGrid
{
    //奖链表的节点
    public class DataGridLinkNode
    {
        public int dicTag;
        public long Index;
        public DataGridLinkNode(long index, int tag=0)
        {
            Index = index;
            dicTag = tag;
        }
    }
}
