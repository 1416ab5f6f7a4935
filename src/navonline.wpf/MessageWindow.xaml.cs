/*
 * Shows a list of strings: callers assign MessageList and then call set, which binds that same
 * list to both controls.
 */
using System.Collections.Generic;

namespace navonline.wpf;

public partial class MessageWindow
{
    public List<string> MessageList { get; set; }

    public MessageWindow()
    {
        InitializeComponent();
    }

    public void set()
    {
        lv1.ItemsSource = MessageList;
        YourListBox.ItemsSource = MessageList;
    }
}
