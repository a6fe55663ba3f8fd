/*
 * Renders a free-text option for the classic template as a labelled input named
 * b_opt{item}_{option}, prefilled with the option's default value.
 */
using FormMakerLogic;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.Standard
{
    public class StandardInputOptionGen : AOptionGenerator
    {
        public StandardInputOptionGen(AOption option, int index, int optionIndex, bool css, OrderFormLogic.Model.ItemField item)
            : base(option, index, optionIndex, css, item)
        {

        }

        public override string GenerateHtml()
        {
            string class_att = "";
            // The field class is added only when CSS output is on.
            if (_css == true)
            {
                class_att = " class=\"field\"";
            }
            string html = "<p>" + _option.NameLabel + "<br>" + Environment.NewLine;
            html = html + "<input type=\"text\" name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" value=\"" + _option.DefaultValue + "\"" + class_att + ">" + Environment.NewLine;
            html += Environment.NewLine;
            return html;
        }
    }
}
