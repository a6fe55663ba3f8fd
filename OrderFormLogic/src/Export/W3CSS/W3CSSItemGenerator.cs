/*
 * Renders one priced order item for the W3.CSS template: a heading with its description, an
 * optional image and link, the item's options, and a row of four quarters. The quarters hold the
 * quantity control, an empty cell, the unit price and the line total. Options are built by
 * per-type generators chosen in GetOptionGenerator. The ids b_anz, b_einz_ges and b_ges carry the
 * item index, and the inputs call preisUpdateArt on change, which ties this markup to the page's
 * price script. The compact setting places the image and the options side by side in two halves.
 */
using FormMakerLogic;
using FormMakerLogic.Export;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using System;
using System.IO.Compression;
using DALogic.Text;
using FormMakerLogic.Export.Standard;
using FormMakerLogic.Export.Template;

namespace OrderFormLogic.Export.W3CSS
{
    public class W3CSSItemGenerator : AItemExportGenerator
    {
        private ItemField _itemField;

        public W3CSSItemGenerator(AItemField field, int index) : base(field, index)
        {
            _itemField = (ItemField)field;
        }

        public override string GenerateHtml()
        {
            OFDataModel m = OfProjectLogic.Instance.OFModel;

            string html = "";
            html = html + "<hr>" + Environment.NewLine;
            html = html + "<div class=\"article\">" + Environment.NewLine;
            html = html + "<h3>" + _itemField.Name + "</h3>" + Environment.NewLine;
            html = html + "      <p>" + Environment.NewLine;
            html = html + "          " + ExportHelper.CRLF2BR(_itemField.Beschreibung) + Environment.NewLine;
            // The image is rendered only when stored Base64 data is present; in compact mode it
            // opens a row and takes the first half.
            if (_itemField.Image.Base64 != "")
            {
                html += "    <br>";
                if(m.W3CompactOptions)
                {
                    html = html + "<div class=\"w3-row\"><div class=\"w3-half\">" + Environment.NewLine;
                }
                html = html + _itemField.Image.GetHtmlCode("imgitem") + Environment.NewLine;
                if(m.W3CompactOptions)
                {
                    html = html + "</div>" + Environment.NewLine;
                }
            }

            // In compact mode the options half is opened whether or not an image was rendered.
            if (m.W3CompactOptions)
            {
                html = html + "<div class=\"w3-half\" style=\"padding-left: 5px\">" + Environment.NewLine;
            }

            if (_itemField.Link != "")
            {
                html = html + "<br><a href=\"" + _itemField.Link + "\" target=\"_blank\">" + _itemField.Linklabel + "</a>" + Environment.NewLine;
            }
            html = html + "      </p>" + Environment.NewLine;
            // optionIndex always equals i and counts every option, so an option type with no
            // generator still uses up its number.
            int optionIndex = 0;
            for(int i = 0; i < _itemField.Optionen.Count; i++)
            {
                html += this.GenerateOption(_itemField.Optionen[i], optionIndex);
                optionIndex++;
            }

            if (m.W3CompactOptions)
            {
                html = html + "</div>" + Environment.NewLine;
                // the row that the image opened
                if (_itemField.Image.Base64 != "")
                {
                    html = html + "</div>" + Environment.NewLine;
                }
            }


            

            // A break separates the options from the price row only when the item has options.
            if(_itemField.Optionen.Count > 0)
            {
                html += "<br>";
            }



            html = html + "<div class=\"w3-row\">" + Environment.NewLine;
            html = html + "	<div class=\"w3-quarter\">" + Environment.NewLine;

            // The article type decides the first quarter. COUNT gets a number input starting at 0,
            // CHECKBOX gets a checkbox whose value is 1, and FIXPRICE gets only an empty paragraph
            // with no input.
            if (_itemField.ArtikelTyp == ItemField.ItemType.COUNT)
            {
                

                html = html + "      <p><strong>" + m.EdtAnzahl + "</strong></p>" + Environment.NewLine;
                html = html + "      <input name=\"b_anz" + _index.ToString() + "\" type=\"number\" id=\"b_anz" + _index.ToString() + "\" value=\"0\" size=\"10\" onChange=\"preisUpdateArt();\" class=\"w3-input <!--FormFieldStype--><!--FieldBackgroundColor-->\">" + Environment.NewLine;
            }

            if (_itemField.ArtikelTyp == ItemField.ItemType.FIXPRICE)
            {
                html = html + "      <p></p>" + Environment.NewLine;
            }

            if (_itemField.ArtikelTyp == ItemField.ItemType.CHECKBOX)
            {
                html = html + "      <p><strong>" + m.EdtAddLabel + "</strong></p>" + Environment.NewLine;
                html = html + "      <input name=\"b_anz" + _index.ToString() + "\" type=\"checkbox\" id=\"b_anz" + _index.ToString() + "\" value=\"1\"  style=\"width: 30px; height: 30px;\"  onChange=\"preisUpdateArt();\" class=\"w3-input <!--FormFieldStype--><!--FieldBackgroundColor-->\">" + Environment.NewLine;
            }
            html = html + "	</div>" + Environment.NewLine;


            html = html + "	<div class=\"w3-quarter\">" + Environment.NewLine;
            
                html = html + "		<p></p>" + Environment.NewLine;
                
            html = html + "	</div>" + Environment.NewLine;

            html = html + "	<div class=\"w3-quarter w3-right-align\">" + Environment.NewLine;
            html = html + "	<p><strong>" + m.EdtEinzelpreis + "</strong></p>" + Environment.NewLine;
            html = html + "      <div class=\"w3-right-align priceoutput\">" + Environment.NewLine;

            // The unit price is formatted by NumberFormatter and then wrapped with the currency
            // from the model.
            string priceString = "<span id=\"b_einz_ges" + _index.ToString() + "\">"
                                + NumberFormatter.FormatPrice(_itemField.Preis) + "</span>";

            html = html + NumberFormatter.AddCurrency(priceString, m) + Environment.NewLine;

            html = html + "       </div> " + Environment.NewLine;
            html = html + "	</div>" + Environment.NewLine;

            html = html + "	<div class=\"w3-quarter w3-right-align priceoutput\">" + Environment.NewLine;
            html = html + "	<p><strong>" + m.EdtGesamtpreis + "</strong></p>" + Environment.NewLine;
            // Items the buyer must choose start with a total of 0 for the price script to fill in.
            // A fixed-price item shows its own price as the total from the start.
            if (_itemField.ArtikelTyp == ItemField.ItemType.COUNT || _itemField.ArtikelTyp == ItemField.ItemType.CHECKBOX)
            {

                string gesPriceString = "<span id=\"b_ges" + _index.ToString() + "\">"
                                + NumberFormatter.FormatPrice(0) + "</span>";
                html = html + NumberFormatter.AddCurrency(gesPriceString, m) + Environment.NewLine;
            }

            if (_itemField.ArtikelTyp == ItemField.ItemType.FIXPRICE)
            {

                string gesPriceString = "<span id=\"b_ges" + _index.ToString() + "\">"
                                        + NumberFormatter.FormatPrice(_itemField.Preis) + "</span>";

                html = html + NumberFormatter.AddCurrency(gesPriceString, m) + Environment.NewLine;
            }

            // The hint is added under the total only when it is neither null nor blank.
            if(_itemField.AdditionalHint != null && _itemField.AdditionalHint.Trim() != "")
            {
                html = html + "<br/><small style=\"font-size: 11px;\">" + _itemField.AdditionalHint + "</small>"; 
            }
            
            html = html + "	</div>" + Environment.NewLine;
            html = html + " </div>" + Environment.NewLine;

            html = html + "</div>" + Environment.NewLine;

            return html;
        }

        /// <summary>
        /// Returns an empty string when no generator matches the option's type.
        /// </summary>
        private string GenerateOption(AOption option, int optionIndex)
        {
            AOptionGenerator generator = null;

            string s = "";
            generator = this.GetOptionGenerator(option, optionIndex, generator);
            if (generator != null)
            {
                s = generator.GenerateHtml();
            }
            return s;
        }


        /// <summary>
        /// The type checks are separate ifs, so an option that matches more than one gets the last
        /// match. If none matches, the generator passed in comes back unchanged, which is null when
        /// called from GenerateOption.
        /// </summary>
        protected override AOptionGenerator GetOptionGenerator(AOption option, int optionIndex, AOptionGenerator generator)
        {
            if (option is InputOption)
            {
                generator = new W3CSSInputOptionGen(option, _index, optionIndex, _css, _itemField);
            }
            if (option is SelectOption)
            {
                generator = new W3CSSSelectOptionGen(option, _index, optionIndex, _css, _itemField);
            }
            if (option is SelectPriceOption)
            {
                generator = new W3CSSPriceOptionGen(option, _index, optionIndex, _css, _itemField);
            }

            return generator;
        }
    }

    
}
