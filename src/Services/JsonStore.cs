using System.IO;
using System.Text.Json;
using TI.FieldLog.Desktop.Models;

namespace TI.FieldLog.Desktop.Services;

/// <summary>
/// Lê os .json no formato do FieldLog web (exportação), sem SQLite.
/// Carrega o arquivo mais recente da pasta de configuração.
/// </summary>
public static class JsonStore
{
    public static string Pasta => AppSettings.Pasta;

    /// <summary>Carrega o .json mais recente da pasta. Retorna null (e preenche <paramref name="info"/>) se vazio.</summary>
    public static ExportPackage? CarregarMaisRecente(out string info)
    {
        // Creating the folder first keeps GetFiles from throwing on a fresh install; an empty
        // folder then yields the "no files" message. A drive or folder that can't be reached
        // gives an error message instead of an exception.
        string[] arquivos;
        try
        {
            Directory.CreateDirectory(Pasta);
            arquivos = Directory.GetFiles(Pasta, "*.json");
        }
        catch (Exception ex)
        {
            info = "Erro ao abrir " + Pasta + ": " + ex.Message;
            return null;
        }
        if (arquivos.Length == 0)
        {
            info = "Nenhum arquivo .json em " + Pasta;
            return null;
        }

        // Only the newest file by last write time is read; older exports in the folder are
        // ignored.
        var recente = arquivos.OrderByDescending(File.GetLastWriteTime).First();
        try
        {
            var json = File.ReadAllText(recente);
            var opts = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            // Deserialize returns null for a literal JSON null, hence the zero count fallback
            // below.
            var pacote = JsonSerializer.Deserialize<ExportPackage>(json, opts);
            var total = pacote?.Days.Count ?? 0;
            info = $"{total} atendimento(s) — {Path.GetFileName(recente)}";
            return pacote;
        }
        catch (Exception ex)
        {
            info = "Erro ao ler " + Path.GetFileName(recente) + ": " + ex.Message;
            return null;
        }
    }
}
