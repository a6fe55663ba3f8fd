/*
 * Renders a free-text input option as a Bootstrap paragraph: the option's label, a line break,
 * then a text box prefilled with the option's default value and styled with the form-control
 * class.
 */
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.Bootstrap
{
    public class BootstrapInputOptionGen : AOptionGenerator
    {
        private InputOption _inputOption;

        public BootstrapInputOptionGen(AOption option, int index, int optionIndex, bool css, Model.ItemField item) : base (option, index, optionIndex, css, item)
        {
            _inputOption = (InputOption)option;
        }
        
        public override string GenerateHtml()
        {
            string str = "";

            str = str + "<p>" + _inputOption.NameLabel + "<br>" + Environment.NewLine;
            // The field name is b_opt{item}_{option}, for example b_opt2_0 for the first option of
            // item 2, the same pattern the other option generators use for their fields.
            str = str + "<input type=\"text\" name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" value=\"" + _inputOption.DefaultValue + "\" class=\"form-control\">" + Environment.NewLine;
            str = str + "</p>" + Environment.NewLine + Environment.NewLine;

           
            return str;
        }
    }
}
