/*
 * Tests how AppSettings chooses the data folder and how JsonStore loads from it. DefinirPasta
 * writes the folder path to config.txt and exposes it as Pasta. CarregarMaisRecente picks the
 * .json file with the latest write time and reads its camelCase property names. It returns the
 * package with a message naming the file. On an empty folder, broken JSON or a folder that cannot
 * be opened, it returns null and a message instead of throwing.
 */
using TI.FieldLog.Desktop.Services;

namespace TI.FieldLog.Desktop.Tests;

/// <summary>Configurações and Atendimentos load; one class, as both go through the static AppSettings.</summary>
public class ArquivosTests
{
    [Fact]
    public void DefinirPasta_GravaConfigEDevolvePasta()
    {
        // A fresh folder per test keeps the other tests' files out of the search.
        var pasta = TestEnvironment.NovaPasta();

        AppSettings.DefinirPasta(pasta);

        // config.txt lands under DataHome because the module initializer points HOME and
        // XDG_DATA_HOME there.
        var config = Path.Combine(TestEnvironment.DataHome, "FieldLogDesktop", "config.txt");
        Assert.Equal(pasta, File.ReadAllText(config));
        Assert.Equal(pasta, AppSettings.Pasta);
    }

    [Fact]
    public void CarregarMaisRecente_LeOJsonMaisNovoEmCamelCase()
    {
        var pasta = TestEnvironment.NovaPasta();
        AppSettings.DefinirPasta(pasta);
        var antigo = Path.Combine(pasta, "antigo.json");
        File.WriteAllText(antigo, """{ "days": [], "folders": [], "notes": [] }""");
        // Backdating the write time makes novo.json the newest file.
        File.SetLastWriteTime(antigo, DateTime.Now.AddDays(-1));
        // There is no "folders" key, so the assertion below shows that a missing list comes back
        // empty rather than null.
        File.WriteAllText(Path.Combine(pasta, "novo.json"), """
            {
              "days": [ { "id": 1, "serviceType": "Feito", "date": "2026-05-24T09:00:00" } ],
              "notes": [ { "id": 5, "serviceDayId": 1, "title": "Cabo", "text": "[ok]", "noteType": "Feito" } ]
            }
            """);

        var pacote = JsonStore.CarregarMaisRecente(out var info);

        Assert.NotNull(pacote);
        // The title joins serviceType with the date as dd/MM/yy under pt-BR: "Feito" and
        // 2026-05-24 give "Feito 24/05/26".
        Assert.Equal("Feito 24/05/26", Assert.Single(pacote.Days).Titulo);
        Assert.Equal("Cabo", Assert.Single(pacote.Notes).Title);
        Assert.Empty(pacote.Folders);
        Assert.Contains("novo.json", info);
    }

    [Fact]
    public void CarregarMaisRecente_PastaVaziaOuArquivoRuimNaoDaPacote()
    {
        var pasta = TestEnvironment.NovaPasta();
        AppSettings.DefinirPasta(pasta);

        Assert.Null(JsonStore.CarregarMaisRecente(out var vazio));
        Assert.StartsWith("Nenhum arquivo .json", vazio);

        // The JSON is cut off, so parsing fails.
        File.WriteAllText(Path.Combine(pasta, "ruim.json"), "{ \"days\": [");
        Assert.Null(JsonStore.CarregarMaisRecente(out var erro));
        Assert.StartsWith("Erro ao ler ruim.json", erro);

        // A folder that can't be opened (here, under a file) gives a message, not an exception.
        AppSettings.DefinirPasta(Path.Combine(pasta, "ruim.json", "sub"));
        Assert.Null(JsonStore.CarregarMaisRecente(out var inacessivel));
        Assert.StartsWith("Erro ao abrir", inacessivel);
    }
}
