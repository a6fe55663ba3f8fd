/*
 * Renders a select-price option either as a dropdown or, when IsRadio is set, as a radio group.
 * Each entry is labelled "name - formatted price" and has the value "name#price". Entries follow
 * the order of Items, which is the order the generated price function tests by index.
 */
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.Standard
{
    public class StandardPriceOptionGen : AOptionGenerator
    {
        private SelectPriceOption _priceOption;

        public StandardPriceOptionGen(AOption option, int index, int optionIndex, bool css, Model.ItemField item) : base (option, index, optionIndex, css, item)
        {
            _priceOption = (SelectPriceOption) option;
        }
        
        public override string GenerateHtml()
        {
            string cssString = "";

            if (_css)
            {
                cssString = " class=\"field\"";
            }


            string str = "<p>" + _priceOption.NameLabel + "<br>" + Environment.NewLine;

            // For a dropdown, the opening tag is written first, the option tags collect in s, and
            // the list is closed after the loop. Changing the dropdown calls preisUpdateArt.
            if (!_priceOption.IsRadio)
            {
                str = str + "<select name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\"" + cssString + "  onchange=\"preisUpdateArt();\">" + Environment.NewLine;
            }

            
            string s = "";

            // Only the first radio button gets the checked attribute, so a radio group starts with
            // its first entry chosen. With three entries, only the first is checked.
            bool checkFirst = true;
            string checkStr = " checked";

            foreach (var priceItem in _priceOption.Items)
            {
                string formatprice = NumberFormatter.FormatPriceWithCurrency(priceItem.Price, true, true, true);
                // The value combines the entry name with the price written by
                // ConvertPriceToString, the same conversion the price script uses for its
                // literals.
                string pricestr = NumberFormatter.ConvertPriceToString(priceItem.Price);
                string value = priceItem.Name + "#" + pricestr;

                if (!_priceOption.IsRadio)
                {
                    s = s + "<option value=\"" + value + "\">" + priceItem.Name + " - " + formatprice + "</option>" + Environment.NewLine;
                }
                else
                {
                    str = str + "<input type=\"radio\"" + cssString + " onclick=\"preisUpdateArt()\" name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" value=\"" + value + "\"" + checkStr + "><label>&nbsp;" + priceItem.Name + " - " + formatprice + "</label><br>" + Environment.NewLine;
                    
                    if (checkFirst)
                    {
                        checkStr = "";
                        checkFirst = false;
                    }
                }

            }

            if (!_priceOption.IsRadio)
            {
                str = str + s + "</select>" + Environment.NewLine;
            }

            

            return str + "</p>" + Environment.NewLine;

        }
    }
}
