/*
 * Panel view model for the W3Css design. It exposes the project's W3CSSData object, taken once at
 * construction, plus three string settings: heading font, text font and body background color.
 * These settings read Model.W3cssData afresh on each access and write through WriteToModel, so
 * only changes are stored and mark the project dirty.
 */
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

        public string SettingsFontHtmlHeading
        {
            get => Model.W3cssData.FontHeading;
            set => WriteToModel(Model.W3cssData.FontHeading, value, v => Model.W3cssData.FontHeading = v);
        }

        public string SettingsFontHtmlText
        {
            get => Model.W3cssData.FontText;
            set => WriteToModel(Model.W3cssData.FontText, value, v => Model.W3cssData.FontText = v);
        }

        public string SettingsColorHtmlBodyBg
        {
            get => Model.W3cssData.BodyBackgroundColor;
            set => WriteToModel(Model.W3cssData.BodyBackgroundColor, value, v => Model.W3cssData.BodyBackgroundColor = v);
        }
    }
}
