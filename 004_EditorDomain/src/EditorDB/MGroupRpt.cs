/*
 * Subclasses JW_GroupRpt and adds only an empty parameterless constructor.
 */
using System.Runtime.CompilerServices;

namespace Editor.Domain.EditorDB
{
    public class MGroupRpt : JW_GroupRpt
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public MGroupRpt()
		{
		}
    }
}
