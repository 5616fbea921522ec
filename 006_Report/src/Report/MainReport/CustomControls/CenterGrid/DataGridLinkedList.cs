/*
 * Keeps a doubly linked chain of nodes plus a position-to-node map that is rebuilt only when
 * needed. AddFirst, AddLast, Clear and Remove change the chain under NodeLock and raise
 * PostUpdate. GetAt rebuilds the map when that flag is set and then looks the index up. GetRange
 * and RemoveAt both start from GetAt: the first follows Next links, the second hands the node to
 * Remove. GetCount, GetFirst and GetLast return fields directly without a lock.
 */
using System.Collections.Generic;

namespace Report.MainReport.CustomControls.CenterGrid
{
    using System.Collections.Concurrent;
    using System.Windows;

    class DataGridLinkedList<T>
    {
        /// <summary>
        /// Maps each position to its node; it matches the chain only while PostUpdate is false.
        /// </summary>
        private ConcurrentDictionary<int, DataGridLinkedNode<T>> dicPost = new ConcurrentDictionary<int, DataGridLinkedNode<T>>();
        /// <summary>
        /// Set by every change to the chain and cleared by the GetAt rebuild.
        /// </summary>
        private bool PostUpdate;

        int count;
        private DataGridLinkedNode<T> Head;
        private DataGridLinkedNode<T> Tail;
        /// <summary>
        /// NodeLock guards the links, Head, Tail and count. Only GetAt takes PostLock, and it takes
        /// NodeLock inside it, never the other way round.
        /// </summary>
        object NodeLock = Pro.Common.MyTools.NewGuid();
        object PostLock = Pro.Common.MyTools.NewGuid();
        public DataGridLinkedList()
        {
            count = 0;
            Head = null;
            Tail = null;
        }
        public DataGridLinkedNode<T> AddFirst(T data)
        {
            // The flag is raised under NodeLock, so a GetAt rebuild waits until the new node is
            // linked.
            lock (NodeLock)
            {
                PostUpdate = true;
                DataGridLinkedNode<T> node = new DataGridLinkedNode<T>(data);
                // On an empty list the new node becomes both Head and Tail; otherwise it is linked
                // in front of the old Head.
                if (count == 0 || Head == null)
                {
                    Head = node;
                    Tail = node;
                }
                else
                {
                    Head.Previous = node;
                    node.Next = Head;
                    node.Previous = null;
                    Head = node;
                }
                count++;
                return node;
            }
            
        }
        public DataGridLinkedNode<T> AddLast(T data)
        {
            lock (NodeLock)
            {
                PostUpdate = true;
                DataGridLinkedNode<T> node = new DataGridLinkedNode<T>(data);
                if (count == 0 || Head == null)
                {
                    Head = node;
                    Tail = node;
                }
                else
                {
                    Tail.Next = node;
                    node.Previous = Tail;
                    node.Next = null;
                    Tail = node;
                }
                count++;
                return node;
            }
        }

        public void Clear()
        {
            lock (NodeLock)
            {
                PostUpdate = true;
                // Walks the chain resetting each node's Data to the default value; the nodes' own
                // Next and Previous links are left as they are.
                DataGridLinkedNode<T> node = Head;
                while (node != null)
                {
                    node.Data = default(T);
                    node = node.Next;

                    Head = null;
                    Head = node;


                }
                Head = null;
                Tail = null;
                count = 0;
            }
        }
        public int GetCount()
        {
            return count;
        }
        public DataGridLinkedNode<T> GetFirst()
        {
            return Head;
        }
        public DataGridLinkedNode<T> GetLast()
        {
            return Tail;
        }
        /// <summary>
        /// Returns nodes from begin to end inclusive. For example, begin 2 and end 4 on a
        /// three-node list yield only the node at 2, because the walk stops at the null after it. A
        /// begin outside the list gives null, and end below begin gives an empty list.
        /// </summary>
        public List<DataGridLinkedNode<T>> GetRange(int begin,int end)
        {
            DataGridLinkedNode<T> curNode = GetAt(begin);
            if (curNode==null)
            {
                return null;
            }
            List<DataGridLinkedNode<T>> dicRange = new List<DataGridLinkedNode<T>>();
            for (int i = begin; i <= end; i++)
            {
                if (curNode == null)
                {
                    return dicRange;
                }
                dicRange.Add(curNode);
                curNode = curNode.Next;
            }
            return dicRange;
        }
        /// <summary>
        /// Gives null for any index without a map entry, such as a negative one or one at or past
        /// count.
        /// </summary>
        public DataGridLinkedNode<T> GetAt(int index)
        {

            DataGridLinkedNode<T> result;
            lock (PostLock)
            {
                // Rebuild maps positions 0..count-1 in walk order; e.g. three nodes give keys 0,
                // 1, 2.
                // The rebuild holds NodeLock too, so the chain cannot change while it is walked.
                if (PostUpdate)
                {
                    lock (NodeLock)
                    {
                        dicPost.Clear();
                        DataGridLinkedNode<T> curNode = Head;
                        for (int i = 0; i < count; i++)
                        {
                            dicPost[i] = curNode;
                            curNode = curNode.Next;
                        }
                        PostUpdate = false;
                    }
                }
                result = null;
                // The lookup stays under PostLock, so another GetAt cannot clear the map under it.
                if (dicPost.ContainsKey(index))
                {
                    result = dicPost[index];
                }
            }
            return result;
        }

        /// <summary>
        /// Takes NodeLock, as the add and clear methods do.
        /// </summary>
        public void Remove(DataGridLinkedNode<T> node)
        {
            lock (NodeLock)
            {
                PostUpdate = true;
                // A null node changes nothing but still forces the next GetAt to rebuild the map.
                if (node != null)
                {
                    // A node with no predecessor is treated as the front, so Head moves to its
                    // successor.
                    if (node.Previous == null || node == Head)
                    {
                        Head = node.Next;
                    }
                    else
                    {
                        node.Previous.Next = node.Next;
                    }
                    // Likewise a node with no successor makes its predecessor the new Tail. For
                    // example, removing B from A, B, C links A and C to each other and drops count
                    // from 3 to 2.
                    if (node.Next == null || node == Tail)
                    {
                        Tail = node.Previous;
                    }
                    else
                    {
                        node.Next.Previous = node.Previous;
                    }
                    node = null;
                    count--;
                }
            }
            

        }
        public void RemoveAt(int index)
        {
            // The index is resolved through the map, so an index out of range leaves the list
            // unchanged.
            DataGridLinkedNode<T> node = GetAt(index);
            if (node != null)
            {
                Remove(node);
            }
        }


    }
}
