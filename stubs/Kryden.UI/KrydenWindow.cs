// Stand-in for the Kryden.UI library: a window with a navigation column and a content area.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Kryden.UI;

/// <summary>
/// Its template (Themes/Generic.xaml) lists MainItems at the top and BottomItems at the bottom,
/// both read through the DataContext, and shows the chosen entry's Page.
/// </summary>
public class KrydenWindow : Window
{
    static KrydenWindow() => DefaultStyleKeyProperty.OverrideMetadata(
        typeof(KrydenWindow), new FrameworkPropertyMetadata(typeof(KrydenWindow)));

    public KrydenWindow()
    {
        Resources["KrydenAccentBrush"] = new SolidColorBrush(Color.FromRgb(0xF5, 0xC2, 0x1B));
        Resources["KrydenTextPrimaryBrush"] = Brushes.WhiteSmoke;
        Resources["KrydenTextMutedBrush"] = Brushes.Gray;
        AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(OnNavSelected));
    }

    private void OnNavSelected(object sender, SelectionChangedEventArgs e)
    {
        // Selections inside the pages bubble up here too; only the template's lists count.
        if (e.OriginalSource is not ListBox list || list.TemplatedParent != this
            || list.SelectedItem is not NavItem item)
            return;
        var other = list.Name == "PART_MainItems" ? "PART_BottomItems" : "PART_MainItems";
        if (GetTemplateChild(other) is ListBox otherList) otherList.SelectedItem = null;
        // The page instance is reused, so its state survives switching entries.
        Content = item.Page;
    }
}

/// <summary>Gives the string resource whose key is the bound value.</summary>
public class ResourceKeyConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => value is string key ? Application.Current?.TryFindResource(key) ?? key : null;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
