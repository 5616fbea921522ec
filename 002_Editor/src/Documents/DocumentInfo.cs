/*
 * Holds a document's title and summary as two mutable strings, each stored and returned exactly as
 * given.
 */
namespace Documents
{
    internal class DocumentInfo
    {
        /// <summary>
        /// Both fields start null until set, and the setters accept any value, null included,
        /// without checks.
        /// </summary>
        private string title;
        private string summary;

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        public string Summary
        {
            get
            {
                return summary;
            }

            set
            {
                this.summary = value;
            }
        }
    }
}
