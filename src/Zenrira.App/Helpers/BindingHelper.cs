/*
 * Attached property that makes a button, when clicked, push every bound value in its window back
 * to the binding source. Setting it to true on a Button hooks the Click event. The handler finds
 * the hosting window and walks the logical tree, calling UpdateSource on each data-bound property.
 * This way, values whose binding trigger has not fired yet, such as a LostFocus binding on a field
 * still being edited, reach their sources on the click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenrira.App.Helpers
{
    public static class BindingHelper
    {
        public static readonly DependencyProperty UpdateBindingsOnClickProperty =
            DependencyProperty.RegisterAttached(
                "UpdateBindingsOnClick",
                typeof(bool),
                typeof(BindingHelper),
                new PropertyMetadata(false, OnChanged));

        public static bool GetUpdateBindingsOnClick(DependencyObject obj) => (bool)obj.GetValue(UpdateBindingsOnClickProperty);
        public static void SetUpdateBindingsOnClick(DependencyObject obj, bool value) => obj.SetValue(UpdateBindingsOnClickProperty, value);


        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Targets that are not a Button are ignored, as is a change to false; each change to
            // true adds one more Click handler.
            if (d is Button button)
            {
                if ((bool)e.NewValue)
                {
                    button.Click += (s, ev) =>
                    {
                        // Window.GetWindow returns null when the button is not hosted in a window,
                        // and in that case nothing is updated.
                        var window = Window.GetWindow(button);
                        if (window != null)
                            UpdateAllBindings(window);
                    };
                }
            }
        }

        private static void UpdateAllBindings(DependencyObject parent)
        {
            // LogicalTreeHelper.GetChildren can also yield objects that are not dependency
            // objects, such as plain strings, hence the type check below.
            foreach (var child in LogicalTreeHelper.GetChildren(parent))
            {
                if (child is DependencyObject depObj)
                {
                    // Bindings are stored as local values, so enumerating the local values finds
                    // every bound property on this element without knowing its type.
                    var localValues = depObj.GetLocalValueEnumerator();
                    while (localValues.MoveNext())
                    {
                        var entry = localValues.Current;
                        if (BindingOperations.IsDataBound(depObj, entry.Property))
                        {
                            var expr = BindingOperations.GetBindingExpression(depObj, entry.Property);
                            expr?.UpdateSource();
                        }
                    }

                    // Recursion goes depth-first; the window passed in first is not checked
                    // itself, only its descendants.
                    UpdateAllBindings(depObj);
                }
            }
        }
    }

}
