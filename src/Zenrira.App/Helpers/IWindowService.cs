/*
 * Declares operations for opening windows and dialogs by type or by id, and for returning the
 * user's selections as ids, id lists or strings.
 */
using System.Collections.Generic;
using System.Windows;

namespace Zenrira.App.Helpers;

public interface IHasItemID
{
    int ItemID { get; set; }
}

public interface IWindowService
{
    void ShowWindow<T>() where T : Window;
    void ShowDialog<T>() where T : Window;
    /// <summary>
    /// The constraint makes the window type implement IHasItemID, so the id can be passed to it
    /// through ItemID.
    /// </summary>
    void ShowEditDialog<T>(int id) where T : Window, IHasItemID;
    void ShowNewBizonylatDialog(string biztip);
    List<int> SelectSzallitolevel(int cegid, int partnerid);
    List<int> SzallitolevelKereses();
    void ShowBizonylatPrintPreview(int cegid, int bizonylatid);
    void ShowArkarbantartoList(int cegid, int bizonylatid);
    void ShowArkarbantarto(int cegid, int cikkid);
    int SelectBizonylat();
    void ShowKeszpenzVissza(int ertek);
    string GetNullasAfaIndoklas();
}
