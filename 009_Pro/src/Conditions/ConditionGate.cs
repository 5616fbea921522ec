/*
 * Stores a bool-returning delegate and two flags, each read and written through its own internal
 * method pair, with no checks or links between them.
 */
namespace Conditions
{
    using System;

    class ConditionGate
    {
        /// <summary>
        /// Null until SetCondition is called; this class only stores and returns the delegate and
        /// never invokes it.
        /// </summary>
        Func<bool> condition;

        bool enabled;

        bool locked;

        internal Func<bool> GetCondition()
        {
            return condition;
        }

        internal void SetCondition(Func<bool> value)
        {
            condition = value;
        }

        internal bool GetEnabled()
        {
            return enabled;
        }

        internal void SetEnabled(bool value)
        {
            enabled = value;
        }

        internal bool GetLocked()
        {
            return locked;
        }

        internal void SetLocked(bool value)
        {
            locked = value;
        }
    }
}
