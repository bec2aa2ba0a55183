// Stand-in for the Kryden.UI library: loads the program's string dictionary into the application.
using System.Windows;

namespace Kryden.UI;

public enum AppLanguage
{
    Portugues
}

public static class KrydenLocalization
{
    private static Uri? _source;
    private static ResourceDictionary? _applied;

    public static event EventHandler? LanguageChanged;

    public static void Configure(Uri source) => _source = source;

    public static void Apply(AppLanguage language)
    {
        var dictionary = new ResourceDictionary { Source = _source };
        var merged = Application.Current.Resources.MergedDictionaries;
        // Replaces the dictionary applied before, so keys are never looked up in a stale one.
        if (_applied is not null) merged.Remove(_applied);
        merged.Add(dictionary);
        _applied = dictionary;
        LanguageChanged?.Invoke(null, EventArgs.Empty);
    }
}
