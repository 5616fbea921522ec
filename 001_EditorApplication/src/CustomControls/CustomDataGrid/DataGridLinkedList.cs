/*
 * Doubly linked list of DataGridLinkedNode<T> with lookup by position through a cached index map.
 * AddFirst, AddLast, Remove and Clear change the chain under NodeLock and set PostUpdate. The next
 * GetAt rebuilds dicPost by walking count nodes from Head, then answers lookups from that map
 * until the chain changes again. GetRange and RemoveAt start from the node GetAt resolves.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using Pro.Common;

namespace Editor.Application.CustomControls.CustomDataGrid
{
    class DataGridLinkedList<T>
    {
        /// <summary>
        /// Number of nodes. The index rebuild walks exactly this many links, so it has to match the
        /// chain.
        /// </summary>
        int count;
        /// <summary>
        /// Set by every change to the chain, and cleared by GetAt once dicPost has been rebuilt.
        /// </summary>
        bool PostUpdate;
        DataGridLinkedNode<T> Head;
        DataGridLinkedNode<T> Tail;
        /// <summary>
        /// Maps each position to its node. Lookups trust it only while PostUpdate is false.
        /// </summary>
        private ConcurrentDictionary<int, DataGridLinkedNode<T>> dicPost = new ConcurrentDictionary<int, DataGridLinkedNode<T>>();
        /// <summary>
        /// NodeLock guards the chain and count, and PostLock guards the map. The only nested
        /// acquisition is PostLock then NodeLock in GetAt, and writers take only NodeLock, so the
        /// two locks are always taken in the same order.
        /// </summary>
        private object NodeLock = MyTools.NewGuid();
        private object PostLock = MyTools.NewGuid();

        public DataGridLinkedList()
        {
            count = 0;
            Tail = null;
            Head = null;
        }

        /*
        * 增加一个头结点
        */
        public DataGridLinkedNode<T> AddFirst(T data)
        {
            // The flag is raised under NodeLock, so a GetAt rebuild cannot run until the list
            // has finished changing.
            lock (NodeLock)
            {
                PostUpdate = true;
                DataGridLinkedNode<T> newNode = new DataGridLinkedNode<T>(data);

                // On an empty list the new node becomes both Head and Tail.
                if (count == 0 || Head == null)
                {
                    Head = newNode;
                    Tail = newNode;
                }
                else
                {
                    // A<->B becomes N<->A<->B with Head = N; Tail is unchanged.
                    Head.Previous = newNode;
                    newNode.Next = Head;
                    newNode.Previous = null;
                    Head = newNode;
                }

                count++;
                return newNode;
            }
        }
        /*
         * 增加一个尾结点
         */
        public DataGridLinkedNode<T> AddLast(T data)
        {
            // As in AddFirst, the index map is invalidated under NodeLock.
            lock (NodeLock)
            {
                PostUpdate = true;
                DataGridLinkedNode<T> newNode = new DataGridLinkedNode<T>(data);
                if (count == 0 || Head == null)
                {
                    Head = newNode;
                    Tail = newNode;
                }
                else
                {
                    // A<->B becomes A<->B<->N with Tail = N; Head is unchanged.
                    Tail.Next = newNode;
                    newNode.Previous = Tail;
                    newNode.Next = null;
                    Tail = newNode;
                }
                count++;
                return newNode;
            }
        }

        /*
         * 清空链表
         */
        public void Clear()
        {
            lock (NodeLock)
            {
                PostUpdate = true;
                // Walks the chain clearing each node's Data and advancing Head, then resets Head,
                // Tail and count; the nodes' own Next and Previous links are left as they were.
                DataGridLinkedNode<T> current = Head;
                while (current != null)
                {
                    current.Data = default(T);
                    current = current.Next;
                    Head = null;
                    Head = current;
                }
                Head = null;
                Tail = null;
                count = 0;
            }
        }

        /*
         * 链表的长度
         */
        public int GetCount()
        {

            return count;
        }

        /*
         * 获取链头
         */
        public DataGridLinkedNode<T> GetFirst()
        {
            return Head;
        }

        /*
         * 获取链尾
         */
        public DataGridLinkedNode<T> GetLast()
        {
            return Tail;
        }

        /*
         * 取指定范围的节点
         */
        public List<DataGridLinkedNode<T>> GetRange(int begin, int end)
        {
            // Returns null when begin is not a current position, for example past the end or
            // negative.
            DataGridLinkedNode<T> current = GetAt(begin);
            if (current == null)
                return null;

            List<DataGridLinkedNode<T>> rangeList = new List<DataGridLinkedNode<T>>();

            // end is inclusive: begin 2 and end 4 on a 10-node list give nodes 2, 3 and 4. If the
            // chain ends first, the shorter list is returned.
            for (int i = begin; i <= end; i++)
            {
                if (current == null)
                {
                    return rangeList;
                }

                rangeList.Add(current);
                current = current.Next;
            }

            return rangeList;
        }

        /*
         * 获取第index位置的数据
         * index的取值从0开始，到Length-1终止
         */
        public DataGridLinkedNode<T> GetAt(int index)
        {
            // The rebuild and the lookup both run under PostLock; the rebuild also holds NodeLock
            // so the chain cannot change while it is walked.
            lock (PostLock)
            {
                // The map is rebuilt only after a change; otherwise lookups go straight to it.
                if (PostUpdate == true)
                {
                    lock (NodeLock)
                    {
                        dicPost.Clear();

                        DataGridLinkedNode<T> current = Head;
                        // The rebuild trusts count. NodeLock keeps the chain and count in step during
                        // the walk; a count that drifted (see Remove) runs the walk off the chain's
                        // end, which throws.
                        for (int i = 0; i < count; i++)
                        {
                            // For example, chain A<->B<->C with count 3 gives {0:A, 1:B, 2:C}.
                            dicPost[i] = current;
                            current = current.Next;
                        }
                        PostUpdate = false;
                    }
                }

                DataGridLinkedNode<T> node = null;
                // An index outside 0..count-1, negative or too large, returns null instead of
                // throwing.
                if (dicPost.ContainsKey(index))
                {
                    node = dicPost[index];
                }
                return node;
            }
        }

        /*
        * 删除节点
        */
        public void Remove(DataGridLinkedNode<T> node)
        {
            // Remove takes NodeLock, so it is serialized with AddFirst, AddLast and Clear.
            lock (NodeLock)
            {
                PostUpdate = true;

                if (node != null)
                {
                    // Unlinks the node from its neighbours: removing B from A<->B<->C sets A.Next
                    // = C and C.Previous = A, and removing Head or Tail moves that end inward. The
                    // removed node's own links are not cleared.
                    if (node.Previous == null || node == Head)
                    {
                        Head = node.Next;
                    }
                    else
                    {
                        node.Previous.Next = node.Next;
                    }

                    if (node.Next == null || node == Tail)
                    {
                        Tail = node.Previous;
                    }
                    else
                    {
                        node.Next.Previous = node.Previous;
                    }
                    node = null;

                    // A null node changes nothing in the chain, but it still sets PostUpdate, so
                    // the next GetAt rebuilds the map.
                    count--;
                }
            }
        }


        /*
         * 删除指定位置的节点
         */
        public void RemoveAt(int index)
        {
            // The index is resolved through GetAt, and the removal happens afterwards in a
            // separate locked step; an index out of range removes nothing.
            DataGridLinkedNode<T> current = GetAt(index);
            if (current != null)
            {
                Remove(current);
            }
        }
    }
}
