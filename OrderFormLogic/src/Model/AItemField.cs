/*
 * Base of the entries of the order form's article list (articles and text blocks); each entry
 * reads and writes its own XML element.
 */
using System.Xml;

namespace OrderFormLogic.Model
{
    public abstract class AItemField
    {
        public abstract void Load(XmlNode n);

        public abstract void Save(XmlDocument doc, XmlElement n);
    }
}
