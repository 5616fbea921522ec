/*
 * Holds a ticket, a line list and a count stored apart from the list, with a method that empties
 * the list.
 */
using System.Collections.Generic;

namespace Batches
{
    internal class BatchQueue
    {
        private Ticket _currentTicket;
        private List<Line> _lines;
        private int _count;

        internal Ticket CurrentTicket { get => _currentTicket; set => _currentTicket = value; }
        internal List<Line> Lines { get => _lines; set => _lines = value; }
        internal int Count { get => _count; set => _count = value; }

        internal void Clear2()
        {
            // Skips a null list; Count and CurrentTicket stay unchanged.
            if (this.Lines != null)
            {
                this.Lines.Clear();
            }
        }

    }
}
