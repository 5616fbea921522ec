/*
 * Code-behind whose constructor only builds the component from its XAML markup.
 */
namespace Editor.Application.Operate.EditPanel;

public partial class MobileShortSublinksEdit
{
	public MobileShortSublinksEdit()
	{
		// Creates the XAML-declared elements; anything added here must come after.
		InitializeComponent();
	}
}
