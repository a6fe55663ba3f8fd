/*
 * The form maker project: form type, encoding, title, links to scripts and styles, design,
 * mail and formmailer settings, the form fields, Bootstrap/W3.CSS and export wizard data.
 * Strings are never null. IsLicensed asks ZenneLia's LicenceChecker on LicensingAppData.
 */
using System.Collections.ObjectModel;
using ZenneLia.LicenceLogic;

namespace FormMakerLogic.Model
{
    public class DataModel
    {
        #region form
        // 0 classic (table), 1 Bootstrap, 2 W3.CSS
        public int ComboFormType { get; set; }
        // "utf-8" or "iso-8859-1"
        public string Encoding { get; set; } = "utf-8";
        // name of the HTML form (replaces DAFORM)
        public string FormName { get; set; } = "DAFORM";
        public string EdtFormTitel { get; set; } = "";
        public string MemoTextEnde { get; set; } = "";
        public ObservableCollection<AFormFieldData> FormFields { get; } = new ObservableCollection<AFormFieldData>();
        #endregion

        #region links
        public string LinkJQuery { get; set; } = "";
        public string LinkJQueryUI { get; set; } = "";
        public string LinkJQueryUICss { get; set; } = "";
        public string LinkW3CSS { get; set; } = "";
        public string LinkBootstrap { get; set; } = "";
        #endregion

        #region mail and settings
        public string MemoMailtext { get; set; } = "";
        public string MemoMailFooter { get; set; } = "";
        // URL of the formmailer script
        public string CboFormMailer { get; set; } = "";
        public string EdtEmail1 { get; set; } = "";
        public string EdtEmail2 { get; set; } = "";
        public string EdtEmail3 { get; set; } = "";
        public string EdtSubject { get; set; } = "";
        public string CboMailFormat { get; set; } = "html";
        public string EdtThankYouPage { get; set; } = "";
        public string CboTableAlign { get; set; } = "center";
        public string CboTarget { get; set; } = "_self";
        public string EdtCaptchaLabel { get; set; } = "";
        public string EdtErrorMessage { get; set; } = "";
        #endregion

        #region design
        // classic design, colours hex without '#'
        public string EdtTextColor { get; set; } = "000000";
        public string EdtTabColor { get; set; } = "FFFFFF";
        public string CboFontForm { get; set; } = "Arial";
        public string EdtSizeForm { get; set; } = "10";
        public string CboFontHeading { get; set; } = "Arial";
        public string EdtSizeHeader { get; set; } = "14";
        // URL of the page's background picture, "" for none
        public string EdtBackgroundPicture { get; set; } = "";
        // buttons in the form's font and colours
        public bool ChkButtonSettings { get; set; }
        public string Bootstrap_edtTextColor { get; set; } = "000000";
        public string Bootstrap_edtHGColor { get; set; } = "FFFFFF";
        // the user's own templates, "" when unused
        public string HtmlTemplate { get; set; } = "";
        public string HtmlTemplateBootstrap { get; set; } = "";
        public BootstrapData BootstrapData { get; } = new BootstrapData();
        public W3CSSData W3cssData { get; } = new W3CSSData();
        public ExportWizardData ExportWizardData { get; } = new ExportWizardData();
        #endregion

        #region calendar and time field design
        public string CalendarDesign_cboFont { get; set; } = "Arial";
        public string CalendarDesign_edtFontSize { get; set; } = "10";
        public string CalendarDesign_edtTextColor { get; set; } = "000000";
        public string CalendarDesign_edtBGColorDay { get; set; } = "FFFFFF";
        public string CalendarDesign_edtBGColorHeader { get; set; } = "DDDDDD";
        public string CalendarDesign_edtTextColorHeader { get; set; } = "000000";
        public string CalendarDesign_edtBGColorCal { get; set; } = "FFFFFF";
        public string CalendarDesign_edtBorderSize { get; set; } = "1";
        public string CalendarDesign_edtBorderType { get; set; } = "solid";
        public string CalendarDesign_edtBorderColor { get; set; } = "000000";
        // index into the list of date formats
        public int CalendarDesign_cboDateFormat { get; set; }
        // "" means the program language
        public string CalendarLanguage { get; set; } = "";
        public string CalenderDesignDisabledDayBackgroundColor { get; set; } = "EEEEEE";
        public string CalenderDesignDisabledDayColor { get; set; } = "999999";
        public string TimeFieldDesign_BackgroundColor { get; set; } = "FFFFFF";
        public string TimeFieldDesign_BorderColor { get; set; } = "000000";
        public string TimeFieldDesign_FontColor { get; set; } = "000000";
        public string TimeFieldDesign_FontHoverColor { get; set; } = "FFFFFF";
        public string TimeFieldDesign_SelectionColor { get; set; } = "2196F3";
        public string TimeFieldDesign_AdditionalString { get; set; } = "";
        public int TimeFieldDesign_BorderSize { get; set; } = 1;
        public bool TimeFieldDesign_AMPM { get; set; }
        #endregion

        #region licence
        public AppData LicensingAppData { get; set; }

        /// <summary>
        /// True only when the activation of LicensingAppData is valid.
        /// </summary>
        public bool IsLicensed
        {
            get { return LicensingAppData != null && new LicenceChecker(LicensingAppData).IsActivationValid(); }
        }
        #endregion
    }
}
