// Stand-in for the maker's MVVM library (Laky.Core.Wpf), written from the program's calls.
using System.Windows;
using System.Windows.Input;

namespace Laky.Core.Wpf.Wpf
{
    /// <summary>
    /// Base of the edit windows' view models: the window they edit in and a save command.
    /// </summary>
    public class ModifyViewModelBase : ViewModelBase
    {
        protected Window _containerWindow;

        public ICommand SaveCommand { get; }

        public ModifyViewModelBase()
        {
            SaveCommand = new RelayCommand(SaveCommandExecute);
        }

        public ModifyViewModelBase(Window containerWindow) : this()
        {
            _containerWindow = containerWindow;
        }

        protected virtual void SaveCommandExecute(object o)
        {
        }
    }
}
