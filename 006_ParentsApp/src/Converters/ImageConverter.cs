using System;
using System.Globalization;
using System.IO;

namespace ParentsApp.Converters;

/// <summary>
/// An image source from a web address, a file name or image bytes. An empty value gives null.
/// </summary>
public class ImageConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is byte[] bytes)
        {
            return ImageSource.FromStream(() => new MemoryStream(bytes));
        }
        if (value is string path && !string.IsNullOrEmpty(path))
        {
            if (Uri.TryCreate(path, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return ImageSource.FromUri(uri);
            }
            return ImageSource.FromFile(path);
        }
        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
