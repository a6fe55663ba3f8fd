/*
 * One choice of a price option: its name and the price it adds to the article.
 */
namespace OrderFormLogic.Model.Options
{
    public class SelectPriceItem
    {
        public SelectPriceItem()
        {
        }

        /// <summary>
        /// price is the stored text (en-US, e.g. 2.5), parsed independently of the current culture.
        /// </summary>
        public SelectPriceItem(string name, string price)
        {
            Name = name;
            Price = decimal.Parse(price, NumberFormatter.GetStandardCulture());
        }

        public string Name { get; set; } = "";

        public decimal Price { get; set; }
    }
}
