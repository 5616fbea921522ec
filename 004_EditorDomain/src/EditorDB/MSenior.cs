/*
 * Declares two senior-tag report types with no members beyond their bases.
 */
using Newtonsoft.Json;

namespace Editor.Domain.EditorDB
{
    public class MSeniorTagAbstractRpt : JW_SeniorTagAbstractRpt { }

    public class MSeniorTagTextRpt : JW_SeniorTagTextRpt { }
}
