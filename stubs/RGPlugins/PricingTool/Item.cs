// Stand-in for the maker's RGPlugins pricing tool item (one row of src/Resources/RemoteConfig/PricingTool.csv here).
namespace RGPlugins.PricingTool
{
    public class Item
    {
        public Item(string a_key, float a_price1, float a_price2, float a_price3, float a_price4, string a_extra1, string a_extra2)
        {
            Key = a_key;
            Price1 = a_price1;
            Price2 = a_price2;
            Price3 = a_price3;
            Price4 = a_price4;
            Extra_1 = a_extra1;
            Extra_2 = a_extra2;
        }

        /// <summary>The item's key.</summary>
        public string Key { get; private set; }
        public float Price1 { get; private set; }
        public float Price2 { get; private set; }
        public float Price3 { get; private set; }
        public float Price4 { get; private set; }
        /// <summary>Free-form extra value; "NULL" when unused.</summary>
        public string Extra_1 { get; private set; }
        /// <summary>Free-form extra value; "NULL" when unused.</summary>
        public string Extra_2 { get; private set; }
    }
}
