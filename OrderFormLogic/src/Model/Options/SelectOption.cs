/*
 * Choice option that adds an IsRadio flag to the inherited label and default value. CopyObject,
 * Load and Save all handle the three fields, and Save also tags the XML with typ Select.
 */
using FormMakerLogic;
using System.Xml;

namespace OrderFormLogic.Model.Options
{
    public class SelectOption : AOption
    {
        private bool _isradio;

        public bool IsRadio
        {
            get => _isradio;
            set => _isradio = value;
        }

        public override AOption CopyObject()
        {
            return new SelectOption
            {
                NameLabel = NameLabel,
                DefaultValue = DefaultValue,
                IsRadio = IsRadio
            };
        }

        public override void Load(XmlNode n)
        {
            _nameLabel = LoadSaveLogic.GetNode(n, "beschriftung", "");
            _defaultValue = LoadSaveLogic.GetNode(n, "defaultWert", "");
            // bool.Parse accepts only true or false, ignoring case and surrounding spaces, so any
            // other stored text throws a FormatException. "false" is passed as the default
            // argument.
            _isradio = bool.Parse(LoadSaveLogic.GetNode(n, "isradio", "false"));
        }

        public override void Save(XmlDocument doc, XmlElement n)
        {
            LoadSaveLogic.AddElement(doc, n, "beschriftung", _nameLabel);
            LoadSaveLogic.AddElement(doc, n, "defaultWert", DefaultValue);
            LoadSaveLogic.AddElement(doc, n, "typ", "Select");
            LoadSaveLogic.AddElement(doc, n, "isradio", _isradio);
        }
    }
}
