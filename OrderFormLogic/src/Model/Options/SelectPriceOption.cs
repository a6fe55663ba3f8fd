/*
 * Choice option whose entries each have a name and a price, kept in an observable collection
 * alongside the IsRadio flag. CopyObject makes a deep copy, Load appends one item for each
 * elements/element node, and Save writes the items in collection order and then typ Price. The
 * inherited DefaultValue is copied, but it is neither saved nor loaded here.
 */
using FormMakerLogic;
using System.Collections.ObjectModel;
using System.Xml;

namespace OrderFormLogic.Model.Options
{
    public class SelectPriceOption : AOption
    {
        private bool _isradio;
        private ObservableCollection<SelectPriceItem> _items = new ObservableCollection<SelectPriceItem>();

        public bool IsRadio
        {
            get => _isradio;
            set => _isradio = value;
        }

        public ObservableCollection<SelectPriceItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        public override AOption CopyObject()
        {
            SelectPriceOption cop = new SelectPriceOption
            {
                DefaultValue = DefaultValue,
                NameLabel = NameLabel,
                IsRadio = IsRadio
            };

            // Each item is rebuilt, so editing the copy's items leaves the original collection and
            // its items unchanged.
            foreach (SelectPriceItem it in _items)
            {
                SelectPriceItem item = new SelectPriceItem
                {
                    Name = it.Name,
                    Price = it.Price
                };

                cop.Items.Add(item);
            }
            return cop;
        }

        public override void Load(XmlNode n)
        {
            _nameLabel = LoadSaveLogic.GetNode(n, "beschriftung", "");
            _isradio = bool.Parse(LoadSaveLogic.GetNode(n, "isradio", "false"));

            // Items are appended without clearing the collection, so loading twice into one object
            // doubles the entries. A node with no elements/element children adds nothing.
            foreach (XmlNode node in n.SelectNodes("elements/element"))
            {
                string s = LoadSaveLogic.GetNode(node, "name", "");
                // The price stays as text and goes to the SelectPriceItem constructor, with "0" as
                // the default argument.
                string p = LoadSaveLogic.GetNode(node, "preis", "0");
                SelectPriceItem item = new SelectPriceItem(s, p);
                _items.Add(item);
            }
        }

        public override void Save(XmlDocument doc, XmlElement n)
        {
            LoadSaveLogic.AddElement(doc, n, "beschriftung", _nameLabel);
            LoadSaveLogic.AddElement(doc, n, "isradio", _isradio);
            XmlElement ele = doc.CreateElement("elements");
            n.AppendChild(ele);
            foreach (SelectPriceItem item in _items)
            {
                XmlElement ele1 = doc.CreateElement("element");
                ele.AppendChild(ele1);
                LoadSaveLogic.AddElement(doc, ele1, "name", item.Name);
                // Prices are written through NumberFormatter.ConvertPriceToString, and Load passes
                // that text back to the SelectPriceItem constructor.
                LoadSaveLogic.AddElement(doc, ele1, "preis", NumberFormatter.ConvertPriceToString(item.Price));
            }
            LoadSaveLogic.AddElement(doc, n, "typ", "Price");
        }
    }
}
