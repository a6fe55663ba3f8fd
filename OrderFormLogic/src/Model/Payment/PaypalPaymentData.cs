/*
 * PayPal payment option that adds an address, a sandbox flag and a currency code. The currency
 * starts as EUR from both the field initializer and Init. Saving and loading add Address, Sandbox
 * and Currency after the base elements.
 */
using DALogic.Mvvm;
using FormMakerLogic;
using System.Xml;
using System.Xml.Serialization;

namespace OrderFormLogic.Model.Payment
{
    public class PaypalPaymentData : APaymentOption
    {
        [XmlIgnore]
        private string _address = "";

        [XmlIgnore]
        private bool _sandbox;

        [XmlIgnore]
        private string _currency = "EUR";

        public string Address
        {
            get { return _address; }
            set
            {
                Set(() => Address, ref _address, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        public bool Sandbox
        {
            get => _sandbox;
            set
            {
                Set(() => Sandbox, ref _sandbox, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        public string Currency
        {
            get => _currency;
            set
            {
                Set(() => Currency, ref _currency, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        /// <summary>
        /// Runs the base reset first, then sets the PayPal fields to empty, false and EUR.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Address = "";
            Sandbox = false;
            Currency = "EUR";
        }

        /// <summary>
        /// Each read passes the current field value as its default argument instead of a constant.
        /// After PaymentData.LoadFromXml has called Init, that default for Currency is EUR, so a
        /// file without Currency can leave it at EUR.
        /// </summary>
        public override void LoadFromXml(XmlNode n)
        {
            base.LoadFromXml(n);
            Address = LoadSaveLogic.GetNode(n, "Address", _address);
            Sandbox = LoadSaveLogic.GetNode(n, "Sandbox", _sandbox);
            Currency = LoadSaveLogic.GetNode(n, "Currency", _currency);
        }

        public override void SaveToXml(XmlDocument doc, XmlElement n)
        {
            base.SaveToXml(doc, n);
            LoadSaveLogic.AddElement(doc, n, "Address", _address);
            LoadSaveLogic.AddElement(doc, n, "Sandbox", _sandbox);
            LoadSaveLogic.AddElement(doc, n, "Currency", _currency);
        }
    }
}
