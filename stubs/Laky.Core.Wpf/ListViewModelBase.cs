// Stand-in for the maker's MVVM library (Laky.Core.Wpf), written from the program's calls.
using System.Windows.Input;

namespace Laky.Core.Wpf.Wpf
{
    public class ItemSelectedEventArgs : EventArgs
    {
        public int ItemID { get; set; }
    }

    /// <summary>
    /// Base of the list windows' view models: search text that reloads, the list commands, and
    /// selection of an item when the list is opened to pick one.
    /// </summary>
    public class ListViewModelBase : ViewModelBase
    {
        private string _searchText = "";

        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                OnPropertyChanged(() => SearchText);
                LoadData();
            }
        }

        public ICommand SelectCommand { get; set; }
        public ICommand NewItemCommand { get; set; }
        public ICommand ModifyCommand { get; set; }

        /// <summary>
        /// Selects the item when the list was opened for picking, else opens it for editing.
        /// </summary>
        public ICommand DoubleClickCommand { get; }

        public bool SelectionMode { get; set; }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public ListViewModelBase()
        {
            DoubleClickCommand = new RelayCommand(o => (SelectionMode ? SelectCommand : ModifyCommand)?.Execute(o));
        }

        protected virtual void LoadData()
        {
        }

        protected void OnItemSelected(ItemSelectedEventArgs e)
        {
            ItemSelected?.Invoke(this, e);
        }
    }
}
