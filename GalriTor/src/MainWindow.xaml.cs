/*
 * Builds an HttpClient for the configured test address and fetches it, asking for proxy credentials only
 * when they are needed. With no system proxy, or with the address bypassed, a plain client is
 * used. Otherwise credentials reloaded from the XML file become a handler. When none are usable,
 * ShowProxyDialog opens ProxySettings on the same ProxyHelper, so the values typed there feed the
 * handler.
 */
using System;
using System.Configuration;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;

using GalriTor.Logic;
using GalriTor.Dialog;

namespace GalriTor
{
    /// <summary>
    /// Interaktionslogik für "MainWindow.xaml"
    /// </summary>
    public partial class MainWindow : Window
    {
        private static string testUrl = ConfigurationManager.AppSettings["proxyTestUrl"] ?? "https://proxytest.example/temp/test.html";
        private static string credentialsFolder = ConfigurationManager.AppSettings["proxyCredentialsFolder"] ?? "c:\\Users\\SampleUser\\Desktop\\";

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // This dialog uses the default file folder, not the path set in the other handler.
            ProxySettings ps = new ProxySettings(new ProxyHelper(testUrl));
            ps.ShowDialog();
        }


        private async void btnHTTPClient_Click(object sender, RoutedEventArgs e)
        {
            string _url = testUrl;
            ProxyHelper proxyHelper = new ProxyHelper(_url);
            // Set before the checks below, since CredentialsExists reloads from FileName, which is
            // built from FilePath.
            proxyHelper.FilePath = credentialsFolder;

            HttpClient _httpClient;

            if (proxyHelper.ProxyExists)
            {
                if (proxyHelper.CredentialsExists)
                {
                    
                    // Each read builds a new handler, or returns null when the username or
                    // password is empty.
                    if (proxyHelper.HttpClientHandler != null)
                    {
                        _httpClient = new HttpClient(proxyHelper.HttpClientHandler);
                    } else
                    {
                        _httpClient = ShowProxyDialog(proxyHelper);
                    }
                } else
                {
                    _httpClient = ShowProxyDialog(proxyHelper);
                }
            } else
            {
                _httpClient = new HttpClient();
            }

            try
            {
                Console.WriteLine("Serverrückmeldung Aktivierung: " + await _httpClient.GetStringAsync(_url));
            } catch (Exception err)
            {
                Console.WriteLine("Feher/Exception: " + err.Message);
                // Only an HTTP failure of a click reruns the whole handler once, which re-reads the
                // file and may show the dialog again; the rerun (sender this) and other errors are
                // only logged.
                if (err is HttpRequestException && sender != this)
                {                  
                    btnHTTPClient_Click(this, e);                   
                }
            } finally
            {
                _httpClient.Dispose();
            }
        }

        private HttpClient ShowProxyDialog(ProxyHelper proxyHelper)
        {
            ProxySettings ps = new ProxySettings(proxyHelper);
            ps.Owner = this;
            ps.ShowDialog();

            // Only OK sets DialogResult to true; any other close, or a null handler, falls back to
            // a plain HttpClient.
            if (ps.DialogResult.HasValue)
            {
                if (ps.DialogResult.Value && proxyHelper.HttpClientHandler!=null)
                {
                    HttpClient httpClient = new HttpClient(proxyHelper.HttpClientHandler);
                    MessageBox.Show("Username: " + ps.ProxyHelper.Credentials.Username);
                    
                    return httpClient;
                } else
                {
                    HttpClient httpClient = new HttpClient();
                    MessageBox.Show("Proxy-Dialog closed!!!");
                    return httpClient;
                }
            } else
            {
                HttpClient httpClient = new HttpClient();
                MessageBox.Show("Proxy-Dialog closed!!!");
                return httpClient;
            }
           
        }
    }
}
