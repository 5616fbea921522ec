/*
 * Keeps a doubly linked chain of DataGridLinkedNode items with head, tail and count, and answers
 * index lookups from a dictionary that maps positions to nodes. Every add, remove or clear sets a
 * dirty flag under the operation lock. The next FindByIndex rebuilds the whole map by walking from
 * the head, so the first lookup after a change costs a full pass, while repeated lookups with no
 * changes are dictionary reads. GetRange and RemoveAt both go through FindByIndex, and callers can
 * pass node references returned by the add methods back to Remove.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Pro.Common;
using Report.MainReport.CustomControls.CenterGrid;

/// <summary>
/// 双向链表，按索引查找时使用节点索引快照
/// </summary>
internal class IndexedNodeList<T>
{
    //用以保存节点的索引快照
    private ConcurrentDictionary<int, DataGridLinkedNode<T>> nodeBooster = null;
    //用以控制节点改动时是否清空节点快照
    private bool _updateNodeBooster;
    /// <summary>
    /// The snapshot rebuild walks exactly this many steps from _head, so it must match the real
    /// chain length.
    /// </summary>
    private int _count;
    private DataGridLinkedNode<T> _head;
    private object operationObject;
    private object _boosterObject;
    private DataGridLinkedNode<T> _tail;

    public IndexedNodeList()
    {
        nodeBooster = new ConcurrentDictionary<int, DataGridLinkedNode<T>>();
        // Add, clear, remove and the snapshot rebuild lock on this object; the rebuild also locks the second one.
        operationObject = MyTools.NewGuid();
        _boosterObject = MyTools.NewGuid();
        _count = 0;
        _head = null;
        _tail = null;
    }
    //将一个新数据放在链表头
    public DataGridLinkedNode<T> AddFirst(T newData)
    {
        lock (operationObject)
        {
            _updateNodeBooster = true;
            DataGridLinkedNode<T> newNode = new DataGridLinkedNode<T>(newData);
            // The list counts as empty if either check holds, and the single new node then becomes
            // both head and tail.
            if (_count == 0 || _head == null)
            {
                _head = newNode;
                _tail = newNode;
            }
            else
            {
                _head.Previous = newNode;
                newNode.Next = _head;
                newNode.Previous = null;
                _head = newNode;
            }
            _count++;
            return newNode;
        }
    }

    //将一个新数据放在链表尾
    public DataGridLinkedNode<T> AddLast(T newData)
    {
        lock (operationObject)
        {
            _updateNodeBooster = true;
            DataGridLinkedNode<T> newNode = new DataGridLinkedNode<T>(newData);
            if (_count == 0 || _head == null)
            {
                _head = newNode;
                _tail = newNode;
            }
            else
            {
                _tail.Next = newNode;
                newNode.Previous = _tail;
                newNode.Next = null;
                _tail = newNode;
            }
            _count++;
            return newNode;
        }
    }
    //链表的清空
    public void Clear()
    {
        lock (operationObject)
        {
            _updateNodeBooster = true;
            DataGridLinkedNode<T> dataNode = _head;
            while (dataNode != null)
            {
                // Each node's Data is reset while walking, but its Next and Previous links are
                // left as they are, so nodes still held by callers keep their old neighbours.
                dataNode.Data = default(T);
                dataNode = dataNode.Next;
                _head = dataNode;
            }
            _head = null;
            _tail = null;
            _count = 0;
        }
    }

    //返回链表长度
    public int GetCount()
    {
        return _count;
    }
    //返回链表对头
    public DataGridLinkedNode<T> GetFirst()
    {
        return _head;
    }
    //返回链表队尾
    public DataGridLinkedNode<T> GetLast()
    {
        return _tail;
    }
    //返回指定区间
    public List<DataGridLinkedNode<T>> GetRange(int start, int end)
    {
        // Bounds are inclusive: start 2 and end 4 give nodes 2, 3 and 4. The result is shorter if
        // the tail comes first, and it is null rather than empty when start is not a valid index.
        var firstNode = FindByIndex(start);
        if (firstNode == null)
        {
            return null;
        }
        List<DataGridLinkedNode<T>> result = new List<DataGridLinkedNode<T>>();
        for (int i = start; i <= end; i++)
        {
            if (firstNode == null)
            {
                return result;
            }
            result.Add(firstNode);
            firstNode = firstNode.Next;
        }
        return result;
    }
    //按索引查询节点
    public DataGridLinkedNode<T> FindByIndex(int i)
    {
        // The snapshot lock is taken before the operation lock, and the map is rebuilt only when a
        // change has set the flag.
        lock (_boosterObject)
        lock (operationObject)
        {
            if (_updateNodeBooster)
            {
                nodeBooster.Clear();
                var tempNode = _head;
                // For example, after AddLast of a, b and c, the map becomes {0:a, 1:b, 2:c}.
                for (int j = 0; j < _count; j++)
                {
                    nodeBooster[j] = tempNode;
                    tempNode = tempNode.Next;
                }
                _updateNodeBooster = false;
            }

        }
        DataGridLinkedNode<T> result = null;
        // A negative or out-of-range index returns null instead of throwing.
        if (nodeBooster.ContainsKey(i))
        {
            result = nodeBooster[i];
        }
        return result;
    }
    //顺序删除某个节点
    public void Remove(DataGridLinkedNode<T> dataNode)
    {
        lock (operationObject)
        {
            // The flag is set even when dataNode is null.
            _updateNodeBooster = true;
            if (dataNode != null)
            {
                // Removing b from a, b, c sets a.Next to c and c.Previous to a, and the count
                // becomes 2.
                if (dataNode.Previous == null || dataNode == _head)
                {
                    _head = dataNode.Next;
                }
                else
                {
                    dataNode.Previous.Next = dataNode.Next;
                }
                if (dataNode.Next == null || dataNode == _tail)
                {
                    _tail = dataNode.Previous;
                }
                else
                {
                    dataNode.Next.Previous = dataNode.Previous;
                }
                _count = _count - 1;
            }
        }
    }
    //删除索引为i的节点
    public void RemoveAt(int i)
    {
        // Each removal marks the snapshot dirty and shifts later indices down by one, so
        // consecutive RemoveAt calls rebuild the map each time.
        DataGridLinkedNode<T> dataNode = FindByIndex(i);
        if (dataNode != null)
        {
            Remove(dataNode);
        }
    }
}
