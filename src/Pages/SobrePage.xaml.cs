/*
 * About page: writes the footer prefix with the current year and opens external site and contact
 * links through the operating system shell.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace TI.FieldLog.Desktop.Pages;

/// <summary>Página Sobre: descrição + ícones sociais.</summary>
public partial class SobrePage : UserControl
{
    public SobrePage()
    {
        InitializeComponent();
        // The year comes from the local clock at construction, so it stays fixed for the life of
        // this page instance.
        RodapePrefix.Text = $"FieldLog Desktop · © {DateTime.Now.Year} ";
    }

    private void OnWebsite(object sender, RoutedEventArgs e)   => Abrir("https://www.empresa.example");
    private void OnGitHub(object sender, RoutedEventArgs e)    => Abrir("https://github.com/exemplo-dev");
    private void OnDiscord(object sender, RoutedEventArgs e)   => Abrir("https://discord.gg/CONVITE");
    private void OnWhatsApp(object sender, RoutedEventArgs e)  => Abrir("https://wa.me/5500000000000");
    private void OnEmail(object sender, RoutedEventArgs e)     => Abrir("mailto:contato@empresa.example");

    private static void Abrir(string url)
    {
        // UseShellExecute lets the OS open the URL with its default handler, such as a browser or
        // mail client. Any failure is swallowed, so a click with no handler does nothing.
        try { Process.Start(new ProcessStartInfo(url) { UseShellExecute = true }); }
        catch { /* sem browser configurado */ }
    }
}
