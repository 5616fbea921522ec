/*
 * Holds a numeric id and a name as a plain mutable pair with no checks; until set, id is zero and
 * name is null.
 */
using System.Runtime.CompilerServices;

namespace Editor.BLL.Online.Download.DownloadData
{
	public class TabItemModel
	{
		private long _id;
		private string _name;
		
		public long id { 
            // NoInlining makes each accessor a real call that the JIT does not inline.
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return _id; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _id = value; }
        }
		
		public string name { 
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return _name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _name = value; }
        }
	}
}
