using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.MainFormPanels
{
    public class W3CssDesignPanelViewModel : ABaseMainFormViewModel
    {

        public W3CSSData W3CssData { get; }

        public W3CssDesignPanelViewModel()
        {
            W3CssData = Model.W3cssData;
        }
    }
}
