/*
 * Describes one catalog entry by a title, a label and a data string, all plain stored values.
 */
namespace App.Catalog.Items
{
    internal class CatalogItem
    {
        private string label;

        public string Title { get; set; }

        public string GetLabel()
        {
            return label;
        }

        public void SetLabel(string value)
        {
            label = value;
        }

        public string Data { get; set; }
    }
}
