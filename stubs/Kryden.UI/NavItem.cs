// Stand-in for the Kryden.UI library: one entry of the KrydenWindow navigation.
using System.Windows;

namespace Kryden.UI;

public class NavItem
{
    /// <summary>Glyph of the Segoe MDL2 Assets font.</summary>
    public string Icon { get; set; } = "";
    /// <summary>Key of the string resource shown as the label.</summary>
    public string LabelKey { get; set; } = "";
    /// <summary>Shown in the content area when the entry is chosen.</summary>
    public UIElement? Page { get; set; }
}
