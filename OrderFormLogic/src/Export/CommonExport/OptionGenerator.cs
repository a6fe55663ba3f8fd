/*
 * Writes, for a select-price option only, a JavaScript function Get_b_opt{item}_{option}_Price
 * that returns the price of the currently chosen entry. ItemGenerator emits calls under the same
 * name, so both must receive the same item and option indices. Other option types produce an empty
 * string.
 */
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.CommonExport
{
    public class OptionGenerator
    {
        protected AOption _option;
        protected int _itemIndex;
        protected int _optionIndex;
        protected Model.ItemField _itemField;

        public OptionGenerator(AOption option, int index, int optionIndex,  Model.ItemField item)
        {
            _option = option;
            _itemIndex = index;
            _optionIndex = optionIndex;
            _itemField = item;
        }
        
        public string GenerateJS()
        {
            if (!(_option is SelectPriceOption))
            {
                return "";
            }

            return GenerateSelectPriceOption();
        }

        private string GenerateSelectPriceOption()
        {
            string js = "function Get_b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "_Price()" + Environment.NewLine;
            js = js + "{" + Environment.NewLine;


            js = js + "\tvar opt = 0;" + Environment.NewLine;

            int index = 0;

            SelectPriceOption s = (SelectPriceOption)_option;

            // Each entry yields one test comparing the selected position with its index in Items.
            // The page must therefore list the entries in this same order, and the function
            // returns 0 when no test matches. Radio groups are read through
            // getSelectedRadioButtonIndex, while dropdowns are read through selectedIndex.
            foreach(var item in s.Items)
            {
                string priceString = NumberFormatter.ConvertPriceToString(item.Price);

                if (s.IsRadio)
                {
                    js = js + "\tif (getSelectedRadioButtonIndex(\"b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + "\") == " + index.ToString() + ") opt = " + priceString + ";" + Environment.NewLine;

                }
                else
                {
                    js = js + "\tif (document.DAFORM.b_opt" + _itemIndex.ToString() + "_" + _optionIndex.ToString() + ".selectedIndex == " + index.ToString() + ") opt = " + priceString + ";" + Environment.NewLine;
                }

                index++;
            }


            js = js + "\treturn opt;" + Environment.NewLine;

            js = js + "}" + Environment.NewLine;

            return js;
        }
    }
}
