/*
 * Tests of 001 (CommonFormMakerControlsWPF) through its view models, driven the way FormFieldsPanel
 * drives them (a dialog service records Close and ShowErrorMessage).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using FormMakerLogic.Model;
using Xunit;
using Res = CommonFormMakerControlsWPF.Properties.Resources;

namespace Tests
{
    /// <summary>
    /// xUnit creates a new instance of this class for each test and disposes it afterwards, so
    /// every test gets its own TestProject and the fields one test adds to its model do not reach
    /// the next test.
    /// </summary>
    public class CommonFormMakerControlsTests : IDisposable
    {
        private readonly TestProject _project = new TestProject();

        public void Dispose()
        {
            _project.Dispose();
        }


        /// <summary>
        /// Records the dialog's two outcomes: Closed counts Close calls and Errors keeps each
        /// message in order, so a test can tell a refused OK (a message, Closed 0) from an accepted
        /// one (no message, Closed 1).
        /// </summary>
        private class DialogService : IFormFieldDialogService
        {
            public int Closed;
            public List<string> Errors = new List<string>();

            public void Close()
            {
                Closed++;
            }

            public void ShowErrorMessage(string msg)
            {
                Errors.Add(msg);
            }
        }

        // as FormFieldsPanel does it: field into the view model, service, ModelToForm
        private static T Open<T>(AFormFieldData field, DialogService service, bool editMode = false) where T : AFormFieldDialogViewModel, new()
        {
            // The three properties are set in the initializer, so the field, the edit mode and the
            // service are all in place when ModelToForm runs; T needs a parameterless constructor.
            var vm = new T { FormField = field, EditMode = editMode, FormFieldDialogService = service };
            vm.ModelToForm();
            return vm;
        }

        #region field dialogs
        /// <summary>
        /// Names must be non-blank and unused across the project's fields, sub-fields of a
        /// multi-column field included; in edit mode the edited field is in the list itself, so
        /// keeping its own name "vorname" passes, while taking "email" or the sub-field name
        /// "other" is refused.
        /// </summary>
        [Theory]
        [InlineData("", false, "blank")]
        [InlineData("email", false, "exists")]
        [InlineData("email", true, "exists")]    // another field's name while editing
        [InlineData("other", true, "exists")]    // a sub-field's name
        [InlineData("vorname", true, "ok")]      // editing keeps its own name
        [InlineData("neu", false, "ok")]
        public void FieldDialogOk_ValidatesTheName(string name, bool editMode, string expected)
        {
            var email = new SingleLineData { Name = "email" };
            var column = new MultiColumnField();
            column.SubFields.Add(new SingleLineData { Name = "other" });
            // Vorgabewert starts as "old" so the refused cases can show that OK wrote nothing back
            // to the field.
            var field = new SingleLineData { Name = editMode ? "vorname" : "", Vorgabewert = "old" };
            _project.Model.FormFields.Add(email);
            _project.Model.FormFields.Add(column);
            if (editMode)
            {
                _project.Model.FormFields.Add(field);
            }
            var service = new DialogService();
            var vm = Open<SingleLineTextFieldDialogViewModel>(field, service, editMode);

            vm.Name = name;
            vm.Beschriftung = "Label";
            vm.Vorgabewert = "new";
            vm.Pflichttyp = 1;
            vm.CommandOk.Execute(null);

            // An accepted OK closes once, sets DialogResult and copies name, label, default and
            // Pflichttyp into the field; a refused one shows exactly one message, stays open and
            // leaves the field as it was.
            if (expected == "ok")
            {
                Assert.Empty(service.Errors);
                Assert.Equal(1, service.Closed);
                Assert.True(vm.DialogResult);
                Assert.Equal((name, "Label", "new", 1), (field.Name, field.Beschriftung, field.Vorgabewert, field.Pflichttyp));
            }
            else
            {
                string msg = expected == "blank" ? Res.AFormFieldDialogViewModel_ValidateUserName_Name_cannot_be_blank : Res.StandardBaseDialog_FieldNameExists;
                Assert.Equal(new[] { msg }, service.Errors);
                Assert.Equal(0, service.Closed);
                Assert.False(vm.DialogResult);
                Assert.Equal("old", field.Vorgabewert);
                Assert.Equal(editMode ? "vorname" : "", field.Name);
            }
        }

        /// <summary>
        /// A checkbox list's item names are taken as well: a new single-line field named "wandern"
        /// is refused, while the item dialog in edit mode accepts the item keeping that name.
        /// </summary>
        [Fact]
        public void FieldDialogOk_CheckboxListItemNamesAreTaken()
        {
            var list = new CheckboxListData { Name = "hobbys" };
            list.Checkboxes.Add(new CheckboxData { Name = "wandern" });
            _project.Model.FormFields.Add(list);
            var service = new DialogService();

            var field = Open<SingleLineTextFieldDialogViewModel>(new SingleLineData(), service);
            field.Name = "wandern";
            field.CommandOk.Execute(null);
            // the list dialog edits a copy of the item, which keeps its name
            var item = Open<CheckBoxDialogViewModel>((CheckboxData)list.Checkboxes[0].Clone(), service, true);
            item.CommandOk.Execute(null);

            // The one message comes from the single-line dialog and the one Close from the item
            // dialog.
            Assert.Equal(new[] { Res.StandardBaseDialog_FieldNameExists }, service.Errors);
            Assert.Equal(1, service.Closed);
        }

        [Fact]
        public void FieldDialog_LabelGivesTheNameWhenBlank()
        {
            var vm = Open<SingleLineTextFieldDialogViewModel>(new SingleLineData(), new DialogService());
            // Worked example: the markup, the digit, the dot and the spaces are dropped, ß becomes
            // "sz" and the words are joined, giving "StraszeNr".
            vm.Beschriftung = "<b>1. Straße</b> Nr.";
            vm.PerformAutoName();
            Assert.Equal("StraszeNr", vm.Name);
        }

        /// <summary>
        /// Logs every call, names and labels new items, relabels edited ones; Answer false acts as
        /// a cancelled dialog or a declined delete query.
        /// </summary>
        private class CheckboxService : ICheckboxListDialogService
        {
            public bool Answer = true;
            public List<string> Calls = new List<string>();

            public bool NewCheckBoxDialog(ref CheckboxData data)
            {
                Calls.Add("new");
                // Calls.Count is read after the Add, so the first new item gets the name and label
                // "c1".
                data.Name = data.Beschriftung = "c" + Calls.Count;
                return Answer;
            }

            public bool EditCheckBoxDialog(ref CheckboxData data)
            {
                Calls.Add("edit");
                data.Beschriftung = "edited";
                return Answer;
            }

            public bool DeleteQuery()
            {
                Calls.Add("delete");
                return Answer;
            }
        }

        [Fact]
        public void CheckboxList_ItemCommandsGoThroughTheService()
        {
            var field = new CheckboxListData();
            field.Checkboxes.Add(new CheckboxData { Name = "a", Beschriftung = "a" });
            var service = new CheckboxService();
            var vm = Open<CheckboxListDialogViewModel>(field, new DialogService());
            vm.CheckBoxListDialogService = service;
            string Labels() => string.Join(",", vm.Checkboxes.Select(c => c.Beschriftung));

            vm.NewCommand.Execute(null);                       // a,c1
            vm.SelectCheckboxData = vm.Checkboxes[1];
            vm.MoveUpCommand.Execute(null);                    // c1,a
            Assert.Equal("c1,a", Labels());
            vm.MoveUpCommand.Execute(null);                    // already at the top
            vm.SelectCheckboxData = vm.Checkboxes[0];
            vm.EditCommand.Execute(null);                      // edited,a (the edited copy replaces it)
            Assert.Equal("edited,a", Labels());
            vm.SelectCheckboxData = vm.Checkboxes[1];
            // Moving the last item down changes nothing; "a" stays selected and the following
            // delete removes it.
            vm.MoveDownCommand.Execute(null);                  // at the bottom
            vm.DeleteCommand.Execute(null);
            Assert.Equal("edited", Labels());
            Assert.False(vm.DeleteCommand.CanExecute(null));   // nothing selected any more

            service.Answer = false;                            // cancelled dialogs change nothing
            vm.NewCommand.Execute(null);
            vm.SelectCheckboxData = vm.Checkboxes[0];
            vm.DeleteCommand.Execute(null);
            Assert.Equal("edited", Labels());
            Assert.Equal("a", field.Checkboxes[0].Beschriftung);   // the field keeps its items until OK

            vm.FormToModel();
            Assert.Equal(new[] { "edited" }, field.Checkboxes.Select(c => c.Beschriftung));
            // Only the service's dialogs are logged, not the moves; the cancelled new and delete
            // are logged too, because the dialogs were still asked.
            Assert.Equal(new[] { "new", "edit", "delete", "new", "delete" }, service.Calls);
        }

        /// <summary>
        /// Same role as CheckboxService without a log: a new item gets the text "n", an edited one
        /// "edited".
        /// </summary>
        private class PopupService : IPopupSelectFieldDialogService
        {
            public bool Answer = true;

            public bool NewItemDialog(ref PopupSelectItem data)
            {
                data.Text = "n";
                return Answer;
            }

            public bool EditItemDialog(ref PopupSelectItem data)
            {
                data.Text = "edited";
                return Answer;
            }

            public bool DeleteQuery()
            {
                return Answer;
            }
        }

        [Fact]
        public void PopupSelect_ItemCommandsGoThroughTheService()
        {
            var field = new PopupSelectField { Name = "p" };
            field.Items.Add(new PopupSelectItem { Text = "a" });
            var vm = Open<PopupSelectFieldDialogViewModel>(field, new DialogService());
            vm.PopupDialogService = new PopupService();
            string Texts() => string.Join(",", vm.Items.Select(i => i.Text));

            vm.NewCommand.Execute(null);
            vm.SelectedItem = vm.Items[1];
            vm.MoveUpCommand.Execute(null);
            Assert.Equal("n,a", Texts());
            // The selection follows the moved item, so "n" goes back down to a,n and the edit
            // below changes "n", giving a,edited.
            vm.MoveDownCommand.Execute(null);
            vm.EditCommand.Execute(null);
            Assert.Equal("a,edited", Texts());
            vm.SelectedItem = vm.Items[0];
            vm.DeleteCommand.Execute(null);
            Assert.Equal("edited", Texts());
            Assert.Equal("a", field.Items.Single().Text);

            // CommandOk writes the working list back to the field; the name "p" set above lets its
            // name check pass, which a blank name would fail.
            vm.CommandOk.Execute(null);
            Assert.Equal(new[] { "edited" }, field.Items.Select(i => i.Text));
        }

        /// <summary>
        /// The preview lists times from Start to End every Interval minutes, End included: 08:00 to
        /// 10:00 by 60 gives three entries, 11:30 to 13:00 by 45 gives 11:30, 12:15 and 13:00
        /// (shown as 01:00 PM), and a Start after End gives none.
        /// </summary>
        [Theory]
        [InlineData(8, 0, 10, 0, 60, false, "08:00|09:00|10:00")]
        [InlineData(11, 30, 13, 0, 45, true, "11:30 AM|12:15 PM|01:00 PM")]
        [InlineData(10, 0, 9, 0, 15, false, "")]
        public void TimeField_PreviewList(int h1, int m1, int h2, int m2, int interval, bool amPm, string expected)
        {
            // The 12-hour format comes from the project's design setting, not from the field, so
            // it is set on the model before the dialog opens.
            _project.Model.TimeFieldDesign_AMPM = amPm;
            var field = new TimeFieldData
            {
                Start = DateTime.Today.AddHours(h1).AddMinutes(m1),
                End = DateTime.Today.AddHours(h2).AddMinutes(m2),
                Interval = interval
            };
            var vm = Open<TimeFieldDialogViewModel>(field, new DialogService());
            Assert.Equal(expected, string.Join("|", vm.DemoList));
        }
        #endregion
    }
}
