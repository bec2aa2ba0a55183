/*
 * Shows the folder where the FieldLog .json files are looked for and lets the user pick another
 * through a folder dialog, saving the choice via AppSettings.
 */
using System.Windows;
using System.Windows.Controls;
using Kryden.UI;
using Microsoft.Win32;
using TI.FieldLog.Desktop.Services;

namespace TI.FieldLog.Desktop.Pages;

/// <summary>Configurações do app: pasta dos .json do FieldLog.</summary>
public partial class ConfiguracoesPage : UserControl
{
    public ConfiguracoesPage()
    {
        InitializeComponent();
        PastaBox.Text = AppSettings.Pasta;
    }

    private void OnSelecionarPasta(object sender, RoutedEventArgs e)
    {
        var dialogo = new OpenFolderDialog
        {
            Title = "FieldLog",
            InitialDirectory = AppSettings.Pasta
        };
        // ShowDialog returns a nullable bool; only true (a confirmed folder) changes anything, and
        // cancelling leaves the setting and the box untouched.
        if (dialogo.ShowDialog() == true)
        {
            AppSettings.DefinirPasta(dialogo.FolderName);
            // Reads back from AppSettings, so the box shows the stored value.
            PastaBox.Text = AppSettings.Pasta;
            HintText.Text = TryFindResource("Loc.Settings.Hint") as string ?? "";
        }
    }
}
