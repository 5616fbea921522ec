using System.Windows.Input;

namespace Editor.Application.Manager
{
    /// <summary>
    /// 快捷键: a key with its modifier keys, as the lists bind their shortcuts.
    /// </summary>
    public class HotkeyModel
    {
        public Key Key { get; set; }

        public ModifierKeys Modifier { get; set; }
    }
}
