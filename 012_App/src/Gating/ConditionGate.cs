/*
 * Holds a condition delegate with ready and active flags, without logic.
 */
using System;

namespace Gating
{
	internal class ConditionGate
	{
		internal Func<bool> Condition { get; set; }

		internal bool IsReady { get; set; }

		internal bool IsActive { get; set; }

		public ConditionGate()
		{
		}
	}
}
