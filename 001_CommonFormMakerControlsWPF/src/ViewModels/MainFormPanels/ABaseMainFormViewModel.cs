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

    }
}
