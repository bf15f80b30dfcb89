using System.Windows;
using Shared.Client.ViewModels;

namespace Shared.Client.Wpf.Dialogs;

/// <summary>
/// Picks a document of the day and warehouse and reprints its labels (ReprintLabelsViewModel.Reprint).
/// </summary>
public partial class ReprintLabelsDialog : Window, IReprintLabelsDialog
{
    public ReprintLabelsDialog(ReprintLabelsViewModel viewModel)
    {
        InitializeComponent();
        // All state and commands live in the view model; the window only binds to it.
        DataContext = viewModel;
    }
}
