using System.Collections.Generic;
using Documents;

namespace SeniorTemplateSync
{
    /// <summary>
    /// The template files' columns per file kind: each column's heading (Title) and the field
    /// name it fills (Summary). Columns that a file lacks are left out of its records.
    /// </summary>
    internal static class MappingCache
    {
        internal static readonly Dictionary<ConfigKey, List<DocumentInfo>> Columns = new Dictionary<ConfigKey, List<DocumentInfo>>();
    }
}
