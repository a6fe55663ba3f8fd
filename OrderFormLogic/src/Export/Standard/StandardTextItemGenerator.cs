/*
 * Renders a text field as one table row whose single cell spans the four columns of an item row,
 * showing an optional heading and then the text.
 */
using System;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;

namespace OrderFormLogic.Export.Standard
{
    public class StandardTextItemGenerator : AItemExportGenerator
    {
        private Model.TextField _textField;

        public StandardTextItemGenerator(AItemField field, int index) : base(field, index)
        {
            _textField = (Model.TextField)field;
        }
        
        public override string GenerateHtml()
        {
            string str = "";

            str = "<tr valign=\"top\">" + Environment.NewLine;
            str = str + "   <td class=\"my\" colspan=\"4\">" + Environment.NewLine;

            // The h3 heading is emitted only when Heading is not the empty string.
            if (_textField.Heading != "")
            {
                str = str + "       <h3>" + _textField.Heading + "</h3>" + Environment.NewLine;

            }


            str = str + "       " + _textField.Text + Environment.NewLine;
            str = str + "   </td>" + Environment.NewLine;
            str = str + " </tr>" + Environment.NewLine;


            return str;
        }

        /// <summary>
        /// Text fields have no options, so every option yields null and no generator is created.
        /// </summary>
        protected override AOptionGenerator GetOptionGenerator(AOption option, int optionIndex, AOptionGenerator generator)
        {
            return null;
        }
    }
}
