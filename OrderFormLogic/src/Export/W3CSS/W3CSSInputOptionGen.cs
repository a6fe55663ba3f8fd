/*
 * Renders a free-text option of an order item as a labelled W3.CSS input prefilled with the
 * default value. The input name b_opt{item}_{option} ties the value to its item and option
 * position; for example, b_opt2_0 is the first option of item 2. The style placeholders in the
 * class attribute are left for the form export to replace.
 */
using FormMakerLogic;
using FormMakerLogic.Export;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.W3CSS
{
    public class W3CSSInputOptionGen : AOptionGenerator
    {
        private InputOption _inputOption;

        public W3CSSInputOptionGen(AOption option, int index, int optionIndex, bool css, OrderFormLogic.Model.ItemField item)
            : base(option, index, optionIndex, css, item)
        {
            _inputOption = (InputOption)option;
        }

        public override string GenerateHtml()
        {
            string html = "";

            html = html + "<p>" + _inputOption.NameLabel + "<br>" + Environment.NewLine;
            html = html + "<input type=\"text\" name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" " +
                            "value=\"" + _inputOption.DefaultValue + "\"" +
                            " class=\"w3-input w3-animate-input optioninput <!--FormFieldStype--><!--FieldBackgroundColor-->\">" + Environment.NewLine;
            html = html + "</p>" + Environment.NewLine + Environment.NewLine;
            return html;
         }



    }
    
}
