/*
 * Groups the project's payment settings: an overall Active flag, two bank transfer options, SEPA
 * debit, PayPal and a set of payment label texts. Init resets every part. SaveToXml writes each
 * part into its own child element. LoadFromXml resets first and then reads whichever child
 * elements exist, so any part missing from the file keeps its reset values.
 */
using DALogic.Mvvm;
using FormMakerLogic;
using System.Xml;
using System.Xml.Serialization;

namespace OrderFormLogic.Model.Payment
{
    public class PaymentData : ObservableObject
    {
        [XmlIgnore]
        private bool _active;

        [XmlIgnore]
        public bool Active
        {
            get => _active;
            // Unlike the payment option setters, this one does not set the Dirty flag.
            set => Set(() => Active, ref _active, value);
        }

        [XmlIgnore]
        private BankTransferData _bankTransferData = new BankTransferData();

        [XmlIgnore]
        public BankTransferData BankTransferData
        {
            get { return _bankTransferData; }
            set { _bankTransferData = value; }
        }

        [XmlIgnore]
        private BankTransferData _bankTransferData2 = new BankTransferData();

        [XmlIgnore]
        public BankTransferData BankTransferData2
        {
            get { return _bankTransferData2; }
            set { _bankTransferData2 = value; }
        }

        [XmlIgnore]
        private SepaDebitData _sepaDebitData = new SepaDebitData();

        [XmlIgnore]
        public SepaDebitData SepaDebitData
        {
            get => _sepaDebitData;
            set => _sepaDebitData = value;
        }

        [XmlIgnore]
        private PaypalPaymentData _paypalPaymentData = new PaypalPaymentData();

        [XmlIgnore]
        public PaypalPaymentData PaypalPaymentData
        {
            get => _paypalPaymentData;
            set => _paypalPaymentData = value;
        }

        [XmlIgnore]
        private PaymentLabelData _paymentLabelData = new PaymentLabelData();

        [XmlIgnore]
        public PaymentLabelData PaymentLabelData
        {
            get => _paymentLabelData;
            set => _paymentLabelData = value;
        }

        public void Init()
        {
            Active = false;
            BankTransferData.Init();
            // BankTransferData.Init sets Default to true on both bank transfers, so the line that
            // clears it on the second one must stay after this call.
            BankTransferData2.Init();
            // only the first bank transfer is the default payment
            BankTransferData2.Default = false;
            SepaDebitData.Init();
            PaypalPaymentData.Init();
            PaymentLabelData.Init();
        }

        /// <summary>
        /// Each child element is filled before it is appended. The order under n is Active,
        /// bankTransferData, bankTransferData2, paypalPaymentData, sepaDebitData, paymentLabel,
        /// whatever order the parts are saved in.
        /// </summary>
        public void SaveToXml(XmlDocument doc, XmlElement n)
        {
            LoadSaveLogic.AddElement(doc, n, "Active", Active);

            var elementB = doc.CreateElement("bankTransferData");
            var elementC = doc.CreateElement("bankTransferData2");
            var elementP = doc.CreateElement("paypalPaymentData");
            var elementS = doc.CreateElement("sepaDebitData");
            var elementL = doc.CreateElement("paymentLabel");

            _bankTransferData.SaveToXml(doc, elementB);
            _bankTransferData2.SaveToXml(doc, elementC);
            _sepaDebitData.SaveToXml(doc, elementS);
            _paypalPaymentData.SaveToXml(doc, elementP);
            _paymentLabelData.SaveToXml(doc, elementL);

            n.AppendChild(elementB);
            n.AppendChild(elementC);
            n.AppendChild(elementP);
            n.AppendChild(elementS);
            n.AppendChild(elementL);
        }

        public void LoadFromXml(XmlNode n)
        {
            // Resetting first supplies values for anything missing. For example, with no
            // bankTransferData2 element, BankTransferData2 ends up inactive, not default and with
            // an empty email text.
            Init();

            Active = LoadSaveLogic.GetNode(n, "Active", false);

            // SelectSingleNode with a bare name matches only a direct child of n. It returns null
            // when there is none, and the checks below skip those parts.
            var nodeB = n.SelectSingleNode("bankTransferData");
            var nodeC = n.SelectSingleNode("bankTransferData2");
            var nodeP = n.SelectSingleNode("paypalPaymentData");
            var nodeS = n.SelectSingleNode("sepaDebitData");
            var nodeL = n.SelectSingleNode("paymentLabel");

            if (nodeB != null) BankTransferData.LoadFromXml(nodeB);
            if (nodeC != null) BankTransferData2.LoadFromXml(nodeC);
            if (nodeP != null) PaypalPaymentData.LoadFromXml(nodeP);
            if (nodeS != null) SepaDebitData.LoadFromXml(nodeS);
            if (nodeL != null) PaymentLabelData.LoadFromXml(nodeL);
        }
    }
}
