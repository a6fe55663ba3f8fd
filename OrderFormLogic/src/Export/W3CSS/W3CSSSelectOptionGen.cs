/*
 * Renders a choice option without prices, as a drop-down or as radio buttons, taking the choices
 * from DefaultValue split at #. Unlike the price option, it calls no price script.
 */
using FormMakerLogic;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.W3CSS
{
    public class W3CSSSelectOptionGen : AOptionGenerator
    {
        private readonly SelectOption _selectOption;

        public W3CSSSelectOptionGen(AOption option, int index, int optionIndex, bool css, OrderFormLogic.Model.ItemField item)
            : base(option, index, optionIndex, css, item)
        {
            _selectOption = (SelectOption)option;
        }


        public override string GenerateHtml()
        {
            string options = "";
            // "S#M#L" gives three choices; an empty DefaultValue gives one empty choice, because
            // Split returns a single empty string.
            string[] items = _selectOption.DefaultValue.Split('#');


            string html = "";
            html = html + "<p>" + _selectOption.NameLabel + "<br>" + Environment.NewLine;

            if (_selectOption.IsRadio == false)
            {
                // The option tags have no value attribute, so the browser submits each option's
                // text.
                html = html + "<select name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" class=\"w3-input optioninput <!--FormFieldStype--><!--FieldBackgroundColor-->\">" + Environment.NewLine;
                foreach (string item in items)
                {
                    options = options + "<option>" + item + "</option>" + Environment.NewLine;
                }
                html = html + options + Environment.NewLine;
                html = html + "</select>" + Environment.NewLine;
            }
            else
            {
                // Only the first radio button is checked, because the flag is cleared after the
                // first pass.
                bool isFirst = true;
                string checked_html = " checked";
                foreach (string item in items)
                {
                    html = html + "<input type=\"radio\" class=\"w3-radio\" name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" " +
                            "value=\"" + item + "\"" + checked_html + "><label>&nbsp;" + item + "</label><br>" + Environment.NewLine;

                    if (isFirst == true)
                    {
                        checked_html = "";
                        isFirst = false;
                    }
                }
            }
            html = html + "</p>" + Environment.NewLine + Environment.NewLine;
            return html;
        }
    }
}
