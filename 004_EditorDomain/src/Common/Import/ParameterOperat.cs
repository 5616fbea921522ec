/*
 * Tri-state import option: None 0, No 1, Yes 2.
 */
namespace Editor.Domain.Common.Import
{
    public enum ParameterOperat
    {
        None,
        No,
        Yes
    }
}
