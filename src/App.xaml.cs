/*
 * Runs the base startup, points Kryden localization at the Portuguese string dictionary packed in
 * this assembly, then applies Portuguese.
 */
using System;
using System.Windows;
using Kryden.UI;

namespace TI.FieldLog.Desktop;

public partial class App : Application
{
    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        KrydenLocalization.Configure(new Uri(
            "pack://application:,,,/TI.FieldLog.Desktop;component/Resources/Strings.pt.xaml"));
        KrydenLocalization.Apply(AppLanguage.Portugues);
    }
}
