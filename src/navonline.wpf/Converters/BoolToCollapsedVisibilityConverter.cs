/*
 * Maps a bound boolean to WPF visibility: true shows the element, while false or null collapses it
 * so it takes no layout space.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace navonline.wpf.Converters;

public class BoolToCollapsedVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value == null)
            return Visibility.Collapsed;
        // Any non-null value that is not a bool throws an InvalidCastException here.
        return ((bool)value) ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
