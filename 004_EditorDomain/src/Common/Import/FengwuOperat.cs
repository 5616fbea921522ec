/*
 * Two import choices: Add as 0, Replace as 1, no labels.
 */
namespace Editor.Domain.Common.Import
{
    public enum FengwuOperat
    {
        Add,
        Replace
    }
}
