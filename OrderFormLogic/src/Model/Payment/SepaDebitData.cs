/*
 * SEPA direct debit payment option that adds six text fields: creditor information, account
 * holder, IBAN, BIC, creditor identifier and mandate reference. As in the other options, each
 * setter goes through Set and then marks OfProjectLogic.Instance dirty. Init, LoadFromXml and
 * SaveToXml each call the base version first and then handle the six fields in the same order.
 */
using DALogic.Mvvm;
using FormMakerLogic;
using System.Xml;
using System.Xml.Serialization;

namespace OrderFormLogic.Model.Payment
{
    public class SepaDebitData : APaymentOption
    {
        [XmlIgnore]
        private string _creditorInformation = "";

        /// <summary>
        /// All six properties share this setter pattern: Set, then Dirty on every assignment.
        /// </summary>
        public string CreditorInformation
        {
            get => _creditorInformation;
            set
            {
                Set(() => CreditorInformation, ref _creditorInformation, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _accountHolder = "";

        public string AccountHolder
        {
            get => _accountHolder;
            set
            {
                Set(() => AccountHolder, ref _accountHolder, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _iban = "";

        public string Iban
        {
            get => _iban;
            set
            {
                Set(() => Iban, ref _iban, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _bic = "";

        public string Bic
        {
            get => _bic;
            set
            {
                Set(() => Bic, ref _bic, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _creditorIdentifier = "";

        public string CreditorIdentifier
        {
            get => _creditorIdentifier;
            set
            {
                Set(() => CreditorIdentifier, ref _creditorIdentifier, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _mandateReference = "";

        public string MandateReference
        {
            get => _mandateReference;
            set
            {
                Set(() => MandateReference, ref _mandateReference, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        /// <summary>
        /// Runs the base reset first, then sets all six fields back to "", each through its setter.
        /// </summary>
        public override void Init()
        {
            base.Init();
            CreditorInformation = "";
            AccountHolder = "";
            Iban = "";
            Bic = "";
            CreditorIdentifier = "";
            MandateReference = "";
        }

        /// <summary>
        /// Each read has "" as its default argument, not the current value as in PaypalPaymentData.
        /// So where the default is used, for example for a missing MandateReference, the field
        /// becomes "" instead of keeping an earlier value.
        /// </summary>
        public override void LoadFromXml(XmlNode n)
        {
            base.LoadFromXml(n);
            CreditorInformation = LoadSaveLogic.GetNode(n, "CreditorInformation", "");
            AccountHolder = LoadSaveLogic.GetNode(n, "AccountHolder", "");
            Iban = LoadSaveLogic.GetNode(n, "Iban", "");
            Bic = LoadSaveLogic.GetNode(n, "Bic", "");
            CreditorIdentifier = LoadSaveLogic.GetNode(n, "CreditorIdentifier", "");
            MandateReference = LoadSaveLogic.GetNode(n, "MandateReference", "");
        }

        /// <summary>
        /// These elements follow the base's Active, Default and EmailText and are written from the
        /// backing fields directly, under the names LoadFromXml reads.
        /// </summary>
        public override void SaveToXml(XmlDocument doc, XmlElement n)
        {
            base.SaveToXml(doc, n);
            LoadSaveLogic.AddElement(doc, n, "CreditorInformation", _creditorInformation);
            LoadSaveLogic.AddElement(doc, n, "AccountHolder", _accountHolder);
            LoadSaveLogic.AddElement(doc, n, "Iban", _iban);
            LoadSaveLogic.AddElement(doc, n, "Bic", _bic);
            LoadSaveLogic.AddElement(doc, n, "CreditorIdentifier", _creditorIdentifier);
            LoadSaveLogic.AddElement(doc, n, "MandateReference", _mandateReference);
        }
    }
}
