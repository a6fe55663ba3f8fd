/*
 * Answers whether the system proxy applies to one fixed test address and builds HttpClientHandlers
 * that carry credentials for it. The proxy is taken once at construction, and ProxyURL and
 * ProxyExists query it again on every read. Credentials live in one CredentialsHelper, which
 * LoadFromXML fills from an XML file keyed by proxy address and SaveToXML writes back. The
 * constructor and every CredentialsExists read trigger that load.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net;
using System.Net.Http;


using System.Xml;

namespace GalriTor.Logic
{
    public class ProxyHelper
    {
        private Uri exampleUri;
        private IWebProxy defaultProxy;
        private const string filename = @"proxycred.xml";
        /// <summary>
        /// Default folder under the roaming application data path. FileName just appends the file
        /// name to FilePath, so a FilePath set from outside needs its trailing backslash.
        /// </summary>
        private readonly string filepath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\IxneNex\";

        public IWebProxy Proxy
        {
            get { return defaultProxy; }
        }
        public string FilePath { get; set; }
        public string FileName { get { return FilePath + filename; } }
        public bool IsBypassed {
            get { return defaultProxy.IsBypassed(this.exampleUri); }
        }
        /// <summary>
        /// GetProxy returns the address itself when no proxy is used, so that case maps to null; a
        /// proxy on port 8080, for example, yields that proxy's URI instead.
        /// </summary>
        public Uri ProxyURL {
            get {
                Uri uri = defaultProxy.GetProxy(exampleUri);
                if (uri.Equals(exampleUri))
                {
                    return null;
                }
                return uri;
            }
        }
        public bool ProxyExists
        {
            get
            {
                if ((ProxyURL != null) && !IsBypassed)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Not a plain read: each access reloads the file and can throw on unreadable content. When
        /// the file has no matching entry, the earlier in-memory credentials are kept.
        /// </summary>
        public bool CredentialsExists
        {
            get
            {
                LoadFromXML();
                return this.Credentials.CredentialsExists;
            }
        }
        public CredentialsHelper Credentials { get; set; }
        public HttpClientHandler HttpClientHandler {
            get {
                return GetHTTPClientHandler();
            }
        } 
       
        public ProxyHelper(string url)
        {
            FilePath = filepath;
            this.exampleUri = new Uri(url);
            this.defaultProxy = WebRequest.GetSystemWebProxy();
            Credentials = new CredentialsHelper();
            this.LoadFromXML();
        }
        /// <summary>
        /// Sets the credentials on the shared system proxy object itself, so every handler built
        /// from this instance uses the latest pair. Returns null when no proxy applies.
        /// </summary>
        public HttpClientHandler GetHTTPClientHandler(string proxyServerUserName, string proxyServerPassword)
        {
            if (ProxyExists)
            {
                var credentials = new NetworkCredential(proxyServerUserName, proxyServerPassword);
                this.defaultProxy.Credentials = credentials;

                var httphandler = new HttpClientHandler()
                {
                    Proxy = defaultProxy
                };
                return httphandler;
            }
            return null;
        }

        private HttpClientHandler GetHTTPClientHandler()
        {
            if (this.Credentials != null)
            {
                if (!String.IsNullOrEmpty(this.Credentials.Username) && !String.IsNullOrEmpty(this.Credentials.Password))
                {
                    return this.GetHTTPClientHandler(this.Credentials.Username, this.Credentials.Password);
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Any failure, including a proxy authentication error, ends as false.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> CheckProxyConnection()
        {
            bool connection = false;
            if (this.ProxyExists && this.HttpClientHandler != null)
            {
                try
                {
                    using (HttpClient httpClient = new HttpClient(this.HttpClientHandler))
                    {
                        Console.WriteLine(await httpClient.GetStringAsync(this.exampleUri));
                        connection = true;
                    }
                }
                catch (Exception)
                {

                }
            }

            return connection;
        }

        /// <summary>
        /// Writes a new file with a single Proxy entry, replacing any earlier file, so entries for
        /// other proxy addresses are not kept.
        /// </summary>
        public void SaveToXML()
        {
            string proxyAddress = "";
            XmlDocument doc = new XmlDocument();

            if (ProxyURL != null)
            {
                proxyAddress = ProxyURL.ToString();
            }

            try
            {
                //create new xmlNode 
                XmlNode proxies = doc.CreateElement("Proxies");
                XmlNode proxy = doc.CreateElement("Proxy");
                XmlNode proxyServer = doc.CreateElement("ProxyServer");
                XmlText proxyServerText = doc.CreateTextNode(proxyAddress);         
                proxyServer.AppendChild(proxyServerText);
                proxy.AppendChild(proxyServer);
                
                proxy.AppendChild(Credentials.CreateXMLFromCredentials(doc));

                proxies.AppendChild(proxy);
                doc.AppendChild(proxies);
                if (!String.IsNullOrEmpty(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                }
                doc.Save(FileName);
            } catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Does nothing when no proxy applies or the file is missing. ProxyServer text must equal
        /// ProxyURL exactly, so entries saved for another proxy are ignored; if several entries
        /// match, the last one wins.
        /// </summary>
        public void LoadFromXML()
        {
            if (this.ProxyExists)
            {
                if (File.Exists(FileName))
                 {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(FileName);

                    foreach (XmlNode proxy in doc.DocumentElement.SelectNodes("/Proxies/Proxy"))
                    {
                        if (proxy.SelectSingleNode("ProxyServer").InnerText == ProxyURL.ToString())
                        {
                            XmlNode credentials = proxy.SelectSingleNode("Credentials");
                            Credentials.ParseCredentialsFromXML(credentials);
                        }
                    }
                }
            }

        }

        

    }
}
