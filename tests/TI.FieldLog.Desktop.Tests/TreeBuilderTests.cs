/*
 * Tests TreeBuilder.Build on a fixed package of two days, three folders (one nested) and three
 * notes. With no filter it returns one root per day, the newest day first. Under each day, folders
 * come before notes and names sort without regard to case. With search text it returns a flat list
 * of matching notes. Each match carries a context path of day title and folder titles.
 */
using TI.FieldLog.Desktop.Models;
using TI.FieldLog.Desktop.Services;

namespace TI.FieldLog.Desktop.Tests;

public class TreeBuilderTests
{
    private static readonly ExportPackage Pacote = new()
    {
        Days =
        {
            new ServiceDay { Id = 1, ServiceType = "Feito", Date = new DateTime(2026, 5, 24) },
            new ServiceDay { Id = 2, ServiceType = "Pendente", Date = new DateTime(2026, 6, 1) },
        },
        Folders =
        {
            new ServiceFolder { Id = 10, ServiceDayId = 1, Title = "Beta" },
            new ServiceFolder { Id = 11, ServiceDayId = 1, ParentFolderId = 10, Title = "Sub" },
            new ServiceFolder { Id = 12, ServiceDayId = 1, Title = "alfa" },
        },
        Notes =
        {
            new ServiceNote { Id = 100, ServiceDayId = 1, ParentFolderId = 11, Title = "Zeta", Text = "trocar [switch]", NoteType = "Feito" },
            new ServiceNote { Id = 101, ServiceDayId = 1, Title = "aaa nota", NoteType = "Pendente" },
            new ServiceNote { Id = 102, ServiceDayId = 2, Title = "switch novo", NoteType = "Ticket" },
        },
    };

    /// <summary>
    /// Projects titles so that order can be compared as a whole array.
    /// </summary>
    private static string[] Titulos(IEnumerable<TreeNode> nos) => nos.Select(n => n.Title).ToArray();

    [Fact]
    public void Build_SemFiltro_VisitasRecentesPrimeiroPastasAntesDasNotas()
    {
        var arvore = TreeBuilder.Build(Pacote);

        Assert.Equal(new[] { "Pendente 01/06/26", "Feito 24/05/26" }, Titulos(arvore));
        // Index 1 is the May day, because the June day sorts first.
        var feito = arvore[1];
        // "alfa" precedes "Beta", so case is ignored. "aaa nota" still comes last because notes
        // follow folders.
        Assert.Equal(new[] { "alfa", "Beta", "aaa nota" }, Titulos(feito.Children));
        var sub = Assert.Single(feito.Children[1].Children);
        Assert.Equal("Sub", sub.Title);
        var nota = Assert.Single(sub.Children);
        Assert.True(nota.IsNote);
        // The node holds the package's own note instance.
        Assert.Same(Pacote.Notes[0], nota.Note);
    }

    [Fact]
    public void Build_ComBuscaETipo_ListaPlanaComContexto()
    {
        // Found by text alone, with its full context.
        var feito = Assert.Single(TreeBuilder.Build(Pacote, "SWITCH", "Feito"));
        Assert.Equal("Zeta", feito.Title);
        Assert.Equal("Feito 24/05/26 › Beta › Sub", feito.Context);

        // One note matches by its title, the other only by its text "[switch]".
        Assert.Equal(new[] { "switch novo", "Zeta" }, Titulos(TreeBuilder.Build(Pacote, "switch")));
        // With no search text, a lower-case "feito" type yields nothing.
        Assert.Empty(TreeBuilder.Build(Pacote, null, "feito"));
        Assert.Equal(2, TreeBuilder.Build(Pacote, "  ", "Todos").Count);
    }
}
