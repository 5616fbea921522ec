using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Editor.Application.CustomControls.JwSearchTextBox
{
    /// <summary>
    /// 搜索框: a text box that hands its text to SearchEvent when Enter is pressed.
    /// </summary>
    public class SearchTextBox : TextBox
    {
        /// <summary>
        /// 搜索 (the text as typed)
        /// </summary>
        public Action<string> SearchEvent { get; set; }

        public SearchTextBox()
        {
            KeyDown += SearchTextBox_KeyDown;
        }

        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            Action<string> search = SearchEvent;
            if (e.Key == Key.Enter && search != null)
            {
                search(Text);
            }
        }

        /// <summary>
        /// 搜索文字, trimmed
        /// </summary>
        public string GetSearchTextTrim()
        {
            return (Text ?? "").Trim();
        }
    }
}
