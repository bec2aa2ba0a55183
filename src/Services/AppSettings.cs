/*
 * Holds the .json folder setting. It is cached in a static field, loaded lazily from a text file
 * under local app data with a Documents fallback, and saved by DefinirPasta.
 */
using System.IO;

namespace TI.FieldLog.Desktop.Services;

/// <summary>Configurações do app. Por enquanto só a pasta dos .json do FieldLog, apontada pelo usuário.</summary>
public static class AppSettings
{
    private static readonly string ConfigPath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "FieldLogDesktop", "config.txt");

    private static string? _pasta;

    public static string Pasta
    {
        get
        {
            if (_pasta is not null) return _pasta;
            try { if (File.Exists(ConfigPath)) _pasta = File.ReadAllText(ConfigPath).Trim(); }
            catch { /* ignora */ }
            // A missing, blank or unreadable config falls back to Documents\FieldLog; that default
            // is cached but not written to disk.
            if (string.IsNullOrWhiteSpace(_pasta))
                _pasta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "FieldLog");
            return _pasta;
        }
    }

    public static void DefinirPasta(string pasta)
    {
        // The cache is updated first, so the new folder holds for this session even if saving
        // fails.
        _pasta = pasta;
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath)!);
            File.WriteAllText(ConfigPath, pasta);
        }
        catch { /* ignora */ }
    }
}
