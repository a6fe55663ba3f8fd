/*
 * Proxy credentials dialog bound to a ProxyHelper. The username box binds to Credentials.Username,
 * while the password, which a PasswordBox cannot bind, is copied in at construction and copied
 * back on every change.
 */
using System.Windows;
using System.Windows.Controls;

using GalriTor.Logic;

using Telerik.Windows.Controls;

namespace GalriTor.Dialog
{
    /// <summary>
    /// Interaktionslogik für "ProxySettings.xaml"
    /// </summary>
    public partial class ProxySettings : RadWindow
    {
        public ProxyHelper ProxyHelper { get; set; }

        public ProxySettings(ProxyHelper proxyHelper)
        {
            InitializeComponent();
            ProxyHelper = proxyHelper;

            this.DataContext = ProxyHelper;
            txtPassword.Password = ProxyHelper.Credentials.Password;

        }

        private void btnOkay_Click(object sender, RoutedEventArgs e)
        {
            // Saving happens only when the box is ticked; either way OK sets DialogResult to true,
            // and the in-memory credentials are already updated.
            if (chkSaveCredentials.IsChecked.Value)
            {
                ProxyHelper.SaveToXML();
            }
            DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without saving.
            DialogResult = false;
            this.Close();
        }

        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ProxyHelper.Credentials.Password = txtPassword.Password;
        }
    }
}
