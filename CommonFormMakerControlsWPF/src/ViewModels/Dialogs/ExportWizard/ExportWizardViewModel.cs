/*
 * Drives the export wizard window. CommandChangeTab sets SelectedTabIndex from its int parameter,
 * and CommandExportHtmlFile only broadcasts an ExportToFileMessage through the default messenger.
 */
using System.Windows.Input;
using DALogic.Mvvm;
using CommonFormMakerControlsWPF.Messages;

namespace CommonFormMakerControlsWPF.ViewModels.Dialogs.ExportWizard
{
    public class ExportWizardViewModel : ViewModelBase
    {
        public ICommand CommandExportHtmlFile { get; private set; }
        public RelayCommand<int> CommandChangeTab { get; private set; }
        private int _selectedTabIndex;

        public ExportWizardViewModel()
        {
            CommandExportHtmlFile = new RelayCommand(ExportHtmlFileAction);
            CommandChangeTab = new RelayCommand<int>(ChangeTabAction);
        }
        private void ChangeTabAction(int tab)
        {
            SelectedTabIndex = tab;
        }

        private void ExportHtmlFileAction()
        {
            // No file is written here; whichever listener is registered for ExportToFileMessage
            // does the export.
            Messenger.Default.Send(new ExportToFileMessage());
        }

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set => Set(() => SelectedTabIndex, ref _selectedTabIndex, value);
        }
    }
}
