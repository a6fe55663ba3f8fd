/*
 * Code-behind for the settings panel. It fills the formmailer URL combo box from FormmailerLogic
 * and refills it whenever a FormmailerListMessage arrives, keeping the current text. On the first
 * layout pass with a real size, a licence check decides whether the formmailer URL and thank-you
 * page can be edited or whether test hints are shown.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using CommonFormMakerControlsWPF.Messages;
using CommonFormMakerControlsWPF.ViewModels.MainFormPanels;
using FormMakerLogic;
using FormMakerLogic.DataFormats;
using DALogic;
using DALogic.Mvvm;
using LandaBex.Dialogs;
using FormMakerLogic.Model;
using FormMakerLogic.Resources;
using ZenneLia.LicenceLogic;

namespace CommonFormMakerControlsWPF.MainFormPanels
{
    /// <summary>
    ///     Interaction logic for SettingsPanel.xaml
    /// </summary>
    public partial class SettingsPanel : BaseFormPanel
    {
        /// <summary>
        /// Becomes true once the licence-dependent setup has run, so that repeated LayoutUpdated
        /// events do not run it again.
        /// </summary>
        private bool _loaded = false;

        public SettingsPanel()
        {
            InitializeComponent();

            // Skipped in the designer so the design view does not query formmailer data.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                this.UpdateFormmailers();

            // The message content is not used; any FormmailerListMessage simply triggers a full
            // rebuild of the list.
            Messenger.Default.Register<FormmailerListMessage>(this, formmailMessage =>
            {
                this.UpdateFormmailers();
            });

            this.LayoutUpdated += (o, e) =>
            {
                if (!_loaded)
                {
                    // LayoutUpdated can fire before the panel has been measured; the setup waits
                    // for the first pass where the width or height is nonzero.
                    if (this.ActualHeight > 0 || this.ActualWidth > 0)
                    {
                        _loaded = true;
                        var licenseChecker = new LicenceChecker(ProjectLogic.Instance.Model.LicensingAppData);

                        // During the free update span, or in a store build, both fields stay
                        // editable and the test hints are hidden; otherwise the fields are locked
                        // and the hints are shown.
                        if (licenseChecker.IsFreeUpdateTimeSpan() || Consts.WINSTOREAPP)
                        {
                            LabelFormmailTest.Visibility = Visibility.Collapsed;
                            LabelThankYouTest.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            TxtThankYouPage.IsEnabled = false;
                            this.CboFormmailUrl.IsEnabled = false;
                            LabelFormmailTest.Visibility = Visibility.Visible;
                            LabelThankYouTest.Visibility = Visibility.Visible;
                        }
                    }
                }
            };
        }

        /// <summary>
        /// The upgrade hints' links open in the browser.
        /// </summary>
        private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link's absolute URI is passed to the shell; setting Handled stops the hyperlink
            // from handling the navigation itself.
            Process.Start(e.Uri.AbsoluteUri);
            e.Handled = true;
        }

        public SettingsPanelViewModel ViewModel => (SettingsPanelViewModel)this.Resources["ViewModel"];

        private void UpdateFormmailers()
        {
            // The current text is saved before the items are cleared and written back afterwards,
            // so the entered URL is kept even if it is not in the new list.
            var selectedItem = this.CboFormmailUrl.Text;
            this.CboFormmailUrl.Items.Clear();

            var formmailerStringList = FormmailerLogic.Get();
            foreach (var url in formmailerStringList)
            {
                this.CboFormmailUrl.Items.Add(url);
            }
            this.CboFormmailUrl.Text = selectedItem;
        }
    }
}
