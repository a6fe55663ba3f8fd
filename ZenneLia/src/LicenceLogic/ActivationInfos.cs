/*
 * Turns a decrypted activation XML string into read-only fields and works out when the free-update
 * period ends. The constructor stores the XML and lets ReadXML fill each field from fixed XPath
 * locations. It then parses purchaseDate as yyyyMMdd and adds the supplied span to get
 * endOfFreeUpdate. ActivationData keeps the raw outer XML of the ActivationData element, so a
 * caller can hash exactly the text that Signature refers to.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;

namespace ZenneLia.LicenceLogic
{
    public class ActivationInfos
    {
        private DateTime endOfFreeUpdate;

        /// <summary>
        /// Setting XMLData only replaces the stored string; ReadXML is not run again, so the other
        /// fields keep the values parsed in the constructor.
        /// </summary>
        public string XMLData
        {
            get { return xmlData; }
            set { xmlData = value; }
        }
        public string ActivationData
        {
            get { return activationData; }
        }
        public string RegistrationName
        {
            get { return registrationName; }
        }
        public string ProductKey
        {
            get { return productKey; }
        }
        public string PurchaseDate
        {
            get { return purchaseDate; }
        }

        /// <summary>
        /// Parses purchaseDate the same way as the constructor: characters 0–3 are the year, 4–5
        /// the month and 6–7 the day, so a shorter string throws ArgumentOutOfRangeException.
        /// </summary>
        public DateTime PurchDateAsDate
        {
            get
            {
                var date = purchaseDate;
                var year = date.Substring(0, 4);
                var month = date.Substring(4, 2);
                var day = date.Substring(6, 2);

                return new DateTime(Convert.ToInt16(year), Convert.ToInt16(month), Convert.ToInt16(day));
            }
        }
        public string Version
        {
            get { return version; }
        }
        public string Build
        {
            get { return build; }
        }
        public string SerialMotherboard
        {
            get { return serialMotherboard; }
        }
        public string SystemHostName
        {
            get { return systemHostName; }
        }
        public string Signature
        {
            get { return signature; }
        }
        public DateTime EndOfFreeUpdate
        {
            get { return endOfFreeUpdate; }
        }
        /// <summary>
        /// endOfFreeUpdate falls at midnight of the purchase day plus the span, so with a 365-day
        /// span this stays true until the local clock reaches midnight 365 days after purchase.
        /// </summary>
        public bool FreeUpdate // wenn freier Update möglich (muss vor EndOfFreeUpdate angefordert worden sein)
        {
            get
            {
                if (endOfFreeUpdate >= DateTime.Now)
                {
                    return true; // Updates sind frei
                }
                return false;
            }
        }



        public string xmlData = "";
        string activationData = "";
        private string registrationName = "";
        private string productKey = "";
        private string purchaseDate = "";
        private string version = "";
        private string build = "";
        private string serialMotherboard = "";
        private string systemHostName = "";
        private string signature = "";

        /// <summary>
        /// The XML must contain a valid purchase_date. If it is empty or whitespace, ReadXML leaves
        /// purchaseDate empty and the Substring calls below throw.
        /// </summary>
        public ActivationInfos(string xmlData, TimeSpan updateTimeSpan)
        {
            this.xmlData = xmlData;
            ReadXML();

            int year = Convert.ToInt32(purchaseDate.Substring(0, 4));
            int month = Convert.ToInt32(purchaseDate.Substring(4, 2));
            int day = Convert.ToInt32(purchaseDate.Substring(6, 2));
            DateTime pchDate = new DateTime(year, month, day);

            endOfFreeUpdate = pchDate + updateTimeSpan;
        }

        private void ReadXML()
        {
            try 
            {
                if (!string.IsNullOrWhiteSpace(xmlData))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities that the
                    // activation text refers to.
                    doc.XmlResolver = null;
                    doc.LoadXml(xmlData);
                    XmlElement root = doc.DocumentElement;
                    // The whole ActivationData element, tags included, is kept verbatim because
                    // the signature check hashes exactly this text. A missing node makes
                    // SelectSingleNode return null and the dereference throw.
                    activationData = root.SelectSingleNode("ActivationData").OuterXml;
                    registrationName = root.SelectSingleNode("ActivationData/RegistrationName").InnerText;
                    productKey = root.SelectSingleNode("ActivationData/ProductKey").InnerText;
                    purchaseDate = root.SelectSingleNode("ActivationData/purchase_date").InnerText;
                    version = root.SelectSingleNode("ActivationData/version").InnerText;
                    build = root.SelectSingleNode("ActivationData/build").InnerText;
                    serialMotherboard = root.SelectSingleNode("ActivationData/motherboardserial").InnerText;
                    systemHostName = root.SelectSingleNode("ActivationData/systemhostname").InnerText;
                    // The signature is a direct child of the root, a sibling of ActivationData,
                    // and so lies outside the hashed text.
                    signature = root.SelectSingleNode("signature").InnerText;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
