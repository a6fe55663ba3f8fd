using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using System;

namespace OrderFormLogic.Export.Bootstrap
{
    public class BootstrapTextItemGenerator : AItemExportGenerator
    {
        private TextField _textField;

        public BootstrapTextItemGenerator(AItemField field, int index) : base(field, index)
        {
            _textField = (TextField)field;
        }

        /// <summary>
        /// This method creates the html for a Bootstrap ordeform text item
        /// In Bootstraps grid a container and row is needed for it, and the text will be add in the 
        /// so called coloumns. 
        /// Example:
        /// Row1  _ Text1 _ Text3_
        /// Row2 _Text 2____
        /// </summary>
        public override string GenerateHtml()
        {
            string Html = "";
            Html = "<div class=\"row\">" + Environment.NewLine;
            Html += "\t<div class=\"col-sm-12\">" + Environment.NewLine;
            if (_textField.Heading != "")
            {
                Html += "\t\t<h3>" + _textField.Heading + "</h3>" + Environment.NewLine;
            }
            Html +="       <p>" + _textField.Text + "</p>" + Environment.NewLine;
            Html += "   </div>" + Environment.NewLine;
            Html += "</div>" + Environment.NewLine;
            Html += "<hr>" + Environment.NewLine + Environment.NewLine;
            return Html;
        }

        /// <summary>
        /// No option options 
        /// </summary>
        protected override AOptionGenerator GetOptionGenerator(AOption option, int optionIndex, AOptionGenerator generator)
        {
            return null;
        }
    }
}
