/*
 * Loads the current company's system preferences when created; SaveCommand writes them back
 * through ISystemprefManager and then signals that the window may close. Nothing is written until
 * SaveCommand runs.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using System.Windows.Input;

namespace Zenrira.App.ViewModels;
public class RendszerparameterViewModel : ViewModelBase
{
    public SystemprefDto Systempref { get; set; }

    private readonly ISystemprefManager _systemprefManager;

    public ICommand SaveCommand { get; set; }

    public RendszerparameterViewModel(ISystemprefManager systemprefManager)
    {
        _systemprefManager = systemprefManager;
        Systempref = _systemprefManager.Get(App.ActualCegId);
        SaveCommand = new RelayCommand(o =>
        {
            _systemprefManager.Save(App.ActualCegId, Systempref);
            OnWindowCanBeClosed();
        });
    }
}
