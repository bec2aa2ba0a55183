using System.Globalization;
using System.Runtime.CompilerServices;

namespace TI.FieldLog.Desktop.Tests;

internal static class TestEnvironment
{
    /// <summary>Temporary stand-in for LocalApplicationData, set before AppSettings is first used.</summary>
    public static readonly string DataHome = Path.Combine(Path.GetTempPath(), "fieldlog-tests-" + Guid.NewGuid());

    [ModuleInitializer]
    internal static void Init()
    {
        // Keeps the runner's real profile untouched: config.txt and the Documents fallback land here.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
        Environment.SetEnvironmentVariable("HOME", DataHome);
        // Titles use the culture's date separator; the program is written for pt-BR.
        CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("pt-BR");
    }

    public static string NovaPasta()
    {
        var pasta = Path.Combine(DataHome, Guid.NewGuid().ToString());
        Directory.CreateDirectory(pasta);
        return pasta;
    }
}
