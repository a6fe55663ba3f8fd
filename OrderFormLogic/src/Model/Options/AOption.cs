/*
 * Abstract base for form options: a label and a default value, both strings, with loading from
 * XML, saving to XML and copying left to each subclass.
 */
using System.Xml;

namespace OrderFormLogic.Model.Options
{
    public abstract class AOption
    {
        protected string _nameLabel = "";

        public string NameLabel
        {
            get => _nameLabel;
            set => _nameLabel = value;
        }

        protected string _defaultValue = "";
        
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        public abstract void Load(XmlNode n);

        public abstract void Save(XmlDocument doc, XmlElement n);

        /// <summary>
        /// Returns a new object of the same concrete kind, with its fields copied.
        /// </summary>
        public abstract AOption CopyObject();
    }
}
