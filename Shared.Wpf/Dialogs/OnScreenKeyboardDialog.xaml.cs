/*
 * Modal on-screen keyboard that works like NumericKeypadDialog but has letters, digits, Ç,
 * punctuation and a separate space key. Typed keys append to the text box, backspace removes one
 * character, and OK copies the box into Result and sets DialogResult to true. Any other way of
 * closing keeps Result equal to the starting text.
 */
using System.Windows;
using System.Windows.Controls;

namespace Shared.Wpf.Dialogs;

/// <summary>
/// Teclado no ecrã: devolve o texto escrito em <see cref="Result"/> quando fechado com OK.
/// </summary>
public partial class OnScreenKeyboardDialog : Window
{
    /// <summary>
    /// Splits the string into one-character strings, giving 40 keys in this order; the letters are
    /// upper case only, so these keys never type lower-case text.
    /// </summary>
    private static readonly string[] _keys =
        "1234567890QWERTYUIOPASDFGHJKLÇZXCVBNM,.-".Select(c => c.ToString()).ToArray();

    public string Result { get; private set; }

    public OnScreenKeyboardDialog(string text, string title)
    {
        InitializeComponent();
        Title = string.IsNullOrEmpty(title) ? "Teclado" : title;
        Result = text ?? string.Empty;
        InputTextBox.Text = Result;
        KeysItemsControl.ItemsSource = _keys;
    }

    private void Key_Click(object sender, RoutedEventArgs e)
    {
        // A Content that is not a string becomes null through 'as' and appends nothing.
        InputTextBox.Text += ((Button)sender).Content as string;
    }

    private void Space_Click(object sender, RoutedEventArgs e)
    {
        // Space needs its own button because the key list holds no space character.
        InputTextBox.Text += " ";
    }

    private void Backspace_Click(object sender, RoutedEventArgs e)
    {
        // Without this check, [..^1] on an empty string would throw.
        if (InputTextBox.Text.Length > 0)
            InputTextBox.Text = InputTextBox.Text[..^1];
    }

    private void Ok_Click(object sender, RoutedEventArgs e)
    {
        Result = InputTextBox.Text;
        // Closes a window shown with ShowDialog, which then returns true.
        DialogResult = true;
    }
}
