/*
 * Bundles a bool-returning condition with separate enabled and visible flags.
 */
using System;

namespace App.Controls {
    internal class ControlState {
        internal Func<bool> Condition { get; set; }

        internal bool Enabled { get; set; }

        internal bool Visible { get; set; }
    }
}
