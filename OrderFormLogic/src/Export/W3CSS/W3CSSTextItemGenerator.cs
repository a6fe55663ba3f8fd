/*
 * Renders a text-only block between order items: a rule, an optional heading and the text in a
 * W3.CSS container, with no inputs or prices.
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
    public class W3CSSTextItemGenerator : AItemExportGenerator
    {
        private TextField _textField;

        public W3CSSTextItemGenerator(AItemField field, int index) : base(field, index)
        {
            _textField = (TextField)field;
        }

        public override string GenerateHtml()
        {
            string html = "";
            html = html + "<hr>" + Environment.NewLine + Environment.NewLine;
            html = html + "<div class=\"w3-container\">" + Environment.NewLine;

            // The heading is written only when it is not empty; the text paragraph is always
            // written.
            if(_textField.Heading != "")
            {
                html = html + "		<h3>" + _textField.Heading + "</h3>" + Environment.NewLine;
            }

            html = html + "       <p>" + _textField.Text + "</p>" + Environment.NewLine;

            html = html + "</div>" + Environment.NewLine;

            return html;
        }

        /// <summary>
        /// Text fields have no options, so this never returns an option generator.
        /// </summary>
        protected override AOptionGenerator GetOptionGenerator(AOption option, int optionIndex, AOptionGenerator generator)
        {
            
            return null;
        }
    }


}
