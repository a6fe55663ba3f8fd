/*
 * Renders a select option as a labelled paragraph. Its choices come from splitting DefaultValue on
 * '#' and are emitted either as a select list or as radio inputs sharing the name
 * b_opt{item}_{option}. The constructor casts to SelectOption, so another option type throws
 * there.
 */
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.Bootstrap
{
    public class BootstrapSelectOptionGen : AOptionGenerator
    {
        private SelectOption _selectOption;

        public BootstrapSelectOptionGen(AOption option, int index, int optionIndex, bool css, ItemField item) : base(option, index, optionIndex, css, item)
        {
            _selectOption = (SelectOption)option;
        }

        /// <summary>
        /// This generates the Html for a select option
        /// </summary>
        public override string GenerateHtml()
        {
            string Html = "";
            string options = "";
            // For example, "S#M#L" gives three choices, a string without '#' gives one choice, and
            // an empty string yields a single empty choice.
            string[] optArray = _selectOption.DefaultValue.Split('#');

            Html += "<p>" + _selectOption.NameLabel + "<br>" + Environment.NewLine;
            if (!_selectOption.IsRadio)
            {
                Html += "<select name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" class=\"form-control\">" + Environment.NewLine;
                // Generate the value items as options
                foreach (string opt in optArray)
                {
                    // Options carry no value attribute, so the submitted value is the option text
                    // itself.
                    options += "<option>" + opt + "</option>" + Environment.NewLine;
                }
                Html += options + Environment.NewLine;
                Html += "</select>" + Environment.NewLine;
            }
            else
            {
                bool isFirstEntry = true;
                // Only the first radio is pre-checked; after the first pass the attribute string
                // is cleared for all later radios.
                string checked_selected = " checked";
                // Generate the value items as radio options
                foreach (string opt in optArray)
                {
                    // Here the choice text is written both as the submitted value and as the
                    // label.
                    Html += "<input type=\"radio\" name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" value=\"" + opt + "\"" + checked_selected + "><label>&nbsp;" + opt + "</label><br>" + Environment.NewLine;
                    if (isFirstEntry)
                    {
                        checked_selected = "";
                        isFirstEntry = false;
                    }
                }
            }
            Html += "</p>" + Environment.NewLine + Environment.NewLine;
            return Html;
        }
    }
}
