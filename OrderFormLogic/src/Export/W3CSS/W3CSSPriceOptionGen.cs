/*
 * Renders an option whose choices each carry a price, as a drop-down or as radio buttons. Each
 * submitted value is the choice name, then #, then the price text from ConvertPriceToString. The
 * visible label shows the name with a formatted price and currency, and preisUpdateArt is called
 * whenever the choice changes.
 */
using FormMakerLogic;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.W3CSS
{
    public class W3CSSPriceOptionGen : AOptionGenerator
    {
        private SelectPriceOption _priceOption;

        public W3CSSPriceOptionGen(AOption option, int index, int optionIndex, bool css, OrderFormLogic.Model.ItemField item)
            : base(option, index, optionIndex, css, item)
        {
            _priceOption = (SelectPriceOption)option;
        }

        public override string GenerateHtml()
        {
            string html = "<p>" + _priceOption.NameLabel + "<br>" + Environment.NewLine;

            // For the drop-down, the option tags are collected in opt and added after the loop,
            // followed by the closing select tag.
            if (_priceOption.IsRadio == false)
            {
                html = html + "<select name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" " +
                                "onchange=\"preisUpdateArt();\" class=\"w3-input optioninput <!--FormFieldStype--><!--FieldBackgroundColor-->\">" + Environment.NewLine;
            }

            string opt = "";
            bool isFirst = true;
            string checked_att = " checked";
            // With no items, the drop-down is empty and the radio form shows only the label.
            foreach(var item in _priceOption.Items)
            {
                string showPriceHtml = NumberFormatter.FormatPriceWithCurrency(item.Price, true, true, true);
                string priceHtml = NumberFormatter.ConvertPriceToString(item.Price);
                priceHtml = item.Name + "#" + priceHtml;
                if (_priceOption.IsRadio == false)
                {
                    opt = opt + "<option value=\"" + priceHtml + "\">" + item.Name + " - " + showPriceHtml + "</option>" + Environment.NewLine;
                }
                else
                {
                    // Only the first radio button is written with checked, because the flag is
                    // cleared after it. Example: the choices A and B give A checked and B
                    // unchecked.
                    html = html + "<input type=\"radio\" " + 
                            "class=\"w3-radio\" "+ 
                            "onclick=\"preisUpdateArt()\" "+
                            "name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" " +
                            "value=\"" + priceHtml + "\"" + checked_att + ">" +
                            "<label>&nbsp;" +item.Name + " - " + showPriceHtml + "</label><br>" + Environment.NewLine;
                    
                            if(isFirst)
                            {
                                checked_att = "";
                                isFirst = false;
                            }
                }
            }

            if (_priceOption.IsRadio == false)
            {
                html = html + opt + "</select>" + Environment.NewLine;
            }
            html = html + "</p>" + Environment.NewLine;
            return html;
        }
    }
}
