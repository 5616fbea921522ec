/*
 * Subclasses JW_IdeaRpt and declares no members, so it exposes only what JW_IdeaRpt provides.
 */
using Pro.Common;

namespace Editor.Domain.EditorDB
{
    public class MIdeaRpt : JW_IdeaRpt
    {
    }
}
