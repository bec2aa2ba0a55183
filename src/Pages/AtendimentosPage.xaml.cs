using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Kryden.UI;
using TI.FieldLog.Desktop.Models;
using TI.FieldLog.Desktop.Services;

namespace TI.FieldLog.Desktop.Pages;

/// <summary>
/// Consulta dos .json do FieldLog (por ora só leitura — o .json só é alterável pelo app web).
/// Árvore: atendimento → pastas/anotações → anotação, igual ao app.
/// </summary>
public partial class AtendimentosPage : UserControl
{
    private ExportPackage? _pacote;

    public AtendimentosPage()
    {
        InitializeComponent();
        MontarFiltroTipo();
        // The handler is never removed, so the static event keeps this page alive; that is
        // harmless because the page is created once.
        KrydenLocalization.LanguageChanged += (_, _) => MontarFiltroTipo();
        Loaded += (_, _) => Carregar();
    }

    private void MontarFiltroTipo()
    {
        var sel = TipoCombo.SelectedIndex < 0 ? 0 : TipoCombo.SelectedIndex;
        // Only the first option is translated; the rest must stay equal to the NoteType values in
        // the export or filtering finds nothing.
        var todos = TryFindResource("Loc.Filter.All") as string ?? "Todos";
        TipoCombo.ItemsSource = new[] { todos, "Feito", "Pendente", "Ticket", "Problema", "Observação" };
        TipoCombo.SelectedIndex = sel;
    }

    // ── Carregamento ───────────────────────────────────────────

    private void Carregar()
    {
        // Runs on every Loaded, so returning to the page rereads the newest export. The info
        // message is dropped and only the empty hint shows.
        _pacote = JsonStore.CarregarMaisRecente(out _);
        AtualizarArvore();
    }

    // ── Árvore ────────────────────────────────────────────────

    private void AtualizarArvore()
    {
        if (_pacote is null)
        {
            Arvore.ItemsSource = null;
            VazioHint.Visibility = Visibility.Visible;
            return;
        }

        // TipoCombo.SelectedItem é a tradução ativa (string); checar SelectedIndex > 0 evita
        // filtrar errado quando o usuário escolhe a opção "Todos" (já traduzida).
        string? type = TipoCombo.SelectedIndex > 0 ? TipoCombo.SelectedItem as string : null;
        var lista = TreeBuilder.Build(_pacote, BuscaBox.Text, type);
        Arvore.ItemsSource = lista;
        VazioHint.Visibility = lista.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    private void OnBuscaChanged(object sender, TextChangedEventArgs e) => AtualizarArvore();
    private void OnTipoChanged(object sender, SelectionChangedEventArgs e) => AtualizarArvore();

    /// <summary>Clicar em qualquer lugar do item da árvore expande/recolhe (além do triângulo).</summary>
    private void OnHeaderClick(object sender, MouseButtonEventArgs e)
    {
        // Only items with children toggle; clicking a note just selects it.
        if (FindParent<TreeViewItem>(sender as DependencyObject) is { } item && item.HasItems)
            item.IsExpanded = !item.IsExpanded;
    }

    /// <summary>Sobe a árvore visual a partir de <paramref name="filho"/> até o primeiro <typeparamref name="T"/>; null se não houver.</summary>
    private static T? FindParent<T>(DependencyObject? filho) where T : DependencyObject
    {
        while (filho is not null and not T)
            filho = VisualTreeHelper.GetParent(filho);
        return filho as T;
    }

    /// <summary>Painel de detalhe + cor por prioridade ao selecionar uma anotação folha.</summary>
    private void OnNoSelecionado(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        // Cleared first so a stale body never remains when the selection moves to a folder or
        // visit.
        DetalheTexto.Inlines.Clear();
        if (e.NewValue is TreeNode node && node.IsNote && node.Note is not null)
        {
            DetalheTipo.Text = node.NoteType;
            DetalheTitulo.Text = node.Note.Title;
            PreencherTextoColorido(node.Note.Text);
        }
        else
        {
            DetalheTipo.Text = "";
            DetalheTitulo.Text = "";
        }
    }

    /// <summary>
    /// Mostra o texto da anotação destacando as tags <c>[...]</c> no amarelo da marca
    /// (Kryden:Accent). Cor da fonte do detalhe vem do recurso KrydenTextPrimaryBrush.
    /// </summary>
    private void PreencherTextoColorido(string texto)
    {
        // The fallback brushes apply when the theme lacks these resources.
        var accent = (Brush)TryFindResource("KrydenAccentBrush") ?? Brushes.Goldenrod;
        var tagBrush = (Brush)TryFindResource("KrydenTextMutedBrush") ?? Brushes.Gray;
        var textBrush = (Brush)TryFindResource("KrydenTextPrimaryBrush") ?? Brushes.White;

        int ultimo = 0;
        // Matches a bracket pair with no "]" inside, e.g. "a [x] b" gives "a ", "[", "x", "]", "
        // b". An unclosed "[" stays plain text.
        foreach (Match m in Regex.Matches(texto, @"\[[^\]]*\]"))
        {
            if (m.Index > ultimo)
                DetalheTexto.Inlines.Add(new Run(texto[ultimo..m.Index]) { Foreground = textBrush });

            // separa tags inseridas e campos vazios: "[" e "]" em subtom, o conteúdo em amarelo
            var conteudo = m.Value[1..^1];
            DetalheTexto.Inlines.Add(new Run("[") { Foreground = tagBrush });
            DetalheTexto.Inlines.Add(new Run(conteudo) { Foreground = accent });
            DetalheTexto.Inlines.Add(new Run("]") { Foreground = tagBrush });

            // Advancing past each match lets the text between tags, and the text after the last
            // one, be emitted once.
            ultimo = m.Index + m.Length;
        }
        if (ultimo < texto.Length)
            DetalheTexto.Inlines.Add(new Run(texto[ultimo..]) { Foreground = textBrush });
    }
}
