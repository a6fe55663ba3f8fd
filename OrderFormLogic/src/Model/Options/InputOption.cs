/*
 * Text-input option that adds no fields of its own. It copies, loads and saves only the inherited
 * label and default value, and tags its XML with typ Input.
 */
using FormMakerLogic;
using System.Xml;

namespace OrderFormLogic.Model.Options
{
    public class InputOption : AOption
    {
        public override AOption CopyObject()
        {
            return new InputOption
            {
                DefaultValue = DefaultValue,
                NameLabel = NameLabel
            };
        }

        /// <summary>
        /// Load does not read typ and takes only the two value elements, with "" as the default
        /// argument for each.
        /// </summary>
        public override void Load(XmlNode n)
        {
            _nameLabel = LoadSaveLogic.GetNode(n, "beschriftung", "");
            _defaultValue = LoadSaveLogic.GetNode(n, "defaultWert", "");
        }

        public override void Save(XmlDocument doc, XmlElement n)
        {
            LoadSaveLogic.AddElement(doc, n, "beschriftung", _nameLabel);
            LoadSaveLogic.AddElement(doc, n, "defaultWert", DefaultValue);
            LoadSaveLogic.AddElement(doc, n, "typ", "Input");
        }
    }
}
