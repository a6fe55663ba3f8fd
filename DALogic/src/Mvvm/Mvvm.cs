/*
 * DALogic.Mvvm: the MVVM base classes of the maker, thin subclasses of MVVM Light 5.4.1.1.
 * RelayCommand uses the portable GalaSoft.MvvmLight.Command variant (no CommandManager),
 * so view models also run where WPF does not (Mono); CanExecute changes are raised by the view models.
 */
using System;

namespace DALogic.Mvvm
{
    public class ObservableObject : GalaSoft.MvvmLight.ObservableObject
    {
    }

    public class ViewModelBase : GalaSoft.MvvmLight.ViewModelBase
    {
    }

    public class RelayCommand : GalaSoft.MvvmLight.Command.RelayCommand
    {
        // keepTargetAlive: lambdas given by the view models must not be collected
        public RelayCommand(Action execute) : base(execute, true)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute) : base(execute, canExecute, true)
        {
        }
    }

    public class RelayCommand<T> : GalaSoft.MvvmLight.Command.RelayCommand<T>
    {
        public RelayCommand(Action<T> execute) : base(execute, true)
        {
        }
    }

    public class Messenger : GalaSoft.MvvmLight.Messaging.Messenger
    {
    }
}
