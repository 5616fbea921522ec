/*
 * Extends JW_LogRpt without adding members, offering only a public parameterless constructor.
 */
using Prilarix.Common;

namespace Editor.Domain.EditorDB
{
    public class MLogRpt : JW_LogRpt
    {
        public MLogRpt()
        {
        }
    }
}
