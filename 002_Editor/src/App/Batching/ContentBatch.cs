/*
 * Holds one batch: an AdEntityKindV2 options value and a list of ContentItem objects, each read
 * and replaced through a get/set method pair with no checks.
 */
using System.Collections.Generic;
using Advertising.ModelsExtended;
using App.Content;

namespace App.Batching
{
    internal class ContentBatch
    {
        private AdEntityKindV2 _options;
        private List<ContentItem> _items;

        internal AdEntityKindV2 GetOptions()
        {
            return _options;
        }

        internal void SetOptions(AdEntityKindV2 options)
        {
            _options = options;
        }

        internal List<ContentItem> GetItems()
        {
            return _items;
        }

        internal void SetItems(List<ContentItem> items)
        {
            _items = items;
        }

        internal void ClearItems()
        {
            // Clears the stored list object in place, so any caller holding the reference from
            // GetItems or passed to SetItems sees it emptied; with no list set it does nothing.
            if (GetItems() != null)
            {
                GetItems().Clear();
            }
        }
    }
}
