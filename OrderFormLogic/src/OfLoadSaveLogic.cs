/*
 * Reads and writes order form projects as XML, extending the shared LoadSaveLogic with order form
 * settings, display texts, payment data and the article list. Load lets the base class fill the
 * common part, then parses the same file again, reads the order form values from under
 * /xml/FileContent, rebuilds ItemFields and replaces two outdated Bootstrap links. Save builds a
 * new document with a FileInfo header and lets SaveStandardToXml and SaveOrderFormToXml fill the
 * content. LoadItemField and SaveItemNode map element names to ItemField or TextField in both
 * directions, and ItemTemplateLogic reuses them for its template file.
 */
using FormMakerLogic;
using FormMakerLogic.Model;
using System.Xml;
using OrderFormLogic.Model;

namespace OrderFormLogic
{
    public class OfLoadSaveLogic : LoadSaveLogic
    {
        /// <summary>
        /// Format version written to FileInfo/Version; this is separate from OfConsts.VERSION, the
        /// software version written beside it.
        /// </summary>
        private const string VERSION = "2";

        public override void Load(string fileName, DataModel model)
        {
            // The base class reads the common settings first, and the file is then parsed a second
            // time here. The model must be an OFDataModel, or the cast below throws
            // InvalidCastException.
            base.Load(fileName, model);
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            OFDataModel m = (OFDataModel)model;

            // --------------------------------------------------
            // Load the fields
            // --------------------------------------------------

            m.EdtAnzahl = GetNode(doc, "/xml/FileContent/edtAnzahl", "");
            // Each value is read by XPath. The third argument is the fallback, and its type
            // (string, int or bool) decides which GetNode overload runs; for example, DecimalPlace
            // passes the int 2.
            m.EdtBeschreibung = GetNode(doc, "/xml/FileContent/edtBeschreibung", "");
            m.EdtEinzelpreis = GetNode(doc, "/xml/FileContent/edtEinzelpreis", "");
            m.EdtWaehrung = GetNode(doc, "/xml/FileContent/edtWaehrung", "");
            m.EdtGesamtpreis = GetNode(doc, "/xml/FileContent/edtGesamtpreis", "");
            m.EdtMwstLabel = GetNode(doc, "/xml/FileContent/edtMwstLabel", "");
            m.EdtGesamtLabel = GetNode(doc, "/xml/FileContent/edtGesamtLabel", "");
            m.EdtTabKopfColor = GetNode(doc, "/xml/FileContent/edtTabKopfColor", "");
            m.EdtAddLabel = GetNode(doc, "/xml/FileContent/EdtAddLabel", OFRes.AddLabelDefault);
            m.Tax = GetNode(doc, "/xml/FileContent/tax", 0);
            m.DecimalPlace = GetNode(doc, "/xml/FileContent/DecimalPlace", 2);
            m.EdtGesamtSumme = GetNode(doc, "/xml/FileContent/EdtGesamtSumme", OFRes.EdtGesamtSumme);
            m.MiddleText = GetNode(doc, "/xml/FileContent/MiddleText", "");
            // NumberFormatter puts the currency before the amount for 1 and after it for 0; any
            // other value prints no currency at all.
            m.CurrencyPosition = GetNode(doc, "/xml/FileContent/CurrencyPosition", 0);
            // The fallback is an HTML entity; NumberFormatter uses a plain space instead when it
            // is called with htmlSpace false.
            m.CurrencySpacer = GetNode(doc, "/xml/FileContent/CurrencySpacer", "&nbsp;");
            m.CheckZeroAmount = GetNode(doc, "/xml/FileContent/CheckZeroAmount", false);
            m.CheckZeroErrorMessage = GetNode(doc, "/xml/FileContent/CheckZeroErrorMessage", OFRes.CheckZeroErrorMessage);
            m.W3CompactOptions = GetNode(doc, "/xml/FileContent/W3CompactOptions", false);
            // When this value is not blank, NumberFormatter.ApplyCustomSeperator swaps the
            // culture's decimal separator for it. For example, 12.50 formatted under a culture
            // that uses '.' becomes 12,50 when this value is ','.
            m.CustomDecimalSeperator = GetNode(doc, "/xml/FileContent/CustomDecimalSeperator", OFRes.CustomDecimalSeperator);



            m.Text_article = GetNode(doc, "/xml/FileContent/Text_article", OFRes.Text_article);
            m.Text_artno = GetNode(doc, "/xml/FileContent/Text_artno", OFRes.Text_artno);
            m.Text_amount = GetNode(doc, "/xml/FileContent/Text_amount", OFRes.Text_amount);
            m.Text_vat = GetNode(doc, "/xml/FileContent/Text_vat", OFRes.Text_vat);
            m.Text_options = GetNode(doc, "/xml/FileContent/Text_options", OFRes.Text_options);
            m.Text_single_price = GetNode(doc, "/xml/FileContent/Text_single_price", OFRes.Text_single_price);
            m.Text_price = GetNode(doc, "/xml/FileContent/Text_price", OFRes.Text_price);
            m.Text_total_price = GetNode(doc, "/xml/FileContent/Text_total_price", OFRes.Text_total_price);
            m.Text_date = GetNode(doc, "/xml/FileContent/Text_date", OFRes.Text_date);
            m.Text_time = GetNode(doc, "/xml/FileContent/Text_time", OFRes.Text_time);
            m.Text_orderdata = GetNode(doc, "/xml/FileContent/Text_orderdata", OFRes.Text_orderdata);
            m.Text_custdata = GetNode(doc, "/xml/FileContent/Text_custdata", OFRes.Text_custdata);
            m.Text_order = GetNode(doc, "/xml/FileContent/Text_order", OFRes.Text_order);
            m.Text_ip_info = GetNode(doc, "/xml/FileContent/Text_ip_info", OFRes.Text_ip_info);
            m.Text_ip_adresse = GetNode(doc, "/xml/FileContent/Text_ip_adresse", OFRes.Text_ip_adresse);
            m.Text_ip_agent = GetNode(doc, "/xml/FileContent/Text_ip_agent", OFRes.Text_ip_agent);

            // These four links belong to the base DataModel but are read here, with fallbacks
            // taken from OfAppSettings.
            model.LinkW3CSS = GetNode(doc, "/xml/FileContent/LinkW3CSS", OfAppSettings.LinkW3CSS);
            model.LinkJQuery = GetNode(doc, "/xml/FileContent/LinkJQuery", OfAppSettings.LinkJQuery);
            model.LinkJQueryUI = GetNode(doc, "/xml/FileContent/LinkJQueryUI", OfAppSettings.LinkJQueryUI);
            model.LinkBootstrap = GetNode(doc, "/xml/FileContent/LinkBootstrap", OfAppSettings.LinkBootstrap);

            m.ForceVat = GetNode(doc, "/xml/FileContent/ForceVat", false);
            m.GenerateId = GetNode(doc, "/xml/FileContent/GenerateId", false);

            // An absent payment element leaves PaymentData as it already is.
            var node = doc.SelectSingleNode("/xml/FileContent/payment");
            if (node != null)
            {
                m.PaymentData.LoadFromXml(node);
            }

            var nl = doc.SelectSingleNode("/xml/FileContent/ArticleList").ChildNodes;
                        
            // Clearing first makes a reload replace the items of the previous project instead of
            // adding to them.
            m.ItemFields.Clear();
            foreach (XmlNode n in nl)
            {
                AItemField a = null;
                a = LoadItemField(n);
                // Nodes that are neither article nor textarticle elements, comment nodes included,
                // come back as null and are dropped.
                if (a != null)
                {
                    m.ItemFields.Add(a);
                }
            }

            //check for old config - maxcdn must exchanged
            if (m.LinkBootstrap == "https://maxcdn.bootstrapcdn.com/bootstrap/3.3.7/")
            {
                // Only exact string matches are replaced; a link with any other value, even one
                // differing by a trailing slash, is kept.
                m.LinkBootstrap = "https://stackpath.bootstrapcdn.com/bootstrap/4.3.1/";
            }
            
            //check for old config - self-hosted bootstrap 3 will be exchanged with version 4
            if (m.LinkBootstrap == "https://assets.vendor-host.example/form/bootstrap3.3.7/")
            {
                m.LinkBootstrap = "https://assets.vendor-host.example/form/bootstrap-4.3.1/";
            }

        }

        public AItemField LoadItemField(XmlNode n)
        {
            AItemField a = null;
            // Dispatches on the element name alone; any other name returns null.
            if (n.Name == OfConsts.XML_ARTICLE)
            {
                a = LoadStandardItemField(n);
            }
            if (n.Name == OfConsts.XML_TEXT_ARTICLE)
            {
                a = LoadTextField(n);
            }
            return a;
        }

        public override void Save(string fileName, DataModel model)
        {
            // A fresh document is built, so parts of the old file that are not written again here
            // or by SaveStandardToXml do not carry over.
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("xml");

            // --------------------------------------------------
            //File-Info
            // --------------------------------------------------

            XmlElement fileInfo = doc.CreateElement("FileInfo");
            root.AppendChild(fileInfo);
            AddElement(doc, fileInfo, "Prog", OfConsts.APPNAME);
            AddElement(doc, fileInfo, "SoftwareVersion", OfConsts.VERSION);
            AddElement(doc, fileInfo, "Version", VERSION);

            doc.AppendChild(root);

            // --------------------------------------------------
            // File Content
            // --------------------------------------------------

            XmlElement fileContent = doc.CreateElement("FileContent");

            // fileContent is never appended to root in this class; SaveStandardToXml receives
            // both, and it is the only step here that could attach it. The cast requires an
            // OFDataModel.
            SaveStandardToXml(model, fileContent, doc, root);
            OFDataModel m = (OFDataModel)model;
            SaveOrderFormToXml(m, fileContent, doc, root);

            doc.Save(fileName);
        }

        private void SaveOrderFormToXml(OFDataModel model, XmlElement fileContent, XmlDocument doc, XmlElement root)
        {
            AddElement(doc, fileContent, "edtFormTitel", model.EdtFormTitel);
            AddElement(doc, fileContent, "edtAnzahl", model.EdtAnzahl);
            AddElement(doc, fileContent, "edtBeschreibung", model.EdtBeschreibung);
            AddElement(doc, fileContent, "edtEinzelpreis", model.EdtEinzelpreis);
            AddElement(doc, fileContent, "edtWaehrung", model.EdtWaehrung);
            AddElement(doc, fileContent, "edtGesamtpreis", model.EdtGesamtpreis);
            AddElement(doc, fileContent, "edtMwstLabel", model.EdtMwstLabel);
            AddElement(doc, fileContent, "edtGesamtLabel", model.EdtGesamtLabel);
            AddElement(doc, fileContent, "edtTabKopfColor", model.EdtTabKopfColor);
            AddElement(doc, fileContent, "EdtAddLabel", model.EdtAddLabel);
            // Numbers and bool flags are passed to AddElement unconverted, while GenerateId is
            // written as its ToString text.
            AddElement(doc, fileContent, "tax", model.Tax);
            AddElement(doc, fileContent, "DecimalPlace", model.DecimalPlace);
            AddElement(doc, fileContent, "MiddleText", model.MiddleText);
            AddElement(doc, fileContent, "CurrencyPosition", model.CurrencyPosition);
            AddElement(doc, fileContent, "CurrencySpacer", model.CurrencySpacer);
            AddElement(doc, fileContent, "CheckZeroAmount", model.CheckZeroAmount);
            AddElement(doc, fileContent, "CheckZeroErrorMessage", model.CheckZeroErrorMessage);
            AddElement(doc, fileContent, "W3CompactOptions", model.W3CompactOptions);
            AddElement(doc, fileContent, "EdtGesamtSumme", model.EdtGesamtSumme);
            // Element order here need not match Load, because Load looks each value up by its
            // path.
            AddElement(doc, fileContent, "CustomDecimalSeperator", model.CustomDecimalSeperator);

            

            AddElement(doc, fileContent, "Text_article", model.Text_article);
            AddElement(doc, fileContent, "Text_artno", model.Text_artno);
            AddElement(doc, fileContent, "Text_amount", model.Text_amount);
            AddElement(doc, fileContent, "Text_vat", model.Text_vat);
            AddElement(doc, fileContent, "Text_options", model.Text_options);
            AddElement(doc, fileContent, "Text_single_price", model.Text_single_price);
            AddElement(doc, fileContent, "Text_price", model.Text_price);
            AddElement(doc, fileContent, "Text_total_price", model.Text_total_price);
            AddElement(doc, fileContent, "Text_date", model.Text_date);
            AddElement(doc, fileContent, "Text_time", model.Text_time);
            AddElement(doc, fileContent, "Text_orderdata", model.Text_orderdata);
            AddElement(doc, fileContent, "Text_custdata", model.Text_custdata);
            AddElement(doc, fileContent, "Text_order", model.Text_order);
            AddElement(doc, fileContent, "Text_ip_info", model.Text_ip_info);
            AddElement(doc, fileContent, "Text_ip_adresse", model.Text_ip_adresse);
            AddElement(doc, fileContent, "Text_ip_agent", model.Text_ip_agent);
            AddElement(doc, fileContent, "GenerateId", model.GenerateId.ToString());

            AddElement(doc, fileContent, "ForceVat", model.ForceVat);


            // The payment element is always written, so Load finds it and calls
            // PaymentData.LoadFromXml for any file saved here.
            var pa = doc.CreateElement("payment");
            fileContent.AppendChild(pa);

            model.PaymentData.SaveToXml(doc, pa);

            // Items are written in ItemFields order, and Load adds them back in that same order.
            XmlNode articleListNode = doc.CreateElement("ArticleList");
            foreach (AItemField f in model.ItemFields)
            {
                SaveItemNode(doc, articleListNode, f);
            }
            fileContent.AppendChild(articleListNode);
        }

        public void SaveItemNode(XmlDocument doc, XmlNode articleListNode, AItemField f)
        {
            string s = "";
            // The type tests run one after the other, so an object matching both would be written
            // as textarticle; any other AItemField subtype is skipped without error.
            if (f is ItemField)
                s = OfConsts.XML_ARTICLE;

            if (f is TextField)
                s = OfConsts.XML_TEXT_ARTICLE;

            if (s != "")
            {
                XmlElement n = doc.CreateElement(s);
                // The field writes its own children into the new element, which is then attached;
                // LoadStandardItemField or LoadTextField reads it back through the matching Load.
                f.Save(doc, n);
                articleListNode.AppendChild(n);
            }
        }

        public AItemField LoadStandardItemField(XmlNode n)
        {
            ItemField fi = new ItemField();
            fi.Load(n);
            return fi;
        }

        public AItemField LoadTextField(XmlNode n)
        {
            TextField fi = new TextField();
            fi.Load(n);
            return fi;
        }
    }
}
