/*
 * Tests of the 001 view models the views are bound to: the settings panel members write into the
 * project, the export pages keep the saved iframe settings, the calendar dialog keeps its default
 * value, a field without name opens, and the OK/Delete buttons follow their conditions. Marking the
 * project dirty and opening a project reach the panels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonFormMakerControlsWPF.ViewModels.Dialogs;
using CommonFormMakerControlsWPF.ViewModels.Dialogs.ExportWizard;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using CommonFormMakerControlsWPF.ViewModels.MainFormPanels;
using FormMakerLogic;
using FormMakerLogic.Export;
using FormMakerLogic.Model;
using FormMakerLogic.Validation;
using OrderFormLogic;
using OrderFormLogic.Export;
using OrderFormLogic.Model;
using Xunit;
using Res = CommonFormMakerControlsWPF.Properties.Resources;

namespace Tests
{
    /// <summary>
    /// Checks the WPF view models against a fresh ProjectLogic. The settings and mail text panels
    /// write into the project model and mark it dirty or notify its listeners. The export wizard
    /// pages read and write the saved iframe settings and build their iframe HTML. The field and
    /// input dialogs gate their OK and Delete commands. The constructor installs a new project and
    /// points AppSettings.DataPath at a unique temporary folder. Dispose puts back the previous
    /// project, exporter and data path and deletes that folder, so tests that switch to the order
    /// form project or exporter leave no global state behind.
    /// </summary>
    public class CommonFormMakerViewModelTests : IDisposable
    {
        /// <summary>
        /// The process-wide project, exporter and data path are captured when the instance is
        /// built, so Dispose can restore them after a test replaces any of them.
        /// </summary>
        private readonly ProjectLogic _oldProject = ProjectLogic.Instance;
        private readonly IExporter _oldExporter = Exporter.Instance;
        private readonly string _oldDataPath = AppSettings.DataPath;
        /// <summary>
        /// xUnit builds a new instance for each test method, and the dashless Guid gives each of
        /// them its own folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fmvm-tests-" + Guid.NewGuid().ToString("N"));
        private readonly ProjectLogic _project = new ProjectLogic();

        public CommonFormMakerViewModelTests()
        {
            Directory.CreateDirectory(_dir);
            // Files that are written through AppSettings.DataPath during a test go to the
            // temporary folder and are removed with it in Dispose.
            AppSettings.DataPath = _dir;
            // The view models below are built without a project argument, yet the assertions read
            // _project, so installing it here is what connects the two.
            TestProject.Use(_project);
        }

        public void Dispose()
        {
            // The recursive delete also removes the project file and any other files a test saved
            // into the folder.
            TestProject.Use(_oldProject);
            Exporter.Instance = _oldExporter;
            AppSettings.DataPath = _oldDataPath;
            Directory.Delete(_dir, true);
        }


        /// <summary>
        /// Close does nothing. ShowErrorMessage keeps only the last message in Error, which stays
        /// null until one is shown, so a test can assert which validation message a dialog raised.
        /// </summary>
        private class DialogService : IFormFieldDialogService
        {
            public string Error;

            public void Close()
            {
            }

            public void ShowErrorMessage(string msg)
            {
                Error = msg;
            }
        }

        [Fact]
        public void PanelSetting_WritesIntoTheProjectAndMarksItDirty()
        {
            // The view model is built before the title is put into the model and still shows
            // "saved", so SettingsTitle reads the model on each get.
            var vm = new SettingsPanelViewModel();
            _project.Model.EdtFormTitel = "saved";

            // a binding that writes back the shown value changes nothing
            Assert.Equal("saved", vm.SettingsTitle);
            vm.SettingsTitle = "saved";
            // Dirty stays false because the assigned value equals the current one.
            Assert.False(_project.Dirty);

            // A value that differs both reaches the model and sets Dirty.
            vm.SettingsTitle = "edited";
            Assert.Equal("edited", _project.Model.EdtFormTitel);
            Assert.True(_project.Dirty);
        }

        [Fact]
        public void MailTextEdit_TellsTheListenersTheProjectIsModified()
        {
            var listener = new TestListener();
            _project.Listeners.Add(listener);

            // The list comparison fails on any extra or missing notification, so one assignment
            // must raise exactly one ProjectModified.
            new MailTextPanelViewModel().SettingsMemoMailtext = "Hallo {#name#}";

            Assert.Equal(new List<ProjectLogic.NotificationType> { ProjectLogic.NotificationType.ProjectModified }, listener.Types);
        }

        [Fact]
        public void NewAndLoad_MakeThePanelsReadTheOpenedProjectAgain()
        {
            // The order form singleton replaces _project for this test; Dispose reinstalls the
            // original.
            OfProjectLogic order = OfProjectLogic.Instance;
            TestProject.Use(order);
            order.New();
            order.Model.EdtEmail1 = "shop@example.com";
            string file = Path.Combine(_dir, "projekt" + OfConsts.DEFAULT_EXT);
            // The project is saved into the temporary folder so that Load can reopen it after New
            // has cleared the model.
            order.Save(file);
            var vm = new SettingsPanelViewModel();
            var announced = new List<string>();
            // Subscribing after the first New and Save means only the notifications of the later
            // New and Load are recorded.
            vm.PropertyChanged += (s, e) => announced.Add(e.PropertyName);
            var listener = new TestListener();
            order.Listeners.Add(listener);

            order.New();
            // New raises exactly one PropertyChanged, and its name is empty.
            Assert.Equal(new[] { "" }, announced);
            order.Load(file);
            // an empty name: every binding, Model's paths included, reads again
            Assert.Equal(new[] { "", "" }, announced);
            // The email comes from the file, which shows the panel reads the loaded model and not
            // the one New left behind.
            Assert.Equal("shop@example.com", vm.SettingsEmail1);
            // last of all, once the project is in place, ProjectModified: the mail text's placeholder lists refill
            var opened = new[] { ProjectLogic.NotificationType.Populate, ProjectLogic.NotificationType.ProjectModified };
            // Only the last two notifications are compared, so whatever New and the start of Load
            // raised before them is not checked.
            Assert.Equal(opened, listener.Types.Skip(listener.Types.Count - 2).ToArray());
            // Dispose restores the project but does not clear its listeners, so the listener is
            // removed from the shared singleton here.
            order.Listeners.Remove(listener);
        }

        [Fact]
        public void StandardIframePage_KeepsTheSavedSettingsAndBuildsTheIframeFromThem()
        {
            // All eight settings are written before the page view model exists, so the page must
            // pick them up when it is built.
            var step = _project.Model.ExportWizardData.StandardIFrame;
            step.Width = "640";
            step.Height = "480";
            step.Name = "myframe";
            step.FileName = "kontakt.html";
            step.Responsive = false;
            step.Frameborder = true;
            step.Transparent = false;
            step.Scrollbars = 1;

            var vm = new StandardIframePageViewModel();

            // Comparing all eight step values as one tuple shows that building the page overwrote
            // none of them.
            Assert.Equal(("640", "480", "myframe", "kontakt.html", false, true, false, 1),
                (step.Width, step.Height, step.Name, step.FileName, step.Responsive, step.Frameborder, step.Transparent, step.Scrollbars));
            // Url reads step.FileName. Height and the three flags appear only in the HTML.
            Assert.Equal(("640", "myframe", "kontakt.html", 1), (vm.Width, vm.Name, vm.Url, vm.Scrollbars));
            // With Frameborder true and Transparent false, the expected tag has frameborder="1"
            // and a 1px solid border. With Scrollbars 1 it has scrolling="yes". With Responsive
            // false it has a fixed width and height.
            Assert.Equal("<iframe src=\"kontakt.html\" name=\"myframe\" width=\"640\" height=\"480\" frameborder=\"1\" scrolling=\"yes\" style=\"border: 1px solid;\"></iframe>", vm.Html);

            // Setting Url writes straight into step.FileName, and Html is rebuilt from the new
            // value.
            vm.Url = "bestellung.html";
            Assert.Equal("bestellung.html", step.FileName);
            Assert.Contains("src=\"bestellung.html\"", vm.Html);
        }

        [Fact]
        public void EmbeddedIframePage_KeepsTheSavedSettingsAndCarriesTheExportedOrderForm()
        {
            // Both variables are saved and pointed at the temporary folder, and the finally block
            // restores them even when an assertion fails.
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dir);
            try
            {
                // the order form program's project and exporter, as OfProjectLogic joins them
                OfProjectLogic order = OfProjectLogic.Instance;
                // New runs before the project is installed, so the page reads a cleared order
                // model and this test's form name and item.
                order.New();
                TestProject.Use(order);
                // The test expects the exported order form, including its item, inside the iframe,
                // so the order form exporter must be installed before the page is built.
                Exporter.Instance = OfExporter.Instance;
                order.OFModel.FormName = "bestellung";
                order.OFModel.ItemFields.Add(new ItemField { Name = "T-Shirt", Preis = 19.90m, ArtikelTyp = ItemField.ItemType.COUNT });
                var step = order.Model.ExportWizardData.EmbeddedIFrame;
                step.Width = "500";
                step.Name = "shop";
                step.Responsive = false;
                step.Scrollbars = 0;

                var vm = new EmbeddedIframePageViewModel();

                Assert.Equal(("500", "shop", false, 0), (step.Width, step.Name, step.Responsive, step.Scrollbars));
                Assert.StartsWith("<iframe srcdoc=\"", vm.Html);
                // The exported form sits inside the srcdoc attribute, so its own quotes are
                // expected as &quot;.
                Assert.Contains("name=&quot;b_name0&quot; value=&quot;T-Shirt&quot;", vm.Html);
                // Height and Transparent were never set here, so the expected height of 600 and
                // the transparent, borderless style are the step's defaults. Scrollbars 0 is
                // expected as scrolling="no".
                Assert.EndsWith("name=\"shop\" width=\"500\" height=\"600\" frameborder=\"0\" scrolling=\"no\" allowtransparency=\"true\" style=\"background-color: transparent; border: none;\"></iframe>", vm.Html);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
            }
        }

        [Fact]
        public void CalendarDialog_KeepsTheDefaultValueAcrossAnEdit()
        {
            var field = new CalendarData { Name = "datum", Beschriftung = "Datum", Vorgabewert = "24.12.2026" };
            _project.Model.FormFields.Add(field);
            // EditMode true makes OK edit this field, which has already been added to the project.
            var vm = new CalendarFieldDialogViewModel { FormField = field, EditMode = true, FormFieldDialogService = new DialogService() };
            // ModelToForm copies the field into the dialog; OK then writes the dialog back, and
            // the test checks that the default date survives this round trip.
            vm.ModelToForm();

            // Execute(null) runs the OK path directly, without asking CanExecute first.
            vm.CommandOk.Execute(null);

            Assert.True(vm.DialogResult);
            Assert.Equal("24.12.2026", field.Vorgabewert);
        }

        [Fact]
        public void FieldDialog_OpensAFieldWithoutNameAndAsksForOne()
        {
            // A null name must not stop the dialog from opening.
            var field = new CheckboxData { Name = null };
            var service = new DialogService();
            var vm = new CheckBoxDialogViewModel { FormField = field, FormFieldDialogService = service };

            // ModelToForm must not throw on the null name.
            vm.ModelToForm();
            vm.CommandOk.Execute(null);

            // OK is refused: DialogResult is false, and the blank-name resource text goes to the
            // service.
            Assert.False(vm.DialogResult);
            Assert.Equal(Res.AFormFieldDialogViewModel_ValidateUserName_Name_cannot_be_blank, service.Error);
        }

        [Fact]
        public void InputDialogOk_FollowsTheValidatorAsTheTextChanges()
        {
            var vm = new InputDialogViewModel { Validator = new NotEmptyStringValidator() };
            int raised = 0;
            // Counts CanExecuteChanged; each Text assignment is expected to raise it exactly once.
            vm.CommandOk.CanExecuteChanged += (s, e) => raised++;

            vm.Text = " ";
            // A single space fails NotEmptyStringValidator, so OK is disabled and an error message
            // is shown.
            Assert.Equal((1, false), (raised, vm.CommandOk.CanExecute(null)));
            Assert.NotEqual("", vm.ErrorMessage);

            vm.Text = "https://example.com/formmailer.php";
            // Valid text raises the event a second time, enables OK and resets ErrorMessage to the
            // empty string, not null.
            Assert.Equal((2, true, ""), (raised, vm.CommandOk.CanExecute(null), vm.ErrorMessage));
        }

        [Fact]
        public void ManageTemplatesDelete_IsEnabledBySelectingATemplate()
        {
            // The template is added before the dialog is built, so its Templates list starts with
            // "plz".
            FormFieldTemplateLogic.AddField(new SingleLineData { Name = "plz" });
            var vm = new ManageTemplatesDialogViewModel();
            int raised = 0;
            vm.CommandDelete.CanExecuteChanged += (s, e) => raised++;
            Assert.Equal(new[] { "plz" }, vm.Templates);
            // With nothing selected, Delete is disabled.
            Assert.False(vm.CommandDelete.CanExecute(null));

            vm.SelectedIndex = 0;

            // Selecting the first template raises CanExecuteChanged once and enables Delete.
            Assert.Equal((1, true), (raised, vm.CommandDelete.CanExecute(null)));
        }
    }
}
