/*
 * Stores a condition delegate and two independent flags behind plain getters and setters, with no
 * logic tying them together.
 */
using System;

namespace App.Gating
{
    /// <summary>Holds a condition together with open and locked flags.</summary>
    internal class ConditionGate
    {
        /// <summary>
        /// Only stored and returned here, never invoked; it is null until SetCondition is called.
        /// </summary>
        private System.Func<bool> condition;

        private bool isOpen;

        /// <summary>
        /// Setting this flag leaves isOpen unchanged, and setting isOpen leaves it unchanged.
        /// </summary>
        private bool isLocked;

        internal System.Func<bool> GetCondition()
        {
            return condition;
        }

        internal void SetCondition(System.Func<bool> value)
        {
            condition = value;
        }

        internal bool GetIsOpen()
        {
            return isOpen;
        }

        internal void SetIsOpen(bool value)
        {
            isOpen = value;
        }

        internal bool GetIsLocked()
        {
            return isLocked;
        }

        internal void SetIsLocked(bool value)
        {
            isLocked = value;
        }
    }
}
