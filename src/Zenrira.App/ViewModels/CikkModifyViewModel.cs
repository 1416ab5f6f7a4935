/*
 * Edit dialog logic for a single item: id 0 starts from an empty CikkDto, any other id loads the
 * record for the current company. Save and a confirmed delete both close the containing window.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using System.Windows;
using System.Windows.Input;

namespace Zenrira.App.ViewModels;
public class CikkModifyViewModel : ModifyViewModelBase
{
    private readonly ICikkDataprovider _cikkDataprovider;


    public CikkDto item { get; set; }
    public ICommand DeleteCommand { get; set; }

    public CikkModifyViewModel(Window containerWindow, ICikkDataprovider CikkDataprovider, int itemId) : base(containerWindow)
    {
        _cikkDataprovider = CikkDataprovider;
        item = (itemId == 0) ? new CikkDto() : CikkDataprovider.GetByPk(App.ActualCegId, itemId);
        DeleteCommand = new RelayCommand(o =>
        {
            if (MessageBox.Show("Biztosan törli?", "Kérdés", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Delete takes ceg_id and cikk_id from the loaded item, while Save uses
                // App.ActualCegId; for a new, unsaved item these hold the DTO's defaults.
                _cikkDataprovider.Delete(item.ceg_id, item.cikk_id);
                _containerWindow.Close();
            }
        });
    }


    protected override void SaveCommandExecute(object o)
    {

        _cikkDataprovider.Save(App.ActualCegId, item);
        _containerWindow.Close();
    }
}
