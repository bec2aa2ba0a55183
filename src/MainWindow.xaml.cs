/*
 * Builds the window's navigation lists (main: About and Logs; bottom: Settings). Each entry pairs
 * an icon glyph, a localization key and a page instance, and the window binds to itself.
 */
using System.Collections.Generic;
using Kryden.UI;
using TI.FieldLog.Desktop.Pages;

namespace TI.FieldLog.Desktop;

public partial class MainWindow : KrydenWindow
{
    public List<NavItem> MainItems { get; }
    public List<NavItem> BottomItems { get; }

    public MainWindow()
    {
        InitializeComponent();

        MainItems = new List<NavItem>
        {
            new() { Icon = "\uE946", LabelKey = "Loc.Nav.About", Page = new SobrePage() },
            new() { Icon = "\uE8B7", LabelKey = "Loc.Nav.Logs", Page = new AtendimentosPage() },
        };
        BottomItems = new List<NavItem>
        {
            new() { Icon = "\uE713", LabelKey = "Loc.Nav.Settings", Page = new ConfiguracoesPage() },
        };

        // Set only after both lists exist, since neither property raises change notifications.
        DataContext = this;
    }
}
