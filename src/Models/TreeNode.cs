using System.Collections.ObjectModel;

namespace TI.FieldLog.Desktop.Models;

/// <summary>Nó da árvore do FieldLog (UI): atendimento → pastas → anotação.</summary>
public class TreeNode
{
    public string Title { get; set; } = "";
    public bool IsNote { get; set; }
    public string? NoteType { get; set; }
    public ServiceNote? Note { get; set; }
    /// <summary>
    /// Get-only and initialised, so JSON or callers add children instead of replacing the
    /// collection.
    /// </summary>
    public ObservableCollection<TreeNode> Children { get; } = new();

    /// <summary>Caminho de contexto (atendimento › pasta) exibido ao filtrar — ex.: "Feito 24/05/26 › Pasta".</summary>
    public string? Context { get; set; }

    /// <summary>Estado inicial da expansão; o indicador de expandir fica visível se houver filhos.</summary>
    public bool IsExpanded { get; set; }
}
