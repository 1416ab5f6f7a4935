/*
 * A reusable user control that pairs a label with a text box and exposes Label and Value as
 * bindable dependency properties, plus a method that moves keyboard focus to the inner text box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenrira.App.Components;

/// <summary>
/// Interaction logic for TextBoxWithLabel.xaml
/// </summary>
public partial class TextBoxWithLabel : UserControl
{
    public TextBoxWithLabel()
    {
        InitializeComponent();
        // Only the inner panel's DataContext is pointed at the control, so its XAML bindings
        // resolve Label and Value here while the control's own DataContext still comes from its
        // parent for outside bindings.
        stackPanel.DataContext = this;
    }

    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(TextBoxWithLabel), new PropertyMetadata(""));
    public string Label
    {
        get => (string)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    /// <summary>
    /// A binding on Value with no mode given is two-way and writes back on each change, not on lost
    /// focus.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
        "Value",
        typeof(object),
        typeof(TextBoxWithLabel),
        new FrameworkPropertyMetadata { BindsTwoWayByDefault = true, DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

    public object Value
    {
        get => GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public void SetFocusOnTextBox()
    {
        textBox.Focus();
    }
}
