using System;
using System.Globalization;
using System.Windows.Data;

namespace SybeNix.Component.Views
{
    /// <summary>
    /// Creates the view named by a model's ViewType; the view takes the model as its DataContext
    /// from the element that shows it.
    /// </summary>
    public class ViewTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Type type ? Activator.CreateInstance(type) : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
