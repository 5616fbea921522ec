/*
 * Holds two strings with no checks on either: the title through a property, and the subtitle
 * through a GetSubtitle and SetSubtitle method pair.
 */
namespace TitledModels
{
    internal class TitledEntry
    {
        private string title;

        private string subtitle;

        public string Title { get => this.title; set => this.title = value; }

        public string GetSubtitle() => this.subtitle;

        public void SetSubtitle(string value) => this.subtitle = value;
    }
}
