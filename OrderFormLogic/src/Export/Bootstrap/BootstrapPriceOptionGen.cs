/*
 * Renders a price option as a labelled paragraph that holds either a select list or a group of
 * radio inputs, with one entry per price item. The constructor casts the given option to
 * SelectPriceOption, so any other option type throws there. Each entry's value joins the item name
 * and the plain price string with '#', while its visible text shows the currency-formatted price.
 * Both kinds of control call preisUpdateArt when the choice changes.
 */
using DALogic;
using FormMakerLogic;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.Bootstrap
{
    public class BootstrapPriceOptionGen : AOptionGenerator
    {
        private SelectPriceOption _priceOption;

        public BootstrapPriceOptionGen(AOption option, int index, int optionIndex, bool css, ItemField item) : base(option, index, optionIndex, css, item)
        {
            _priceOption = (SelectPriceOption)option;
        }

        /// <summary>
        /// This will generate Html for a select price option
        /// </summary>
        public override string GenerateHtml()
        {
            string Html = "<p>" + _priceOption.NameLabel + "<br>" + Environment.NewLine;

            if (!_priceOption.IsRadio)
            {
                // The name b_opt{item}_{option} ties the control to its item and option indexes;
                // for example, item 2 and option 0 give b_opt2_0.
                Html += "<select name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" onchange=\"preisUpdateArt();\" class=\"form-control\">" + Environment.NewLine;
            }
            string options = "";

            bool isFirstEntry = true;
            // Only the first radio gets the checked attribute; the string is then cleared, so
            // later radios start unselected.
            string checked_selected = " checked";
            // Generate the price items as options
            foreach (SelectPriceItem priceItem in _priceOption.Items)
            {
                string priceStr = NumberFormatter.FormatPriceWithCurrency(priceItem.Price, true, true, true);

                // this part is needed because the $preis variable is set with this part
                string priceStrValue = NumberFormatter.ConvertPriceToString(priceItem.Price);
                priceStrValue = priceItem.Name + "#" + priceStrValue;

                if (!_priceOption.IsRadio)
                {
                    // Select entries are gathered in a separate string and added after the loop,
                    // so the closing tag comes after all of them.
                    options += "<option value=\"" + priceStrValue + "\">" + priceItem.Name + " - " + priceStr + "</option>" + Environment.NewLine;
                }
                else
                {
                    Html += "<input type=\"radio\" onclick=\"preisUpdateArt()\" name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" value=\"" + priceStrValue + "\"" + checked_selected + "><label>&nbsp;" + priceItem.Name + " - " + priceStr + "</label><br>" + Environment.NewLine;
                    if (isFirstEntry)
                    {
                        checked_selected = "";
                        isFirstEntry = false;
                    }
                }
            }
            // depending on the type (select option or radio) generate the html
            if (!_priceOption.IsRadio)
            {
                // With no price items, the select is emitted empty; in radio mode only the label
                // paragraph remains.
                Html += options + "</select>" + Environment.NewLine;
            }

            Html += "</p>" + Environment.NewLine;
            return Html;
        }
    }
}
