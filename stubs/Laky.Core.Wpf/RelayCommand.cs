// Stand-in for the maker's MVVM library (Laky.Core.Wpf), written from the program's calls.
using System.Windows.Input;

namespace Laky.Core.Wpf.Wpf
{
    /// <summary>
    /// A command that runs its action; it can always execute.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        public RelayCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute(parameter);
    }
}
