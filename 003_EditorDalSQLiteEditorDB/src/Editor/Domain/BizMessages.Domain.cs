namespace Editor.Domain
{

}
