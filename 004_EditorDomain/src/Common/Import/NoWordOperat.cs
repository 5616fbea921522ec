/*
 * Three import choices: Replace 0, Ignore 1, Sum 2, unlabelled.
 */
namespace Editor.Domain.Common.Import
{
    public enum NoWordOperat
    {
        Replace,
        Ignore,
        Sum
    }
}
