/*
 * Backs the export wizard page that produces HTML for embedding the form's generated HTML in an
 * iframe. The settings live in private fields that mirror the project model's EmbeddedIFrame step.
 * Each property setter stores its value, then UpdateHtml copies every field back into the step and
 * rebuilds Html from that step and the output of Exporter.Instance.GenerateHtml(true). The
 * constructor sets defaults; outside the designer it then loads the saved step and builds Html
 * once. CommandCopy puts the current Html on the clipboard and, if a dialog service is attached,
 * reports it.
 */
using DALogic.Mvvm;
using FormMakerLogic;
using FormMakerLogic.Export;
using FormMakerLogic.Model;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace CommonFormMakerControlsWPF.ViewModels.Dialogs.ExportWizard
{
    public class EmbeddedIframePageViewModel : ViewModelBase
    {
        /// <summary>
        /// Assigned from outside after construction; while it is null the copy command still copies
        /// but shows no message, because of the null-conditional call.
        /// </summary>
        public IExportDialogService ExportWizardDialogService { get; set; }
        public ICommand CommandCopy { get; private set; }
        /// <summary>
        /// One generator per view model, reused for every regeneration.
        /// </summary>
        private readonly InlineFrameGenerator _generator = new InlineFrameGenerator();

        public EmbeddedIframePageViewModel()
        {
            // These defaults only survive in the designer; at run time ModelToViewModel below
            // overwrites every one of them from the saved step.
            _width = "100%";
            _height = "800";
            _name = "iframe";
            _scrollbars = 0;
            _responsive = true;
            _frameBorder = false;
            _allowTransparentBackground = false;
            _compressHtml = false;
            CommandCopy = new RelayCommand(() =>
            {
                // Copies Html exactly as last generated; at run time the constructor has already
                // filled it by calling UpdateHtml.
                Clipboard.SetText(Html);
                ExportWizardDialogService?.ShowMessage(Properties.Resources.StandardIframePageViewModel_StandardIframePageViewModel_HTML_code_copied_to_clipboard);
            });

            // In the designer the constructor stops here, so the project singleton is never
            // touched and Html stays null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // Load must come before UpdateHtml, because UpdateHtml writes all fields back into the
            // step; reversed, the defaults would overwrite the saved settings.
            ModelToViewModel();
            UpdateHtml();

        }

        public void ModelToViewModel()
        {
            var step = ProjectLogic.Instance.Model.ExportWizardData.EmbeddedIFrame;
            // fields, not setters: each setter writes all values back into the step
            _height = step.Height;
            _width = step.Width;
            _name = step.Name;
            _compressHtml = step.CompressHtml;
            _frameBorder = step.Frameborder;
            _responsive = step.Responsive;
            _scrollbars = step.Scrollbars;
            _allowTransparentBackground = step.Transparent;
        }

        /// <summary>
        /// Copies all eight fields into the step at once, so the step mirrors the whole page after
        /// any single change.
        /// </summary>
        public void ViewModelToModel()
        {
            var step = ProjectLogic.Instance.Model.ExportWizardData.EmbeddedIFrame;
            step.Height = _height;
            step.Width = _width;
            step.Name = _name;

            step.Frameborder = _frameBorder;
            step.CompressHtml = _compressHtml;
            step.Responsive = _responsive;
            step.Scrollbars = _scrollbars;
            step.Transparent = _allowTransparentBackground;
        }

        /// <summary>
        /// The step is updated first because the generator reads the settings from the step, not
        /// from this view model. Every call also regenerates the full export HTML through
        /// Exporter.Instance.
        /// </summary>
        private void UpdateHtml()
        {
            ViewModelToModel();
            Html = _generator.GenerateEmbeddedIFrame(
                ProjectLogic.Instance.Model.ExportWizardData.EmbeddedIFrame,
                Exporter.Instance.GenerateHtml(true));
        }

        public string Width
        {
            get => _width;
            set
            {
                // UpdateHtml runs after Set whether or not the value changed, since nothing here
                // compares old and new values.
                Set(() => Width, ref _width, value);
                UpdateHtml();
            }
        }
        public string Height
        {
            get => _height;
            set
            {
                Set(() => Height, ref _height, value);
                UpdateHtml();
            }
        }
        public string Name
        {
            get => _name;
            set
            {
                Set(() => Name, ref _name, value);
                UpdateHtml();
            }
        }

        public bool Responsive
        {
            get => _responsive;
            set
            {
                Set(() => Responsive, ref _responsive, value);
                UpdateHtml();
            }
        }

        public bool FrameBorder
        {
            get => _frameBorder;
            set
            {
                Set(() => FrameBorder, ref _frameBorder, value);
                UpdateHtml();
            }
        }

        public bool AllowTransparentBackground
        {
            get => _allowTransparentBackground;
            set
            {
                Set(() => AllowTransparentBackground, ref _allowTransparentBackground, value);
                UpdateHtml();
            }
        }

        public int Scrollbars
        {
            get => _scrollbars;
            set
            {
                Set(() => Scrollbars, ref _scrollbars, value);
                UpdateHtml();
            }
        }

        /// <summary>
        /// Html has a public setter with no regeneration; any value written directly is replaced on
        /// the next settings change.
        /// </summary>
        public string Html
        {
            get => _html;
            set => Set(() => Html, ref _html, value);
        }

        /// <summary>
        /// Besides its own Set, CompressHtml reaches the generator only through the step that
        /// UpdateHtml fills.
        /// </summary>
        public bool CompressHtml
        {
            get => _compressHtml;
            set
            {
                Set(() => CompressHtml, ref _compressHtml, value);
                UpdateHtml();
            }
        }




        /// <summary>
        /// Backing fields are written directly by ModelToViewModel, so loading does not trigger
        /// write-back or regeneration.
        /// </summary>
        private string _width;
        private string _height;
        private string _name;
        private bool _responsive;
        private bool _frameBorder;
        private bool _allowTransparentBackground;
        private int _scrollbars;
        private string _html;
        private bool _compressHtml;
    }
}
