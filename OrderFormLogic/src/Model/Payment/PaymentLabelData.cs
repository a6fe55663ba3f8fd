/*
 * Holds thirteen editable payment label strings, ten of which Init seeds from the project's
 * resource strings. Each setter goes through Set and then marks OfProjectLogic.Instance dirty.
 * SaveToXml writes each string as a child element named after its property. LoadFromXml reads them
 * back, passing resource text as the default argument. Init does not set the three properties
 * ending in 2; when loading, they reuse the resource of the property without the suffix.
 */
using DALogic.Mvvm;
using FormMakerLogic;
using OrderFormLogic.Properties;
using System.Xml;
using System.Xml.Serialization;

namespace OrderFormLogic.Model.Payment
{
    public class PaymentLabelData : ObservableObject
    {

        /// <summary>
        /// XmlIgnore is set here, but persistence goes through SaveToXml and LoadFromXml instead.
        /// </summary>
        [XmlIgnore]
        private string _edtPayment = "";

        /// <summary>
        /// Dirty is set on every assignment, whether or not Set treats the value as changed; every
        /// property in this class works the same way.
        /// </summary>
        public string EdtPayment
        {
            get => _edtPayment;
            set
            {
                Set(() => EdtPayment, ref _edtPayment, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtPrepayment = "";

        public string EdtPrepayment
        {
            get => _edtPrepayment;
            set
            {
                Set(() => EdtPrepayment, ref _edtPrepayment, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtPrepaymentLabel = "";

        public string EdtPrepaymentLabel
        {
            get => _edtPrepaymentLabel;
            set
            {
                Set(() => EdtPrepaymentLabel, ref _edtPrepaymentLabel, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtPayment2 = "";

        /// <summary>
        /// Init does not set this, so a new object keeps "" here until LoadFromXml or a caller
        /// assigns it.
        /// </summary>
        public string EdtPayment2
        {
            get => _edtPayment2;
            set
            {
                Set(() => EdtPayment2, ref _edtPayment2, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtPrepayment2 = "";

        /// <summary>
        /// As with EdtPayment2, Init leaves this alone, and LoadFromXml uses the edtPrepayment
        /// resource as its default.
        /// </summary>
        public string EdtPrepayment2
        {
            get => _edtPrepayment2;
            set
            {
                Set(() => EdtPrepayment2, ref _edtPrepayment2, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtPrepaymentLabel2 = "";

        /// <summary>
        /// LoadFromXml uses the same resource default as EdtPrepaymentLabel.
        /// </summary>
        public string EdtPrepaymentLabel2
        {
            get => _edtPrepaymentLabel2;
            set
            {
                Set(() => EdtPrepaymentLabel2, ref _edtPrepaymentLabel2, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtDebit = "";

        public string EdtDebit
        {
            get => _edtDebit;
            set
            {
                Set(() => EdtDebit, ref _edtDebit, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtDebitLabel = "";

        public string EdtDebitLabel
        {
            get => _edtDebitLabel;
            set
            {
                Set(() => EdtDebitLabel, ref _edtDebitLabel, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtAccountHolder = "";

        public string EdtAccountHolder
        {
            get => _edtAccountHolder;
            set
            {
                Set(() => EdtAccountHolder, ref _edtAccountHolder, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtIban = "";

        public string EdtIban
        {
            get => _edtIban;
            set
            {
                Set(() => EdtIban, ref _edtIban, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtBic = "";

        public string EdtBic
        {
            get => _edtBic;
            set
            {
                Set(() => EdtBic, ref _edtBic, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtPaypal = "";

        public string EdtPaypal
        {
            get => _edtPaypal;
            set
            {
                Set(() => EdtPaypal, ref _edtPaypal, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        private string _edtPaypalLabel = "";

        public string EdtPaypalLabel
        {
            get => _edtPaypalLabel;
            set
            {
                Set(() => EdtPaypalLabel, ref _edtPaypalLabel, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        /// <summary>
        /// Seeds ten strings from Resources. The three properties ending in 2 keep their current
        /// value, for example "" on a new object.
        /// </summary>
        public void Init()
        {
            // These assignments go through the setters, so calling Init alone marks the project
            // dirty.
            EdtPayment = Resources.edtPayment;
            EdtPrepayment = Resources.edtPrepayment;
            EdtPrepaymentLabel = Resources.edtPrepaymentLabel;
            EdtDebit = Resources.edtDebit;
            EdtDebitLabel = Resources.edtDebitLabel;
            EdtAccountHolder = Resources.edtAccountHolder;
            EdtIban = Resources.edtIban;
            EdtBic = Resources.edtBic;
            EdtPaypal = Resources.edtPaypal;
            EdtPaypalLabel = Resources.edtPaypalLabel;
        }

        /// <summary>
        /// Writes all thirteen strings in declaration order, one child element per property, each
        /// named exactly like its property.
        /// </summary>
        public void SaveToXml(XmlDocument doc, XmlElement n)
        {
            LoadSaveLogic.AddElement(doc, n, "EdtPayment", EdtPayment);
            LoadSaveLogic.AddElement(doc, n, "EdtPrepayment", EdtPrepayment);
            LoadSaveLogic.AddElement(doc, n, "EdtPrepaymentLabel", EdtPrepaymentLabel);
            LoadSaveLogic.AddElement(doc, n, "EdtPayment2", EdtPayment2);
            LoadSaveLogic.AddElement(doc, n, "EdtPrepayment2", EdtPrepayment2);
            LoadSaveLogic.AddElement(doc, n, "EdtPrepaymentLabel2", EdtPrepaymentLabel2);
            LoadSaveLogic.AddElement(doc, n, "EdtDebit", EdtDebit);
            LoadSaveLogic.AddElement(doc, n, "EdtDebitLabel", EdtDebitLabel);
            LoadSaveLogic.AddElement(doc, n, "EdtAccountHolder", EdtAccountHolder);
            LoadSaveLogic.AddElement(doc, n, "EdtIban", EdtIban);
            LoadSaveLogic.AddElement(doc, n, "EdtBic", EdtBic);
            LoadSaveLogic.AddElement(doc, n, "EdtPaypal", EdtPaypal);
            LoadSaveLogic.AddElement(doc, n, "EdtPaypalLabel", EdtPaypalLabel);
        }

        /// <summary>
        /// Each line below replaces what Init set, using the stored text or the resource passed as
        /// the default argument. For a node holding only EdtIban, the other twelve calls get
        /// resource text as their default.
        /// </summary>
        public void LoadFromXml(XmlNode n)
        {
            Init();

            EdtPayment = LoadSaveLogic.GetNode(n, "EdtPayment", Resources.edtPayment);
            EdtPrepayment = LoadSaveLogic.GetNode(n, "EdtPrepayment", Resources.edtPrepayment);
            EdtPrepaymentLabel = LoadSaveLogic.GetNode(n, "EdtPrepaymentLabel", Resources.edtPrepaymentLabel);
            // The properties ending in 2 share their defaults with the properties without the
            // suffix, so EdtPayment2 is given the edtPayment resource as its default.
            EdtPayment2 = LoadSaveLogic.GetNode(n, "EdtPayment2", Resources.edtPayment);
            EdtPrepayment2 = LoadSaveLogic.GetNode(n, "EdtPrepayment2", Resources.edtPrepayment);
            EdtPrepaymentLabel2 = LoadSaveLogic.GetNode(n, "EdtPrepaymentLabel2", Resources.edtPrepaymentLabel);
            EdtDebit = LoadSaveLogic.GetNode(n, "EdtDebit", Resources.edtDebit);
            EdtDebitLabel = LoadSaveLogic.GetNode(n, "EdtDebitLabel", Resources.edtDebitLabel);
            EdtAccountHolder = LoadSaveLogic.GetNode(n, "EdtAccountHolder", Resources.edtAccountHolder);
            EdtIban = LoadSaveLogic.GetNode(n, "EdtIban", Resources.edtIban);
            EdtBic = LoadSaveLogic.GetNode(n, "EdtBic", Resources.edtBic);
            EdtPaypal = LoadSaveLogic.GetNode(n, "EdtPaypal", Resources.edtPaypal);
            EdtPaypalLabel = LoadSaveLogic.GetNode(n, "EdtPaypalLabel", Resources.edtPaypalLabel);
        }
    }
}
