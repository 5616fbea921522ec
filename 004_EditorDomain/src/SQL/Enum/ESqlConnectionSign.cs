/*
 * Logical joiners for SQL conditions: OR 0, And 1, each labelled.
 */
using Pro.Common;

namespace Editor.Domain.SQL.Enum
{
    public enum ESqlConnectionSign
    {
        [AttachBinderData("或")]
        OR,

        [AttachBinderData("且")]
        And
    }
}
