namespace TI.FieldLog.Desktop.Models;

/// <summary>
/// Pacote de exportação deste app por atendimento — espelha o formato do
/// <c>ExportPackage</c> do FieldLog web. Ler este
/// formato mantém os .json do app web utilizáveis.
/// </summary>
public class ExportPackage
{
    /// <summary>
    /// Collections default to empty so a JSON file without a section still gives empty lists rather
    /// than null.
    /// </summary>
    public List<ServiceDay> Days { get; set; } = new();
    public List<ServiceFolder> Folders { get; set; } = new();
    public List<ServiceNote> Notes { get; set; } = new();
}

// ===== Registros da exportação (entidades do app web, só o necessário para ler) =====

/// <summary>Atendimento — espelha o <c>ServiceDay</c> do app web.</summary>
public class ServiceDay
{
    public int Id { get; set; }
    public string ServiceType { get; set; } = "";
    /// <summary>
    /// Visits are ordered by this value and it fills the dd/MM/yy part of the title, e.g. type
    /// "Feito" on 24 May 2026 gives "Feito 24/05/26".
    /// </summary>
    public DateTime Date { get; set; }
    public string? GeneralNotes { get; set; }

    /// <summary>Nó raiz da árvore, igual ao app: "Feito 24/05/26".</summary>
    public string Titulo => $"{ServiceType} {Date:dd/MM/yy}";
}

/// <summary>Pasta de anotações — espelha o <c>ServiceFolder</c> do app web.</summary>
public class ServiceFolder
{
    public int Id { get; set; }
    public int ServiceDayId { get; set; }
    /// <summary>Pasta-mãe; null na raiz.</summary>
    public int? ParentFolderId { get; set; }
    public string Title { get; set; } = "";
}

/// <summary>Registro de atendimento possível — espelha o <c>ServiceNote</c> do app web.
/// <c>Text</c> é o Rich Text (markdown) do app web.</summary>
public class ServiceNote
{
    public int Id { get; set; }
    public int ServiceDayId { get; set; }
    /// <summary>Pasta que contém o registro; null se estiver na raiz do atendimento.</summary>
    public int? ParentFolderId { get; set; }
    public string Title { get; set; } = "";
    public string Text { get; set; } = "";
    /// <summary>
    /// Compared exactly against the type filter options, so casing and accents must match.
    /// </summary>
    public string NoteType { get; set; } = "";
    public bool IsCompleted { get; set; }
}
