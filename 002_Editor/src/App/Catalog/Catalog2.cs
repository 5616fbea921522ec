/*
 * Pairs an ad entity kind, the owner, with a list of catalog items, both held as plain fields
 * behind get and set methods.
 */
using Advertising.Models;
using App.Catalog.Items;
using System.Collections.Generic;

namespace App.Catalog
{
    internal class Catalog2
    {
        private AdEntityKind owner;

        private List<CatalogItem> items;

        public AdEntityKind GetOwner()
        {
            return owner;
        }

        public void SetOwner(AdEntityKind value)
        {
            owner = value;
        }

        /// <summary>
        /// Returns the stored list reference itself, which stays null until SetItems runs.
        /// </summary>
        public List<CatalogItem> GetItems()
        {
            return items;
        }

        public void SetItems(List<CatalogItem> value)
        {
            items = value;
        }
    }
}
