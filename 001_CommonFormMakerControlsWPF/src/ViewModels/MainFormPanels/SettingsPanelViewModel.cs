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
            CommandOpenExtendedSettings = new RelayCommand(()=> { Messenger.Default.Send(new Messages.ExtendedSettingsDialogMessage()); });

            CommandOpenFormmailLink = new RelayCommand(() =>
            {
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
    }
}
