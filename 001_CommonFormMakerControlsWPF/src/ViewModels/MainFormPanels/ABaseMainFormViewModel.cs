using System;
using DALogic.Mvvm;
using FormMakerLogic;
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.MainFormPanels
{
    public abstract class ABaseMainFormViewModel : ViewModelBase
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
        }

        public virtual void Update(ProjectLogic.NotificationType type, object obj)
        {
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
