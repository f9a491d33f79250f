/*
 * Extends LinkedList with a cursor that can be set to an item and advanced with wrap-around.
 * ValueChanged is raised each time the cursor is moved.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixtador.Spirit.DataStructures
{
    public class CircularList<T> : LinkedList<T>
    {
        /// <summary>
        /// Stays null until SetTo or Next moves it, so Current, Next and both peek properties throw
        /// before the cursor is first set.
        /// </summary>
        private LinkedListNode<T> current;
        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event Action ValueChanged = () => { };

        public CircularList()
        {
        }

        public CircularList(IEnumerable<T> items) : base(items)
        {

        }

        /// <summary>
        /// LinkedList has no public Add, so this goes through ICollection&lt;T&gt;.Add, which
        /// appends at the end; it is also what lets the collection initializers above compile.
        /// </summary>
        public void Add(T item)
        {
            ((ICollection<T>)this).Add(item);
        }

        public void SetTo(T item)
        {
            // Find compares with Equals and returns null for an absent item, leaving the cursor
            // unset for later reads.
            current = Find(item);
            ValueChanged();
        }

        private void SetTo(LinkedListNode<T> node)
        {
            current = node;
            ValueChanged();
        }

        public T Current { get { return current.Value; } }

        public T Next
        {
            // Moves to the following node, wrapping from the last one to First, and raises
            // ValueChanged; the peek properties wrap the same way without moving the cursor.
            get { SetTo(current.Next ?? First); return current.Value; }
        }

        public T PeekPrevious
        {
            get { return current.Previous == null ? Last.Value : current.Previous.Value; }
        }

        public T PeekNext
        {
            get { return current.Next == null ? First.Value : current.Next.Value; }
        }
    }
}
