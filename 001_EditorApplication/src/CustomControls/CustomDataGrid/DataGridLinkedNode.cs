namespace Editor.Application.CustomControls.CustomDataGrid
{
    /// <summary>
    /// One row of a DataGridLinkedList: the row's data and its neighbours.
    /// </summary>
    class DataGridLinkedNode<T>
    {
        public DataGridLinkedNode(T data)
        {
            Data = data;
        }

        public T Data { get; set; }

        public DataGridLinkedNode<T> Previous { get; set; }

        public DataGridLinkedNode<T> Next { get; set; }
    }
}
