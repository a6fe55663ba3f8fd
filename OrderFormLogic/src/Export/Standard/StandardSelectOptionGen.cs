/*
 * Renders a select option without prices from DefaultValue split on '#', either as a dropdown or,
 * when IsRadio is set, as a radio group.
 */
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.Standard
{
    public class StandardSelectOptionGen : AOptionGenerator
    {
        private SelectOption _selectOption;

        public StandardSelectOptionGen(AOption option, int index, int optionIndex, bool css, Model.ItemField item) : base(option, index, optionIndex, css, item)
        {
            _selectOption = (SelectOption)option;
        }
        
        public override string GenerateHtml()
        {
            string s = "";
            // For example, "S#M#L" gives three entries S, M and L, and a value without '#' gives a
            // single entry. An empty DefaultValue gives one empty entry.
            string[] comboItems = _option.DefaultValue.Split('#');
            string optionStr = "";
            string cssString = "";


            if (_css)
            {
                cssString = " class=\"field\"";
            }



            optionStr = "<p>" + _option.NameLabel + "<br>" + Environment.NewLine;

            if (!_selectOption.IsRadio)
            {
                // Unlike the price option, neither the dropdown nor the radio buttons carry a
                // handler that calls preisUpdateArt.
                optionStr = optionStr + "<select name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\"" + cssString + ">" + Environment.NewLine;


                foreach (string item in comboItems)
                {
                    s = s + "<option>" + item + "</option>" + Environment.NewLine;
                }


                optionStr = optionStr + s + "</select>" + Environment.NewLine;

            }
            else
            {
                // Only the first radio button is checked, so the group starts with its first entry
                // chosen.
                bool first = true;
                string checkStr = " checked";

                foreach(string item in comboItems)
                {
                    optionStr = optionStr + "<input type=\"radio\"" + cssString + " name=\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\" value=\"" + item + "\"" + checkStr + "><label>&nbsp;" + item + "</label><br>" + Environment.NewLine;


                    if (first)
                    {
                        checkStr = "";
                        first = false;
                    }


                }

            }


            

            return optionStr + "</p>" + Environment.NewLine;
        }
    }
}
