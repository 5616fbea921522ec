namespace Editor.Domain
{
}
