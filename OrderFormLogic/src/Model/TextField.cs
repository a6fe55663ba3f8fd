/*
 * A text block between the articles of the order form: an optional heading and a text (HTML allowed).
 */
using FormMakerLogic;
using System.Xml;

namespace OrderFormLogic.Model
{
    public class TextField : AItemField
    {
        public string Heading { get; set; } = "";

        public string Text { get; set; } = "";

        public override void Load(XmlNode n)
        {
            Heading = LoadSaveLogic.GetNode(n, "heading", "");
            Text = LoadSaveLogic.GetNode(n, "text", "");
        }

        public override void Save(XmlDocument doc, XmlElement n)
        {
            LoadSaveLogic.AddElement(doc, n, "heading", Heading);
            LoadSaveLogic.AddElement(doc, n, "text", Text);
        }
    }
}
