namespace Report.MainReport.CustomControls.CenterGrid
{
    //双向链表的节点
    public class DataGridLinkedNode<T>
    {
        public T Data;
        public DataGridLinkedNode<T> Next;
        public DataGridLinkedNode<T> Previous;

        public DataGridLinkedNode(T data)
        {
            Data = data;
        }
    }
}
