/*
 * Bank transfer payment with no fields of its own. Init marks it as the default payment after the
 * base reset, and all XML handling is left to the base.
 */
using FormMakerLogic;
using System.Xml;

namespace OrderFormLogic.Model.Payment
{
    public class BankTransferData : APaymentOption
    {
        public override void Init()
        {
            base.Init();
            Default = true;
        }

        public override void LoadFromXml(XmlNode n)
        {
            base.LoadFromXml(n);
        }

        public override void SaveToXml(XmlDocument doc, XmlElement n)
        {
            base.SaveToXml(doc, n);
        }
    }
}
