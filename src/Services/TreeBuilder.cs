using TI.FieldLog.Desktop.Models;

namespace TI.FieldLog.Desktop.Services;

/// <summary>Monta a árvore (atendimento → pastas/anotações), com filtro por busca e tipo.</summary>
public static class TreeBuilder
{
    public static List<TreeNode> Build(ExportPackage p, string? term = null, string? type = null)
    {
        // com busca/tipo: lista plana das anotações que combinam
        if (!SemFiltro(term, type))
            return BuildNotasPlanas(p, term, type);

        // sem busca/tipo: árvore hierárquica (atendimento → pastas → anotações)
        var arvore = new List<TreeNode>();
        foreach (var day in p.Days.OrderByDescending(d => d.Date))
        {
            var raiz = new TreeNode { Title = day.Titulo };
            // Passing null starts at the day's root level: the folders and notes whose
            // ParentFolderId is null.
            AddChildren(raiz, day.Id, null, p);
            arvore.Add(raiz);
        }
        return arvore;
    }

    /// <summary>
    /// Filtro ativo: uma lista plana de anotações que combinam, com o texto do atendimento e
    /// da(s) pasta(s) como contexto. Ignora a hierarquia.
    /// </summary>
    private static List<TreeNode> BuildNotasPlanas(ExportPackage p, string? term, string? type) =>
        p.Notes.Where(n => NotaCombina(n, term, type))
               .OrderBy(n => n.Title, StringComparer.CurrentCultureIgnoreCase)
               .Select(n => new TreeNode
               {
                   Title = n.Title,
                   IsNote = true,
                   NoteType = n.NoteType,
                   Note = n,
                   Context = MontarContexto(n, p)
               })
               .ToList();

    /// <summary>Ex.: "Feito 24/05/26 › Pasta" (atendimento › caminho das pastas).</summary>
    private static string MontarContexto(ServiceNote n, ExportPackage p)
    {
        var partes = new List<string>();
        // A note whose day id matches no day gets no day title, so the path starts at its folders.
        var day = p.Days.FirstOrDefault(d => d.Id == n.ServiceDayId);
        if (day is not null) partes.Add(day.Titulo);

        // sobe pela cadeia de pastas até a raiz
        var cadeia = new List<string>();
        int? fid = n.ParentFolderId;
        // Walks up the folder chain and inserts each title at the front, so a note in B inside A
        // yields A, B. An unknown folder id stops the walk, keeping the path found so far.
        while (fid is not null)
        {
            var folder = p.Folders.FirstOrDefault(f => f.Id == fid);
            if (folder is null) break;
            cadeia.Insert(0, folder.Title);
            fid = folder.ParentFolderId;
        }
        partes.AddRange(cadeia);

        // Example: day "Feito 24/05/26" with folders A then B gives "Feito 24/05/26 › A › B". No
        // day and no folders gives an empty string.
        return string.Join(" › ", partes);
    }

    private static void AddChildren(TreeNode pai, int dayId, int? parentFolderId, ExportPackage p)
    {
        // Recursion depth follows folder nesting, and each level rescans every folder and note in
        // the package.
        foreach (var f in p.Folders
            .Where(f => f.ServiceDayId == dayId && f.ParentFolderId == parentFolderId)
            .OrderBy(f => f.Title, StringComparer.CurrentCultureIgnoreCase))
        {
            var node = new TreeNode { Title = f.Title };
            AddChildren(node, dayId, f.Id, p);
            pai.Children.Add(node);
        }
        foreach (var n in p.Notes
            .Where(n => n.ServiceDayId == dayId && n.ParentFolderId == parentFolderId)
            .OrderBy(n => n.Title, StringComparer.CurrentCultureIgnoreCase))
        {
            pai.Children.Add(new TreeNode
            {
                Title = n.Title,
                IsNote = true,
                NoteType = n.NoteType,
                Note = n
            });
        }
    }

    private static bool NotaCombina(ServiceNote n, string? term, string? type)
    {
        // The term matches the title or the text as a substring, case-insensitive in the current
        // culture; a blank term passes every note.
        var okTerm = string.IsNullOrWhiteSpace(term)
                     || n.Title.Contains(term, StringComparison.CurrentCultureIgnoreCase)
                     || n.Text.Contains(term, StringComparison.CurrentCultureIgnoreCase);
        var okType = string.IsNullOrWhiteSpace(type) || type == "Todos" || n.NoteType == type;
        return okTerm && okType;
    }

    private static bool SemFiltro(string? term, string? type)
        => string.IsNullOrWhiteSpace(term) && (string.IsNullOrWhiteSpace(type) || type == "Todos");
}
