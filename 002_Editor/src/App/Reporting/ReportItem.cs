/*
 * Holds a report entry's title and content text; the title is a property and the content is read
 * and written through methods.
 */
namespace App.Reporting
{
    internal class ReportItem
    {
        private string _title;
        private string _content;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string GetContent()
        {
            return _content;
        }

        public void SetContent(string content)
        {
            _content = content;
        }
    }
}
