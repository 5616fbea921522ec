/*
 * Holds a title as a public property and a description in a private field, reached only through
 * GetDescription and SetDescription.
 */
namespace TitledModels
{
    internal class TitleDescription
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Stays null until SetDescription is called, and any value is stored unchecked.
        /// </summary>
        private string _description;

        public string GetDescription()
        {
            return _description;
        }

        public void SetDescription(string c)
        {
            _description = c;
        }
    }
}
