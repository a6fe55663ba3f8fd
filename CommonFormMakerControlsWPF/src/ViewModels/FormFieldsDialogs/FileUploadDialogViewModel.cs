/*
 * Edits a file-upload form field. ModelToForm copies the size, the multiple flag, the error text,
 * the three media-type flags and the saved extension list from FileUploadData into bound
 * properties and Items rows, and FormToModel writes them back. Toggling Image, Video or Audio adds
 * or removes that type's extensions in Items, so the checkboxes and the editable list share Items.
 * FormField must hold a FileUploadData before any of those three setters runs, because each one
 * reads its extension list from it.
 */
using DALogic.Mvvm;
using FormMakerLogic;
using FormMakerLogic.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Eventing.Reader;
using System.Security.AccessControl;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class FileUploadDialogViewModel : AFormFieldDialogViewModel
    {
        #region Feld statt Property
        private string _groesse;
        private bool _multiple;
        private bool _image;
        private bool _video;
        private bool _audio;
        #endregion
        /// <summary>
        /// Read once from the ProjectLogic singleton when the view model is built, so a later
        /// change to ComboFormType does not show up here.
        /// </summary>
        public int FormType { get; }
        public FileUploadData FileUploadField => (FileUploadData)FormField;
        private string _errorMessageFile = String.Empty;
        /// <summary>
        /// Editable extension rows. ModelToForm and the media-type setters fill them, blank rows
        /// are pruned, and FormToModel copies what remains into UploadFileExtensions.
        /// </summary>
        public ObservableCollection<ExtensionItem> Items { get; set; } = new ObservableCollection<ExtensionItem>();

        public FileUploadDialogViewModel()
        {
            FormType = ProjectLogic.Instance.Model.ComboFormType;
        }

        public override void ModelToForm()
        {
            base.ModelToForm();

            Groesse = FileUploadField.Groesse;
            Multiple = FileUploadField.Multiple;
            ErrorMessageFile = FileUploadField.ErrorMessageFileExtentions;
         
            // Each of these three setters also appends or removes extensions in Items. The Clear
            // below discards whatever they added, so Items ends up matching the saved
            // UploadFileExtensions exactly.
            Audio = FileUploadField.AllowAudioFiles;
            Image = FileUploadField.AllowImageFiles;
            Video = FileUploadField.AllowVideoFiles;
            Items.Clear();
            foreach (var item in FileUploadField.UploadFileExtensions)
            {
                Items.Add(new ExtensionItem() { Extension = item});
            }
            
        }



        public override void FormToModel()
        {
            base.FormToModel();
            FileUploadField.Groesse = Groesse;
            FileUploadField.AllowAudioFiles = Audio;
            FileUploadField.AllowImageFiles = Image;
            FileUploadField.AllowVideoFiles = Video;
            FileUploadField.Multiple = Multiple;
            FileUploadField.ErrorMessageFileExtentions = ErrorMessageFile;
            // Blank rows are dropped first so they never reach the model, which also removes them
            // from the list the dialog shows.
            RemoveEmptyItems();
            FileUploadField.UploadFileExtensions.Clear();
            foreach (var item in Items)
            {
                FileUploadField.UploadFileExtensions.Add(item.Extension);
            }

        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift rows that have not been checked yet; for rows
        /// "", "pdf" and " " only "pdf" remains.
        /// </summary>
        private void RemoveEmptyItems()
        {
            for (var j = Items.Count - 1; j >= 0; j--)
            {
                if (String.IsNullOrWhiteSpace(Items[j].Extension.Trim()))
                {
                    Items.RemoveAt(j);
                }
            }
        }

  

        public string Groesse
        {
            get => _groesse;
            set => Set(() => Groesse, ref _groesse, value);
        }

        public bool Multiple
        {
            get => _multiple;
            set => Set(() => Multiple, ref _multiple, value);
        }

        public bool Image
        {
            get => _image;
            set
            {
                Set(() => Image, ref _image, value);
                // Runs on every assignment, whether or not the value changed: true appends the
                // image extensions to Items, and false removes every row that matches one of them.
                UpdateListWithItems(value, FileUploadField.ImageFileExtentions);
            }
        }

        /// <summary>
        /// Example: with Items holding "pdf" and a list of "jpg" and "png", true gives "pdf",
        /// "jpg", "png" and false brings it back to "pdf". Blank rows are pruned in both cases.
        /// </summary>
        private void UpdateListWithItems(bool isChecked, List<string> extensions)
        {
            if (isChecked)
            {
                foreach (var item in extensions)
                {
                    Items.Add(new ExtensionItem() { Extension = item });
                }
            }
            else
            {
                RemoveItemsFromItems(extensions);
            }
            RemoveEmptyItems();
        }

        /// <summary>
        /// Compares by exact string and removes every matching row, so an extension entered twice
        /// disappears completely.
        /// </summary>
        private void RemoveItemsFromItems(List<string> fileExtenstionList)
        {
            foreach (var fileExtension in fileExtenstionList)
            {
                for (var i = Items.Count - 1; i >= 0; i--)
                {
                    if (Items[i].Extension == fileExtension)
                    {
                        Items.RemoveAt(i);
                    }
                }
            }
        }

        public bool Video
        {
            get => _video;
            set
            {
                Set(() => Video, ref _video, value);
                UpdateListWithItems(value, FileUploadField.VideoFileExtentions);
            }
        }

        public bool Audio
        {
            get => _audio;
            set
            {
                Set(() => Audio, ref _audio, value);
                UpdateListWithItems(value, FileUploadField.AudioFileExtentions);
            }
        }

        public string ErrorMessageFile
        {
            get => _errorMessageFile;
            set
            {
                Set(() => ErrorMessageFile, ref _errorMessageFile, value);
            }
        }
    }

    /// <summary>
    /// One extension string held as a row object. Extension starts empty, so a row left unfilled
    /// counts as blank and is pruned.
    /// </summary>
    public class ExtensionItem
    {
        public string Extension { get; set; } = String.Empty;
    }
}
