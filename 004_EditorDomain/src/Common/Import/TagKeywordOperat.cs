/*
 * Two import choices: Replace 0, Ignore 1, without labels.
 */
namespace Editor.Domain.Common.Import
{
    public enum TagKeywordOperat
    {
        Replace,
        Ignore
    }
}
