/*
 * Holds the mutable state of one update pass: the UpdateSource in use, a list of UpdateItem
 * entries and an integer Index, each behind a plain get/set property, plus a helper that empties
 * the list in place.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Editor.BLL.UpdateDB.Command
{
	internal class UpdateItemState
	{
		private UpdateSource source;

		private List<UpdateItem> items;

		private int index;

		internal UpdateSource Source
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return source;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				source = value;
			}
		}

		internal List<UpdateItem> Items
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return items;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				items = value;
			}
		}

		internal int Index
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return index;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				index = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ClearItems()
		{
			// A null list is left null, not replaced with an empty one, so callers must still
			// check Items before using it.
			if (Items != null)
			{
				Items.Clear();
			}
		}
	}
}
