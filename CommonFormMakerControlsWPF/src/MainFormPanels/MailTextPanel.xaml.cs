/*
 * Code-behind for the mail text panel. It joins the project-wide listener list and links two
 * placeholder controls to the mail body and footer text boxes. Each placeholder control gets a
 * form-field provider, so form-field placeholders can be inserted into either text.
 */
using System.Windows;
using System.Windows.Controls;
using CommonFormMakerControlsWPF.ViewModels.MainFormPanels;
using FormMakerLogic;
using FormMakerLogic.Placeholder;

namespace CommonFormMakerControlsWPF.MainFormPanels
{
    /// <summary>
    ///     Interaction logic for MailtextPanel.xaml
    /// </summary>
    public partial class MailTextPanel : BaseFormPanel
    {
        public MailTextPanel()
        {
            InitializeComponent();
            // Registering here means ProjectLogic will call Update on this panel; the override
            // below ignores every notification.
            ProjectLogic.Instance.Listeners.Add(this);

            // The start control writes into the mail body memo and the end control into the footer
            // memo.
            this.StartPlaceHolderControl.TextBox = this.memoMailtext;
            this.EndPlaceHolderControl.TextBox = this.MemoMailFooter;

            // Each control receives its own provider instance rather than sharing one.
            this.StartPlaceHolderControl.PlaceHolderProviders.Add(new FormfieldPlaceHolderProvider());
            this.EndPlaceHolderControl.PlaceHolderProviders.Add(new FormfieldPlaceHolderProvider());
        }

        public MailTextPanelViewModel ViewModel => (MailTextPanelViewModel)this.Resources["ViewModel"];

        public override void Update(ProjectLogic.NotificationType type, object obj)
        {
        }
    }
}
