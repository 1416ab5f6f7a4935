/*
 * Turns a status code into a Hungarian label for display by matching the value's ToString result
 * exactly, case included, against five codes. Null or any other code yields an empty string, so
 * the bound text stays blank.
 */
using System;
using System.Windows.Data;

namespace navonline.wpf.Converters;

public class NAVStatusToTextConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        string result = "";
        if (value != null)
        {
            // Matching on ToString lets any type work, e.g. an enum member named DONE maps the
            // same as the string "DONE".
            switch (value.ToString())
            {
                case "DONE":
                    result="Sikeresen beküldve";
                    break;
                case "PROCESSING":
                    result = "Feldolgozás alatt";
                    break;
                case "SAVED":
                    result = "Befogadva";
                    break;
                case "ABORTED":
                    result = "Sikertelen küldés";
                    break;
                case "RECEIVED":
                    result = "Beérkezett";
                    break;
            }
        }

        return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
