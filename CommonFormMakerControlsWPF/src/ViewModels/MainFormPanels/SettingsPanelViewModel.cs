/*
 * Panel view model for the form's general settings: mail addresses, subject, mail format, title,
 * thank-you page, table alignment, target, mailer script address, captcha label and error message.
 * Each property reads straight from the shared project model and writes through WriteToModel, so
 * only a changed value is stored and sets the project dirty. The setters raise no change
 * notification themselves and rely on the Populate refresh in the base class. Three commands
 * request the extended settings dialog by message, open the configured mailer script address, and
 * pass a fixed download address to Process.Start.
 */
using System.Diagnostics;
using System.Windows.Input;
using DALogic.Mvvm;

namespace CommonFormMakerControlsWPF.ViewModels.MainFormPanels
{
    public class SettingsPanelViewModel : ABaseMainFormViewModel
    {
        public ICommand CommandOpenExtendedSettings { get; }
        public ICommand CommandOpenFormmailLink { get; }
        public ICommand CommandDownloadFormmailer { get; }
        public SettingsPanelViewModel()
        {
            // This only sends the message; whatever is registered with Messenger.Default for
            // ExtendedSettingsDialogMessage opens the dialog.
            CommandOpenExtendedSettings = new RelayCommand(()=> { Messenger.Default.Send(new Messages.ExtendedSettingsDialogMessage()); });

            CommandOpenFormmailLink = new RelayCommand(() =>
            {
                // Uses the mailer script address currently stored in the model. An empty value
                // does nothing, and any exception from Process.Start is swallowed, so a bad
                // address leaves the panel running.
                var addr = Model.CboFormMailer;

                try
                {
                    if (!string.IsNullOrEmpty(addr))
                    {
                        Process.Start(addr);
                    }
                }
                catch
                {
                    // ignored
                }

            });
            
            CommandDownloadFormmailer = new RelayCommand(() =>
            {
                Process.Start("https://secure.example/");
            });


        }

        public string SettingsEmail1
        {
            get => Model.EdtEmail1;
            set => WriteToModel(Model.EdtEmail1, value, v => Model.EdtEmail1 = v);
        }

        public string SettingsEmail2
        {
            get => Model.EdtEmail2;
            set => WriteToModel(Model.EdtEmail2, value, v => Model.EdtEmail2 = v);
        }

        public string SettingsEmail3
        {
            get => Model.EdtEmail3;
            set => WriteToModel(Model.EdtEmail3, value, v => Model.EdtEmail3 = v);
        }

        public string SettingsSubject
        {
            get => Model.EdtSubject;
            set => WriteToModel(Model.EdtSubject, value, v => Model.EdtSubject = v);
        }

        public string SettingsMailformat
        {
            get => Model.CboMailFormat;
            set => WriteToModel(Model.CboMailFormat, value, v => Model.CboMailFormat = v);
        }

        public string SettingsTitle
        {
            get => Model.EdtFormTitel;
            set => WriteToModel(Model.EdtFormTitel, value, v => Model.EdtFormTitel = v);
        }

        public string SettingsThankYouPage
        {
            get => Model.EdtThankYouPage;
            set => WriteToModel(Model.EdtThankYouPage, value, v => Model.EdtThankYouPage = v);
        }

        public string SettingsTableAlign
        {
            get => Model.CboTableAlign;
            set => WriteToModel(Model.CboTableAlign, value, v => Model.CboTableAlign = v);
        }

        public string SettingsTarget
        {
            get => Model.CboTarget;
            set => WriteToModel(Model.CboTarget, value, v => Model.CboTarget = v);
        }

        /// <summary>
        /// This is the same value that CommandOpenFormmailLink passes to Process.Start.
        /// </summary>
        public string SettingsFormmailerScriptUrl
        {
            get => Model.CboFormMailer;
            set => WriteToModel(Model.CboFormMailer, value, v => Model.CboFormMailer = v);
        }

        public string SettingsCaptchaLabel
        {
            get => Model.EdtCaptchaLabel;
            set => WriteToModel(Model.EdtCaptchaLabel, value, v => Model.EdtCaptchaLabel = v);
        }

        public string SettingsErrorMessage
        {
            get => Model.EdtErrorMessage;
            set => WriteToModel(Model.EdtErrorMessage, value, v => Model.EdtErrorMessage = v);
        }
    }
}
