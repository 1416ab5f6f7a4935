// Stand-in for the maker's MVVM library (Laky.Core.Wpf), written from the program's calls.
using System.ComponentModel;
using System.Linq.Expressions;

namespace Laky.Core.Wpf.Wpf
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when the view model is done and its window may close.
        /// </summary>
        public event EventHandler WindowCanBeClosed;

        /// <summary>
        /// Notifies the view model's own property that the expression starts from: for
        /// () => Bizonylat.bizfej.partner_nev that is Bizonylat, so every binding through it is
        /// read again.
        /// </summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            var member = property.Body as MemberExpression
                ?? (property.Body as UnaryExpression)?.Operand as MemberExpression;
            while (member?.Expression is MemberExpression parent)
            {
                member = parent;
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(member?.Member.Name));
        }

        protected void OnWindowCanBeClosed()
        {
            WindowCanBeClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
