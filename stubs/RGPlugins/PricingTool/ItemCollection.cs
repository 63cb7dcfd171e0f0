// Stand-in for the maker's RGPlugins pricing tool item collection (the items of src/Resources/RemoteConfig/PricingTool.csv here).
using System.Collections.Generic;

namespace RGPlugins.PricingTool
{
    public class ItemCollection
    {
        private Dictionary<string, Item> m_items = new Dictionary<string, Item>();

        /// <summary>Adds or replaces the item under its key.</summary>
        public void Add(Item a_item)
        {
            m_items[a_item.Key] = a_item;
        }

        /// <summary>The item with that key, or null.</summary>
        public Item GetItem(string a_key)
        {
            Item l_item;
            return a_key != null && m_items.TryGetValue(a_key, out l_item) ? l_item : null;
        }
    }
}
