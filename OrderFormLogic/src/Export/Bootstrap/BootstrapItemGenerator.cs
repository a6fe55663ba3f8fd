/*
 * Builds the Bootstrap HTML block for one orderable item in three rows. The first row holds the
 * name, description, optional image and optional link. The second holds the item's options, each
 * rendered by the generator that GetOptionGenerator picks for its type. The third holds the
 * quantity control, the unit price and the total price. The elements get the ids b_anz{index},
 * b_einz_ges{index} and b_ges{index}, which are the ids that the script from ItemGenerator reads
 * and overwrites. Column labels and the currency come from the shared OFDataModel.
 */
using FormMakerLogic.Export;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.Bootstrap
{
    public class BootstrapItemGenerator : AItemExportGenerator
    {
        private Model.ItemField _itemField;

        public BootstrapItemGenerator(AItemField field, int index) : base(field, index)
        {
            // The constructor cast throws InvalidCastException when the field is not an ItemField,
            // so this generator only accepts item fields.
            _itemField = (Model.ItemField)field;
        }
        
        public override string GenerateHtml()
        {
            // m supplies the quantity, unit price and total labels, and the currency setting that
            // AddCurrency uses.
            OFDataModel m = OfProjectLogic.Instance.OFModel;

            string str = "";

            str = str + "<div class=\"article\">" + Environment.NewLine;

            str = str + "<div class=\"row\">" + Environment.NewLine;
            str = str + "    <div class=\"col-sm-12\">" + Environment.NewLine;
            str = str + "      <p class=\"font-weight-bold\">" + _itemField.Name + "</p>" + Environment.NewLine;
            str = str + "      <p class=\"text-muted\">" + Environment.NewLine;
            str = str + "          " + ExportHelper.CRLF2BR(_itemField.Beschreibung) + Environment.NewLine;

            // The image markup is added only when the item carries Base64 image data.
            if (_itemField.Image.Base64 != "")
            {
                str = str + "    <br>" + _itemField.Image.GetHtmlCode("imgitem") + Environment.NewLine;
            }



            // The link, which opens in a new tab, is emitted only for a non-empty Link, with
            // Linklabel as its visible text.
            if (_itemField.Link != "")
            {
                str = str + "<br><a href=\"" + _itemField.Link + "\" target=\"_blank\">" + _itemField.Linklabel + "</a>" + Environment.NewLine;
            }

            str = str + "      </p>" + Environment.NewLine;
            str = str + "    </div>" + Environment.NewLine;
            str = str + " </div>" + Environment.NewLine;
            
            str = str + "<div class=\"row\">" + Environment.NewLine;
            str = str + "    <div class=\"col-sm-6\">" + Environment.NewLine;


            // i and optionIndex advance together, so the index handed to GenerateOption is the
            // option's position in Optionen. For example, the third option of item 4 gets index 2
            // and the field name b_opt4_2.
            int i = 0;
            int optionIndex;

            for (optionIndex = 0; optionIndex <= _itemField.Optionen.Count - 1; optionIndex++)
            {
               
                str = str + GenerateOption(_itemField.Optionen[optionIndex], i);
                i++;
            }

            // The trailing break is added only when at least one option was rendered.
            if (_itemField.Optionen.Count > 0)
            {
                str = str + "<br>";
            }

           
            str = str + "    </div>" + Environment.NewLine;
            str = str + "    <div class=\"col-sm-4\">" + Environment.NewLine;
            str = str + "    </div>" + Environment.NewLine;

            str = str + " </div>" + Environment.NewLine;

            str = str + "<div class=\"row\">" + Environment.NewLine;
            str = str + "    <div class=\"col-sm-3\">" + Environment.NewLine;


            // Checkbox and fixed-price items show no quantity label. They get an empty label div
            // instead, so the price columns stay level with those of standard items.
            if (_itemField.ArtikelTyp != ItemField.ItemType.CHECKBOX && _itemField.ArtikelTyp != ItemField.ItemType.FIXPRICE)
            {
                str = str + "      <div class=\"text-muted\">" + m.EdtAnzahl + "</div>" + Environment.NewLine;
            }
            else
            {
                str = str + "      <div class=\"text-muted\"></div>" + Environment.NewLine;
            }


            // STANDARD items get a number box starting at 0 and CHECKBOX items get a checkbox with
            // value 1. FIXPRICE items get no quantity control, so nothing in that column can
            // change their amount.
            if (_itemField.ArtikelTyp == ItemField.ItemType.STANDARD)
            {
                str = str + "      <input name=\"b_anz"+ _index +"\" type=\"number\" id=\"b_anz" + _index + "\" value=\"0\" size=\"10\" onChange=\"preisUpdateArt();\" class=\"form-control\">" + Environment.NewLine;
            }

            if (_itemField.ArtikelTyp == ItemField.ItemType.CHECKBOX)
            {
                str = str + "      <input name=\"b_anz" + _index + "\" type=\"checkbox\" id=\"b_anz" + _index + "\" value=\"1\" size=\"10\" onChange=\"preisUpdateArt();\" class=\"form-control\">" + Environment.NewLine;
            }

            str = str + "    </div>" + Environment.NewLine;

            str = str + "    <div class=\"col-sm-1\">" + Environment.NewLine;
            str = str + "    </div>" + Environment.NewLine;

            str = str + "    <div class=\"col-sm-4\">" + Environment.NewLine;

            str = str + "      <div class=\"text-muted text-right\">" + m.EdtEinzelpreis + "</div>" + Environment.NewLine;
            str = str + "      <div align=\"right\">" + Environment.NewLine;
            // The unit price span starts with the item's base price, and the price script later
            // overwrites it through the id b_einz_ges{index}.
            string sPrice = "<span id=\"b_einz_ges" + _index.ToString() +  "\">" + NumberFormatter.FormatPrice(_itemField.Preis) + "</span>";

            str = str + NumberFormatter.AddCurrency(sPrice, m) + Environment.NewLine;

            str = str + "      </div>" + Environment.NewLine;
            str = str + "    </div>" + Environment.NewLine;

            str = str + "    <div class=\"col-sm-4\">" + Environment.NewLine;

            str = str + "      <div class=\"text-muted text-right\">" + m.EdtGesamtpreis + "</div>" + Environment.NewLine;
            str = str + "      <div align=\"right\">" + Environment.NewLine;


            // Standard and checkbox items start with a total of zero because nothing is ordered
            // yet, while fixed-price items show their price as the total from the start.
            if (_itemField.ArtikelTyp == ItemField.ItemType.STANDARD || _itemField.ArtikelTyp == ItemField.ItemType.CHECKBOX)
            {
                string sGesamtPreis = "<span id=\"b_ges" + _index.ToString() +  "\">" + NumberFormatter.FormatPrice(decimal.Zero) + "</span>" ;

                str = str + NumberFormatter.AddCurrency(sGesamtPreis, m) + Environment.NewLine;
            }

            if (_itemField.ArtikelTyp == ItemField.ItemType.FIXPRICE)
            {
                string sGesamtPreis = "<span id=\"b_ges" + _index.ToString() +  "\">" + NumberFormatter.FormatPrice(_itemField.Preis) + "</span>";
                
                str = str + NumberFormatter.AddCurrency(sGesamtPreis, m) + Environment.NewLine;
            }

            // A hint that is null, empty or only whitespace is skipped.
            if (_itemField.AdditionalHint != null && _itemField.AdditionalHint.Trim() != "")
            {
                str = str + "<br /><small class=\"text-muted\">" + _itemField.AdditionalHint + "</small>" + Environment.NewLine;
            }

            str = str + "      </div>" + Environment.NewLine;

            str = str + "    </div>" + Environment.NewLine;
            str = str + "  </div>" + Environment.NewLine;
            str = str + "</div>" + Environment.NewLine;
            str = str + "<hr>" + Environment.NewLine;

            return str;
        }

        /// <summary>
        /// Returns an empty string when no generator exists for the option's type, so unknown
        /// options add nothing to the item.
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
        /// The tests are separate ifs rather than else-ifs, so an option that matched more than one
        /// type would end with the last matching generator. An option matching none keeps the
        /// generator passed in, which GenerateOption sets to null.
        /// </summary>
        protected override AOptionGenerator GetOptionGenerator(AOption option, int optionIndex, AOptionGenerator generator)
        {
            if (option is InputOption)
            {
                generator = new BootstrapInputOptionGen(option, _index, optionIndex, _css, _itemField);
            }

            if (option is SelectOption)
            {
                generator = new BootstrapSelectOptionGen(option, _index, optionIndex, _css, _itemField);
            }

            if (option is SelectPriceOption)
            {
                generator = new BootstrapPriceOptionGen(option, _index, optionIndex, _css,_itemField);
            }

            return generator;
        }


    }


}
