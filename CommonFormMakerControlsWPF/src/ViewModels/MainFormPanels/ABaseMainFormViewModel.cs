using System;
using DALogic.Mvvm;
using FormMakerLogic;
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.MainFormPanels
{
    public abstract class ABaseMainFormViewModel : ViewModelBase, IModelListener
    {
        private DataModel _model;
        public DataModel Model
        {
            get => _model;
            set => Set(() => Model, ref _model, value);
        }

        public ABaseMainFormViewModel()
        {
            Model = ProjectLogic.Instance.Model;
            ProjectLogic.Instance.Listeners.Add(this);
        }

        /// <summary>
        /// On Populate (a project opened) the views read every value again, Model's paths included.
        /// </summary>
        public virtual void Update(ProjectLogic.NotificationType type, object obj)
        {
            if (type == ProjectLogic.NotificationType.Populate)
            {
                RaisePropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Writes a changed setting into the project and marks the project dirty.
        /// </summary>
        protected void WriteToModel(string oldValue, string value, Action<string> write)
        {
            if (oldValue != value)
            {
                write(value);
                ProjectLogic.Instance.Dirty = true;
            }
        }

    }
}
