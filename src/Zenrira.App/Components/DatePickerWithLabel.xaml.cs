/*
 * Follows the same label-plus-editor pattern as the check box control, here for a date: Label and
 * Value are dependency properties that the inner panel binds to.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenrira.App.Components
{
    /// <summary>
    /// Interaction logic for DatePickerWithLabel.xaml
    /// </summary>
    public partial class DatePickerWithLabel : UserControl
    {
        public DatePickerWithLabel()
        {
            InitializeComponent();
            // Scoping DataContext to the inner panel lets its XAML bind to Label and Value without
            // hiding the parent's DataContext from this control.
            this.stackPanel.DataContext = this;
        }

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(DatePickerWithLabel), new PropertyMetadata(""));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// No metadata is given, so the default is DateTime.MinValue, and outside bindings are
        /// one-way unless TwoWay is set.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(DateTime), typeof(DatePickerWithLabel));

        public DateTime Value
        {
            get { return (DateTime)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
