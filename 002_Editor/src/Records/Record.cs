/*
 * Stores a title and a note as unchecked strings, with the note read and written through paired
 * methods.
 */
namespace Records
{
    internal class Record
    {

        private string _title;
        public string Title {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Stays null until SetNote is called.
        /// </summary>
        private string _note;

        public string GetNote()
        {
            return _note;
        }

        public void SetNote(string note)
        {
            _note = note;
        }
    }
}
