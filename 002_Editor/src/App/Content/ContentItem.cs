/*
 * Holds one content entry: a title and a data string as properties, and a content string read and
 * written through GetContent and SetContent, with no validation on any value.
 */
namespace App.Content
{
    internal class ContentItem
    {
        private string _title;
        private string _content;
        private string _data;

        internal string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        internal string GetContent()
        {
            return _content;
        }

        internal void SetContent(string content)
        {
            _content = content;
        }

        internal string Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
