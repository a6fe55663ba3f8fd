/*
 * Builds one table row for an orderable item in the standard layout: quantity control, then
 * description with options, then unit price, then total. It uses the same b_anz, b_einz_ges and
 * b_ges ids as the Bootstrap layout, so the shared price script works with both. The css flag adds
 * class="field" to the controls.
 */
using FormMakerLogic.Export;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using OrderFormLogic.Properties;
using System;

namespace OrderFormLogic.Export.Standard
{
    public class StandardItemGenerator : AItemExportGenerator
    {
        private Model.ItemField _itemField;

        public StandardItemGenerator(AItemField field, int index) : base (field, index)
        {
            _itemField = (Model.ItemField) field;
        }
        
        public override string GenerateHtml()
        {
            string str = "";
            string cssString = "";
            OFDataModel m = OfProjectLogic.Instance.OFModel;

            if (_css)
            {
                cssString = " class=\"field\"";
            }

                                   
            str = " <tr valign=\"top\">" + Environment.NewLine;
            str = str + "    <td width=\"18%\" class=\"my\"><div align=\"center\">" + Environment.NewLine;

            // Checkbox items use onclick instead of onChange to trigger the price update.
            // Fixed-price items leave the quantity cell empty.
            if (_itemField.ArtikelTyp == ItemField.ItemType.STANDARD)
            {
                str = str + "      <input name=\"b_anz" + _index.ToString() + "\" type=\"number\" id=\"b_anz" + _index.ToString() + "\" value=\"0\" size=\"10\" onChange=\"preisUpdateArt();\"" + cssString + ">" + Environment.NewLine;
            }

            if (_itemField.ArtikelTyp == ItemField.ItemType.CHECKBOX)
            {
                str = str + "      <input name=\"b_anz" + _index.ToString() + "\" type=\"checkbox\" id=\"b_anz" + _index.ToString() + "\" value=\"1\" onclick=\"preisUpdateArt();\"" + cssString + " />" + Environment.NewLine;
            }

            str = str + "    </div></td>" + Environment.NewLine;
            str = str + "    <td width=\"49%\" class=\"my\"><strong>" + _itemField.Name + "<br>" + Environment.NewLine;
            str = str + "    </strong>" + ExportHelper.CRLF2BR(_itemField.Beschreibung);

            // An image is shown only when its Base64 data is not blank.
            if (!string.IsNullOrWhiteSpace(_itemField.Image.Base64 ))
            {
                str = str + "    <p>" + _itemField.Image.GetHtmlCode("imgitem") + "</p>" + Environment.NewLine;
            }



            if (_itemField.Link != "")
            {
                str = str + "<br><a href=\"" + _itemField.Link + "\" target=\"_blank\">" + _itemField.Linklabel + "</a>" + Environment.NewLine;
            }

            // The option position in Optionen becomes part of each option's field name
            // b_opt{index}_{position}, matching the indices the price script uses.
            int optionIndex = 0;

            foreach (AOption option in _itemField.Optionen)
            {
                str = str + GenerateOption(option, optionIndex);
                optionIndex++;
            }

            if (_itemField.Optionen.Count > 0)
            {
                str = str + "<br>";
            }

            str = str + "</td>" + Environment.NewLine;
            str = str + "    <td width=\"17%\" class=\"my\">";
                  
              
            // The unit price span starts with the base price, and the price script overwrites it
            // later.
            string sEinzelpreis = NumberFormatter.FormatPrice(_itemField.Preis);


            str = str + NumberFormatter.AddCurrency("<span id=\"b_einz_ges" + _index.ToString() +  "\">" + sEinzelpreis + "</span>", m) + Environment.NewLine;



            str = str + "    </td>" + Environment.NewLine;
            str = str + "    <td width=\"16%\" class=\"my\">" + Environment.NewLine;


            // As in the Bootstrap layout, the total starts at zero for standard and checkbox items
            // and at the base price for fixed-price items.
            if (_itemField.ArtikelTyp == ItemField.ItemType.STANDARD || _itemField.ArtikelTyp == ItemField.ItemType.CHECKBOX)
            {
                string sGesamtPreis = NumberFormatter.FormatPrice(decimal.Zero);

                str = str + NumberFormatter.AddCurrency("<span id=\"b_ges" + _index.ToString() +  "\">"+ sGesamtPreis +"</span>"  , m) + Environment.NewLine;
            }

            if (_itemField.ArtikelTyp == ItemField.ItemType.FIXPRICE)
            {
                string sGesamtPreis = NumberFormatter.FormatPrice(_itemField.Preis);
                str = str + NumberFormatter.AddCurrency("<span id=\"b_ges" + _index.ToString() + "\">" + sGesamtPreis + "</span>",m) + Environment.NewLine;
            }

            // Hints that are null or only whitespace are skipped.
            if (_itemField.AdditionalHint != null && _itemField.AdditionalHint.Trim() != "")
            {
                str = str + "<br><small class=\"hint\">" + _itemField.AdditionalHint + "</small>" + Environment.NewLine;
            }


            str = str + "        </td>" + Environment.NewLine;
            str = str + "  </tr>" + Environment.NewLine;


            return str;
        }

        /// <summary>
        /// Returns an empty string when no generator exists for the option type.
        /// </summary>
        private string GenerateOption(AOption option, int optionIndex)
        {
            AOptionGenerator generator = null;
            string generatedHtml = "";

            generator = GetOptionGenerator(option, optionIndex, generator);

            if (generator != null)
            {
                generatedHtml = generator.GenerateHtml();
            }

            return generatedHtml;
        }

        /// <summary>
        /// The separate ifs mean the last matching test wins. An option of none of these types
        /// keeps the passed-in generator, which is null from GenerateOption.
        /// </summary>
        protected override AOptionGenerator GetOptionGenerator(AOption option, int optionIndex, AOptionGenerator generator)
        {
            if (option is InputOption)
            {
                generator = new StandardInputOptionGen(option, _index, optionIndex, _css, _itemField);
            }

            if (option is SelectOption)
            {
                generator = new StandardSelectOptionGen(option, _index, optionIndex, _css, _itemField);
            }

            if (option is SelectPriceOption)
            {
                generator = new StandardPriceOptionGen(option, _index, optionIndex, _css, _itemField);
            }

            return generator;
        }
    }
}
