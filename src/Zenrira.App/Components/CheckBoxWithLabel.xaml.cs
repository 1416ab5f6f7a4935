/*
 * Reusable control that pairs a label text with a check state. Both are exposed as dependency
 * properties, so a parent view can bind to them while the control's inner XAML binds to the same
 * values.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenrira.App.Components
{
    /// <summary>
    /// Interaction logic for CheckBoxWithLabel.xaml
    /// </summary>  
    public partial class CheckBoxWithLabel : UserControl
    {
        public CheckBoxWithLabel()
        {
            InitializeComponent();
            // Only the inner panel gets this control as its DataContext. The control's own
            // DataContext stays inherited, so bindings a parent sets on it still resolve against
            // the parent's data.
            this.stackPanel.DataContext = this;
        }

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(CheckBoxWithLabel), new PropertyMetadata(""));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Registered with plain PropertyMetadata, so an outside binding is one-way unless it asks
        /// for Mode=TwoWay; the default value is false.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool), typeof(CheckBoxWithLabel), new PropertyMetadata(false));

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }
    }
}
