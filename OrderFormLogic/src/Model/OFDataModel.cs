/*
 * The order form's project model: the form maker's DataModel plus the labels, currency and tax
 * settings, texts of the order mail, payment settings and the article list of the order form.
 * A new object carries the defaults of a new project.
 */
using FormMakerLogic.Model;
using OrderFormLogic.Model.Payment;
using System.Collections.ObjectModel;

namespace OrderFormLogic.Model
{
    public class OFDataModel : DataModel
    {
        /// <summary>
        /// Values of ComboFormType (int, so they compare with it directly).
        /// </summary>
        public static class ComboOfFormType
        {
            public const int STANDARD = OfConsts.STANDARD_FORM;
            public const int BOOTSTRAP = OfConsts.BOOTSTRAP_FORM;
            public const int W3CSS = OfConsts.W3CSS_FORM;
        }

        public string EdtAnzahl { get; set; } = "Anzahl";
        public string EdtBeschreibung { get; set; } = "Beschreibung";
        public string EdtEinzelpreis { get; set; } = "Einzelpreis";
        public string EdtGesamtpreis { get; set; } = "Gesamtpreis";
        public string EdtWaehrung { get; set; } = "€";
        public string EdtMwstLabel { get; set; } = "enthaltene MwSt.";
        public string EdtGesamtLabel { get; set; } = "Gesamtsumme";
        public string EdtTabKopfColor { get; set; } = "DDDDDD";
        public string EdtAddLabel { get; set; } = OFRes.AddLabelDefault;

        /// <summary>
        /// 0 = brutto (prices include VAT), 1 = netto.
        /// </summary>
        public int Tax { get; set; }
        public int DecimalPlace { get; set; } = 2;
        public string EdtGesamtSumme { get; set; } = OFRes.EdtGesamtSumme;
        public string MiddleText { get; set; } = "";

        /// <summary>
        /// 0 = currency right of the amount, 1 = left.
        /// </summary>
        public int CurrencyPosition { get; set; }
        public string CurrencySpacer { get; set; } = "&nbsp;";
        public bool CheckZeroAmount { get; set; }
        public string CheckZeroErrorMessage { get; set; } = OFRes.CheckZeroErrorMessage;
        public bool W3CompactOptions { get; set; }
        public string CustomDecimalSeperator { get; set; } = OFRes.CustomDecimalSeperator;

        public string Text_article { get; set; } = OFRes.Text_article;
        public string Text_artno { get; set; } = OFRes.Text_artno;
        public string Text_amount { get; set; } = OFRes.Text_amount;
        public string Text_vat { get; set; } = OFRes.Text_vat;
        public string Text_options { get; set; } = OFRes.Text_options;
        public string Text_single_price { get; set; } = OFRes.Text_single_price;
        public string Text_price { get; set; } = OFRes.Text_price;
        public string Text_total_price { get; set; } = OFRes.Text_total_price;
        public string Text_date { get; set; } = OFRes.Text_date;
        public string Text_time { get; set; } = OFRes.Text_time;
        public string Text_orderdata { get; set; } = OFRes.Text_orderdata;
        public string Text_custdata { get; set; } = OFRes.Text_custdata;
        public string Text_order { get; set; } = OFRes.Text_order;
        public string Text_ip_info { get; set; } = OFRes.Text_ip_info;
        public string Text_ip_adresse { get; set; } = OFRes.Text_ip_adresse;
        public string Text_ip_agent { get; set; } = OFRes.Text_ip_agent;

        public bool ForceVat { get; set; }
        public bool GenerateId { get; set; }

        /// <summary>
        /// Its Init() needs OfProjectLogic.Instance (the setters mark the project dirty).
        /// </summary>
        public PaymentData PaymentData { get; set; } = new PaymentData();

        public ObservableCollection<AItemField> ItemFields { get; set; } = new ObservableCollection<AItemField>();
    }
}
