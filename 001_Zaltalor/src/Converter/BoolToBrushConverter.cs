/*
 * Maps a boolean binding value to one of two brushes. By default true gives a lighter gray and
 * false a darker gray, and either brush can be replaced through its settable property.
 */
namespace Zaltalor.Converter
{
    using System;
    using Windows.UI;
    using Windows.UI.Xaml.Data;
    using Windows.UI.Xaml.Media;

    public class BoolToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // The cast throws when value is null or not a bool, so the binding source must supply
            // a bool.
            return (bool)value ? this.TrueBrush : this.FalseBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // Only one-way bindings can use this converter, because converting back throws.
            throw new NotImplementedException();
        }

        public Brush TrueBrush { get; set; } = new SolidColorBrush(Color.FromArgb(255, 230, 230, 230));

        public Brush FalseBrush { get; set; } = new SolidColorBrush(Color.FromArgb(255, 120, 120, 120));
    }
}
