/*
 * Modal numeric keypad. The constructor puts the given text in the text box, each key button
 * appends its label, backspace removes the last character, and OK copies the box into Result and
 * sets DialogResult to true. Result changes nowhere else, so closing any other way leaves it equal
 * to the starting text.
 */
using System.Windows;
using System.Windows.Controls;

namespace Shared.Wpf.Dialogs;

/// <summary>
/// Teclado numérico: devolve o texto escrito em <see cref="Result"/> quando fechado com OK.
/// </summary>
public partial class NumericKeypadDialog : Window
{
    /// <summary>
    /// Labels for the key buttons, given to KeysItemsControl as its items: digits, a comma and a
    /// minus sign.
    /// </summary>
    private static readonly string[] _keys = ["7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ",", "-"];

    public string Result { get; private set; }

    public NumericKeypadDialog(string text, string title)
    {
        InitializeComponent();
        Title = string.IsNullOrEmpty(title) ? "Teclado numérico" : title;
        // Null text becomes empty, so Result is never null and the box starts with a real string.
        Result = text ?? string.Empty;
        InputTextBox.Text = Result;
        KeysItemsControl.ItemsSource = _keys;
    }

    private void Key_Click(object sender, RoutedEventArgs e)
    {
        // If the button's Content is not a string, 'as' gives null, concatenation adds nothing,
        // and the text stays unchanged.
        InputTextBox.Text += ((Button)sender).Content as string;
    }

    private void Backspace_Click(object sender, RoutedEventArgs e)
    {
        // Guards the empty case, where the range [..^1] would throw.
        if (InputTextBox.Text.Length > 0)
            InputTextBox.Text = InputTextBox.Text[..^1];
    }

    private void Ok_Click(object sender, RoutedEventArgs e)
    {
        Result = InputTextBox.Text;
        // Setting DialogResult closes a window opened with ShowDialog and makes that call return
        // true.
        DialogResult = true;
    }
}
