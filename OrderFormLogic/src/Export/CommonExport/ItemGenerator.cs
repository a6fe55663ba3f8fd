/*
 * Emits JavaScript statements for one item that recompute its unit and total price spans from the
 * form DAFORM. The statements read the quantity field b_anz{index}, add the results of the
 * Get_b_opt{index}_{n}_Price functions that OptionGenerator writes for select-price options, and
 * write the results into b_einz_ges{index} and b_ges{index}. The variables option, gesamt and
 * gesamt_einz are assigned here without a declaration in this text.
 */
using OrderFormLogic.Model;
using System;

namespace OrderFormLogic.Export.CommonExport
{
    public class ItemGenerator
    {
        private AItemField _field;
        private ItemField _itemField;

        /// <summary>
        /// Stays -1 only until the constructor stores the caller's index.
        /// </summary>
        private int _index = -1;

        public ItemGenerator (AItemField field, int index)
        {
            _field = field;

            // _itemField stays null for any other field type, so GenerateJS must leave before
            // using it.
            if (_field is ItemField)
            {
                _itemField = (ItemField)_field;
            }

            _index = index;

        }


        public string GenerateJS()
        {
            string str = "";

            // Text fields produce no script. The null check follows it, and _itemField is only
            // used once both have passed.
            if (_field is TextField  )
            {
                return "";
            }

            if (_field == null)
            {
                return "";
            }


            if (_itemField.ArtikelTyp == ItemField.ItemType.STANDARD)
            {
                
                // The clamp runs before parsing, so a quantity above the limit is cut back first.
                // For example, with MaxAmount 5 an entry of 8 becomes 5.
                if (_itemField.MaxAmountEnabled)
                {
                    string maxValue = _itemField.MaxAmount.ToString();

                    str = str + "      if (document.DAFORM.b_anz" + _index.ToString() + ".value > " + maxValue + ") document.DAFORM.b_anz" + _index.ToString() + ".value = " + maxValue + ";" + Environment.NewLine;
                }



                // A negative or non-numeric quantity becomes 0 and is written back into the field,
                // so "abc" shows as 0.
                str = str + "      var anz=parseInt(document.DAFORM.b_anz" + _index.ToString() + ".value);" + Environment.NewLine;
                str = str + "      if(anz < 0 || isNaN(anz)) anz=0;" + Environment.NewLine;
                str = str + "      document.DAFORM.b_anz" + _index.ToString() + ".value = anz;" + Environment.NewLine;
                str = str + "      option = 0;" + Environment.NewLine;

                // Only select-price options add to the price. The loop index is the option's
                // position in Optionen, so the call names match the functions OptionGenerator
                // generates with the same indices.
                for (int index = 0; index < _itemField.Optionen.Count; index++)
                {
                    if (_itemField.Optionen[index] is Model.Options.SelectPriceOption)
                    {
                        str = str + "      option += Get_b_opt" + _index.ToString() + "_" + index.ToString() + "_Price();" + Environment.NewLine;
                    }
                }

                // The unit price is the base price plus the options, and the total is the quantity
                // times that. For example, base 2.50, option 1.00 and quantity 3 give 3.50 and
                // 10.50, shown with two decimals and a comma as "3,50" and "10,50".
                str = str + "      gesamt_einz = " + NumberFormatter.ConvertPriceToString(_itemField.Preis) + " + option;" + Environment.NewLine;
                str = str + "      gesamt = anz * gesamt_einz;" + Environment.NewLine;


                str = str + "      document.getElementById(\"b_einz_ges" + _index.ToString() + "\").innerText = gesamt_einz.toFixed(2).replace('.', ',');" + Environment.NewLine;
                str = str + "      document.getElementById(\"b_ges" + _index.ToString() + "\").innerText = gesamt.toFixed(2).replace('.', ',');" + Environment.NewLine;


            }

            // Fixed-price items have no quantity, so both spans show the base price plus the
            // options.
            if (_itemField.ArtikelTyp == ItemField.ItemType.FIXPRICE)
            {

                str = str + "      option = 0;" + Environment.NewLine;

                for (int optionIndex = 0; optionIndex < _itemField.Optionen.Count; optionIndex++)
                {

                    if (_itemField.Optionen[optionIndex] is Model.Options.SelectPriceOption)
                    {
                        str = str + "      option += Get_b_opt" + _index.ToString() + "_" + optionIndex.ToString() + "_Price();" + Environment.NewLine;
                    }

                }

                str = str + "      gesamt = " + NumberFormatter.ConvertPriceToString(_itemField.Preis) + " + option;" + Environment.NewLine;
                str = str + "      document.getElementById(\"b_einz_ges" + _index.ToString() + "\").innerText = gesamt.toFixed(2).replace('.', ',');" + Environment.NewLine;
                str = str + "      document.getElementById(\"b_ges" + _index.ToString() + "\").innerText = gesamt.toFixed(2).replace('.', ',');" + Environment.NewLine + Environment.NewLine;



            }

            // Checkbox items always show the unit price, but their total shows that amount only
            // while the box is checked and shows 0,00 otherwise.
            if (_itemField.ArtikelTyp == ItemField.ItemType.CHECKBOX)
            {

                str = str + "      option = 0;" + Environment.NewLine;

                for (int i = 0; i < _itemField.Optionen.Count; i++)
                {

                    if (_itemField.Optionen[i] is Model.Options.SelectPriceOption)
                    {
                        str = str + "      option += Get_b_opt" + _index.ToString() + "_" + i.ToString() + "_Price();" + Environment.NewLine;
                    }

                }

                str = str + "      gesamt = " + NumberFormatter.ConvertPriceToString(_itemField.Preis) + " +  option;" + Environment.NewLine + Environment.NewLine;

                str = str + "      if(document.DAFORM.b_anz" + _index.ToString() + ".checked)" + Environment.NewLine;
                str = str + "      {" + Environment.NewLine;
                str = str + "        document.getElementById(\"b_einz_ges" + _index.ToString() + "\").innerText = gesamt.toFixed(2).replace('.', ',');" + Environment.NewLine;
                str = str + "        document.getElementById(\"b_ges" + _index.ToString() + "\").innerText = gesamt.toFixed(2).replace('.', ',');" + Environment.NewLine + Environment.NewLine;
                str = str + "      } else" + Environment.NewLine;
                str = str + "      {" + Environment.NewLine;
                str = str + "        document.getElementById(\"b_einz_ges" + _index.ToString() + "\").innerText = gesamt.toFixed(2).replace('.', ',');" + Environment.NewLine;
                str = str + "        document.getElementById(\"b_ges" + _index.ToString() + "\").innerText = (0).toFixed(2).replace('.', ',');" + Environment.NewLine;
                str = str + "      }" + Environment.NewLine;


            }

          



            return str;
        }
    }
}
