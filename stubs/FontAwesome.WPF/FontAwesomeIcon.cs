// Stand-in for FontAwesome.WPF.FontAwesomeIcon (outside icon library): the icon names the XAML uses.
namespace FontAwesome.WPF
{
    public enum FontAwesomeIcon
    {
        None,
        Spinner
    }
}
