namespace Shared.Client.Wpf.Dialogs;

/// <summary>
/// The dialog that reprints the labels of a document; the program registers a Func&lt;ReprintLabelsViewModel, IReprintLabelsDialog&gt;.
/// </summary>
public interface IReprintLabelsDialog
{
    /// <summary>
    /// Matches Window.ShowDialog, so a WPF window implements it without extra code.
    /// </summary>
    bool? ShowDialog();
}
