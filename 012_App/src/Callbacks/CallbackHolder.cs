/*
 * Stores a single Action that callers replace with SetCallback and read back with GetCallback,
 * without any locking.
 */
using System;
using System.Runtime.CompilerServices;

#nullable disable
namespace Callbacks
{
    internal class CallbackHolder
    {
        private Action callback;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Action GetCallback()
        {
            // Returns null until SetCallback has been called.
            return this.callback;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetCallback(Action a)
        {
            this.callback = a;
        }
    }
}
