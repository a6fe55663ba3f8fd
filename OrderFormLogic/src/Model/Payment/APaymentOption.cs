/*
 * Observable base for a payment method, holding an active flag, a default flag and an email text.
 * Every setter goes through Set and then marks OfProjectLogic.Instance dirty. Because Init and
 * LoadFromXml assign through these properties, they set that flag too. Subclasses override the
 * three virtual methods and call the base version first, so these three elements come before their
 * own.
 */
using DALogic.Mvvm;
using FormMakerLogic;
using System.Xml;
using System.Xml.Serialization;

namespace OrderFormLogic.Model.Payment
{
    public abstract class APaymentOption : ObservableObject
    {
        [XmlIgnore]
        private bool _active;

        [XmlIgnore]
        private bool _defaultPayment;

        protected APaymentOption()
        {
        }

        [XmlIgnore]
        public bool Active
        {
            get => _active;
            set
            {
                Set(() => Active, ref _active, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        [XmlIgnore]
        public bool Default
        {
            get => _defaultPayment;
            set
            {
                Set(() => Default, ref _defaultPayment, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        private string _emailText = "";

        public string EmailText
        {
            get => _emailText;
            set
            {
                Set(() => EmailText, ref _emailText, value);
                OfProjectLogic.Instance.Dirty = true;
            }
        }

        public virtual void Init()
        {
            // Resets the method to inactive, not default, with an empty email text; the subclasses
            // extend this reset.
            Active = false;
            Default = false;
            EmailText = "";
        }

        public virtual void SaveToXml(XmlDocument doc, XmlElement n)
        {
            LoadSaveLogic.AddElement(doc, n, "Active", Active);
            LoadSaveLogic.AddElement(doc, n, "Default", Default);
            LoadSaveLogic.AddElement(doc, n, "EmailText", EmailText);
        }

        public virtual void LoadFromXml(XmlNode n)
        {
            // Each element is read with false, false and "" as the default arguments, under the
            // same names that SaveToXml writes.
            Active = LoadSaveLogic.GetNode(n, "Active", false);
            Default = LoadSaveLogic.GetNode(n, "Default", false);
            EmailText = LoadSaveLogic.GetNode(n, "EmailText", "");
        }
    }
}
