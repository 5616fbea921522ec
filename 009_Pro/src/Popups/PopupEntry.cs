/*
 * Holds the one callback that PopupManager runs as a single step of its popup queue.
 */
using System.Runtime.CompilerServices;

namespace Popups
{
	internal class PopupEntry
	{
		/// <summary>
		/// Null until SetCallback is called.
		/// </summary>
		private System.Action callback;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal System.Action GetCallback()
		{
			return callback;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetCallback(System.Action value)
		{
			callback = value;
		}
	}
}
