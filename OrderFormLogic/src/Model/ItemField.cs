/*
 * An article of the order form: name, description, price, VAT rate, article number, its kind
 * (quantity, checkbox or fixed price), optional image, link, hint, maximum quantity and options.
 */
using FormMakerLogic;
using OrderFormLogic.Model.Options;
using System.Collections.ObjectModel;
using System.Xml;

namespace OrderFormLogic.Model
{
    public class ItemField : AItemField
    {
        /// <summary>
        /// STANDARD, COUNT and COMBOBOX are one kind (article with a quantity input), named
        /// differently by the exports.
        /// </summary>
        public enum ItemType
        {
            /// <summary>
            /// Three names share 0, so ArtikelTyp cannot tell them apart, and a loaded typ of 0
            /// compares equal to each of them.
            /// </summary>
            STANDARD = 0,
            COUNT = 0,
            COMBOBOX = 0,
            CHECKBOX = 1,
            FIXPRICE = 2
        }

        public ItemType ArtikelTyp { get; set; } = ItemType.STANDARD;

        public string Name { get; set; } = "";

        public string Beschreibung { get; set; } = "";

        public decimal Preis { get; set; }

        public decimal Mwst { get; set; }

        public string ArtikelNummer { get; set; } = "";

        public ObservableCollection<AOption> Optionen { get; set; } = new ObservableCollection<AOption>();

        public bool MaxAmountEnabled { get; set; }

        public int MaxAmount { get; set; }

        public ItemImage Image { get; set; } = new ItemImage();

        public string Link { get; set; } = "";

        public string Linklabel { get; set; } = "";

        public string AdditionalHint { get; set; } = "";

        public override void Load(XmlNode n)
        {
            Name = LoadSaveLogic.GetNode(n, "name", "");
            Beschreibung = LoadSaveLogic.GetNode(n, "beschreibung", "");
            // A missing preis or mwst element reads as 0. Present text is parsed with
            // GetStandardCulture, matching the text ConvertPriceToString writes in Save, and text
            // that is not a number makes decimal.Parse throw.
            Preis = decimal.Parse(LoadSaveLogic.GetNode(n, "preis", "0"), NumberFormatter.GetStandardCulture());
            Mwst = decimal.Parse(LoadSaveLogic.GetNode(n, "mwst", "0"), NumberFormatter.GetStandardCulture());
            ArtikelNummer = LoadSaveLogic.GetNode(n, "artikelnummer", "");
            // typ is stored as the enum's int. The cast accepts any int, so a stored 5 loads as an
            // ItemType value with no name, and a missing typ gives 0.
            ArtikelTyp = (ItemType)LoadSaveLogic.GetNode(n, "typ", 0);
            MaxAmountEnabled = LoadSaveLogic.GetNode(n, "maxAmountEnabled", false);
            MaxAmount = LoadSaveLogic.GetNode(n, "maxAmount", 0);
            // Missing image elements leave Base64 empty and the MIME type at image/png, the same
            // values a new ItemImage has.
            Image.Base64 = LoadSaveLogic.GetNode(n, "image", "");
            Image.MimeType = LoadSaveLogic.GetNode(n, "imageMimeType", "image/png");
            Link = LoadSaveLogic.GetNode(n, "link", "");
            Linklabel = LoadSaveLogic.GetNode(n, "linklabel", "");
            AdditionalHint = LoadSaveLogic.GetNode(n, "additionalHint", "");

            // Clearing first makes Load replace the option list instead of appending to options
            // from an earlier load.
            Optionen.Clear();
            // This path matches the XML_OPTIONS element with XML_OPTION children that Save writes.
            foreach (XmlNode node in n.SelectNodes(OfConsts.XML_OPTIONS + "/" + OfConsts.XML_OPTION))
            {
                AOption option = null;
                // The typ text selects the option class. An unknown or missing typ leaves option
                // null, and the node is skipped without error.
                switch (LoadSaveLogic.GetNode(node, "typ", ""))
                {
                    case OfConsts.XML_OPTION_INPUT:
                        option = new InputOption();
                        break;
                    case OfConsts.XML_OPTION_SELECT:
                        option = new SelectOption();
                        break;
                    case OfConsts.XML_OPTION_PRICE:
                        option = new SelectPriceOption();
                        break;
                }
                if (option != null)
                {
                    option.Load(node);
                    Optionen.Add(option);
                }
            }
        }

        public override void Save(XmlDocument doc, XmlElement n)
        {
            // Save writes the same element names Load reads, so each value round-trips.
            LoadSaveLogic.AddElement(doc, n, "name", Name);
            LoadSaveLogic.AddElement(doc, n, "beschreibung", Beschreibung);
            LoadSaveLogic.AddElement(doc, n, "preis", NumberFormatter.ConvertPriceToString(Preis));
            LoadSaveLogic.AddElement(doc, n, "mwst", NumberFormatter.ConvertPriceToString(Mwst));
            LoadSaveLogic.AddElement(doc, n, "artikelnummer", ArtikelNummer);
            LoadSaveLogic.AddElement(doc, n, "typ", (int)ArtikelTyp);
            LoadSaveLogic.AddElement(doc, n, "maxAmountEnabled", MaxAmountEnabled);
            LoadSaveLogic.AddElement(doc, n, "maxAmount", MaxAmount);
            LoadSaveLogic.AddElement(doc, n, "image", Image.Base64);
            LoadSaveLogic.AddElement(doc, n, "imageMimeType", Image.MimeType);
            LoadSaveLogic.AddElement(doc, n, "link", Link);
            LoadSaveLogic.AddElement(doc, n, "linklabel", Linklabel);
            LoadSaveLogic.AddElement(doc, n, "additionalHint", AdditionalHint);

            // The options element is written even when Optionen is empty; Load then finds no
            // option nodes and leaves the list empty.
            XmlElement options = doc.CreateElement(OfConsts.XML_OPTIONS);
            n.AppendChild(options);
            foreach (AOption option in Optionen)
            {
                // Each option fills a fresh XML_OPTION element and is appended in list order,
                // which Load keeps when it adds them back.
                XmlElement o = doc.CreateElement(OfConsts.XML_OPTION);
                option.Save(doc, o);
                options.AppendChild(o);
            }
        }
    }
}
