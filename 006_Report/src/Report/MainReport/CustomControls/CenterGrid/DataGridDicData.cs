/*
 * Pairs a DBKey with a linked-list node and an untyped data object in one record.
 */
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.MainReport.CustomControls.CenterGrid
{
    //dic:<INDEX,DATA>
    public class DataGridDicData
    {
        public object Data;
        public DataGridLinkedNode<DataGridLinkNode> Node;
        public DBKey Key;
        /// <summary>
        /// The node arrives by ref but is only read here.
        /// </summary>
        public DataGridDicData(DBKey aKey, ref DataGridLinkedNode<DataGridLinkNode> aNode, object aData)
        {
            Node = aNode;
            Data = aData;
            Key = aKey;
        }
    }
}
