/*
 * The host's part for the form maker controls (001) in the order form example: the customer fields
 * are added through the single-line field dialog's view model, driven the way FormFieldsPanel drives
 * its dialogs, with a console dialog service; then the iframe code of the export wizard's two pages.
 */
using System;
using System.IO;
using CommonFormMakerControlsWPF.ViewModels.Dialogs.ExportWizard;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using FormMakerLogic;
using FormMakerLogic.Model;

namespace OrderFormExample
{
    public static class FormMakerDialogs
    {
        /// <summary>
        /// Stands for the dialog window: error messages go to the console.
        /// </summary>
        private class ConsoleDialogService : IFormFieldDialogService
        {
            public void Close()
            {
            }

            public void ShowErrorMessage(string msg)
            {
                Console.WriteLine("Field dialog: " + msg);
            }
        }

        public static void AddCustomerFieldsAndPrintIframes(string exportedFile)
        {
            AddField("Name", "name");
            AddField("E-Mail", "email");

            var standard = new StandardIframePageViewModel();
            standard.Url = Path.GetFileName(exportedFile);
            Console.WriteLine("Iframe code for " + standard.Url + ":" + Environment.NewLine + standard.Html);
            var embedded = new EmbeddedIframePageViewModel();
            Console.WriteLine("Iframe code with the form embedded (" + embedded.Html.Length + " characters):"
                + Environment.NewLine + embedded.Html.Substring(0, 120) + " ...");
        }

        /// <summary>
        /// As FormFieldsPanel: the new field into the dialog, the user's input, OK, then the field at the
        /// end of the list (nothing selected), the project marked dirty and the views refreshed.
        /// </summary>
        private static void AddField(string label, string name)
        {
            AFormFieldData field = new SingleLineData();
            var dialog = new SingleLineTextFieldDialogViewModel { FormField = field, FormFieldDialogService = new ConsoleDialogService() };
            dialog.ModelToForm();
            dialog.Beschriftung = label;
            dialog.Name = name;
            dialog.Pflicht = true;
            dialog.CommandOk.Execute(null);
            if (dialog.DialogResult)
            {
                ProjectLogic.Instance.Model.FormFields.Add(field);
                ProjectLogic.Instance.Dirty = true;
                ProjectLogic.Instance.Update(ProjectLogic.NotificationType.Populate, null);
            }
        }
    }
}
