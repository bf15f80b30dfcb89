/*
 * Attached properties make a TextBox open a modal keyboard dialog instead of taking typed input.
 * Turning IsKeyboardEnabled on makes the box read-only and hooks its preview mouse-down. Each
 * click that isn't inside a child Button is swallowed. A deferred dispatcher call then opens a
 * digit keypad when the InputScope lists Digits, or a full keyboard otherwise. The dialog is
 * titled from Title, and its result is copied back only when the dialog returns true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Shared.Wpf.Dialogs;

namespace Shared.Wpf.Behaviors;

/// <summary>
/// Behavior that opens an on-screen keyboard or numeric keypad when a TextBox is clicked.
/// </summary>
public static class KeyboardSupport
{
    #region Dependency Properties

    /// <summary>
    /// Title is read when the click happens, so a later change applies to the next dialog opened.
    /// </summary>
    public static readonly DependencyProperty TitleProperty =  DependencyProperty.RegisterAttached("Title", typeof(string), typeof(KeyboardSupport), new PropertyMetadata(string.Empty));
    /// <summary>
    /// The value has an effect only through its change callback, and only on a TextBox. That
    /// callback runs only on a real change, so the handler is never attached twice in a row.
    /// </summary>
    public static readonly DependencyProperty IsKeyboardEnabledProperty = DependencyProperty.RegisterAttached(
        "IsKeyboardEnabled",
        typeof(bool),
        typeof(KeyboardSupport),
        new PropertyMetadata(false,OnIsKeyboardEnabledChanged));

    #endregion

    #region CLR Accessors

    public static string GetTitle(DependencyObject obj)
    {
        return (string)obj.GetValue(TitleProperty);
    }
    public static void SetTitle(DependencyObject obj, string value)
    {
        obj.SetValue(TitleProperty, value);
    }
    public static bool GetIsKeyboardEnabled(DependencyObject obj)
    {
        return (bool)obj.GetValue(IsKeyboardEnabledProperty);
    }
    public static void SetIsKeyboardEnabled(DependencyObject obj, bool value)
    {
        obj.SetValue(IsKeyboardEnabledProperty, value);
    }
    #endregion

    #region Event Handlers

    #region Private Event Handlers

    private static void OnIsKeyboardEnabledChanged(DependencyObject d,DependencyPropertyChangedEventArgs e)
    {
        if (d is TextBox textBox)
        {
            if ((bool)e.NewValue)
            {
                // Read-only blocks typed edits, so the text changes only through the dialog's
                // result.
                textBox.IsReadOnly = true;
                // The tunneling preview event reaches this handler before the TextBox processes
                // the click itself.
                textBox.PreviewMouseDown += TextBox_MouseDown;
            }
            else
            {
                textBox.IsReadOnly = false;
                textBox.PreviewMouseDown -= TextBox_MouseDown;
            }
        }
    }
    private static void TextBox_MouseDown(object sender, MouseButtonEventArgs e)
    {
        if (sender is not TextBox textBox)
            return;

        // Ignorar si el click fue en un botón (ej. clear button u otro control)
        if (e.OriginalSource is DependencyObject source && FindAncestor<Button>(source) != null)
            return;

        e.Handled = true; // Evita que el click siga propagándose

        // A null scope or null names list yields null, and null == true is false, so such boxes
        // get the full keyboard.
        bool isDigitsInput = textBox.InputScope?.Names?.Cast<InputScopeName>()
                             .Any(n => n.NameValue == InputScopeNameValue.Digits) == true;

        // Usar Dispatcher para asegurar que la acción se ejecute en el hilo de UI después del evento
        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
        {
            if (isDigitsInput)
            {
                ShowNumericKeypad(textBox);
            }
            else
            {
                ShowOnScreenKeyboard(textBox);
            }

            // Asegura que el TextBox pueda recibir el foco
            textBox.Focusable = true;
        }), System.Windows.Threading.DispatcherPriority.Background);
    }

    private static void ShowNumericKeypad(TextBox textBox)
    {
        // The dialog starts from the current text. Closing it without a true result leaves Text
        // unchanged, but focus returns to the box either way.
        var keypad = new NumericKeypadDialog(textBox.Text, GetTitle(textBox));
        if (keypad.ShowDialog() == true)
        {
            textBox.Text = keypad.Result;
        }
        textBox.Focus();
    }

    private static void ShowOnScreenKeyboard(TextBox textBox)
    {
        var keyboard = new OnScreenKeyboardDialog(textBox.Text, GetTitle(textBox));
        if (keyboard.ShowDialog() == true)
        {
            textBox.Text = keyboard.Result;
        }
        textBox.Focus();
    }

    // Helper para buscar el padre de un tipo dado
    private static T? FindAncestor<T>(DependencyObject current) where T : DependencyObject
    {
        // Walks up the visual parents. GetParent returns null at the root, which ends the loop
        // with no match.
        while (current != null)
        {
            // The starting element counts too, so a click directly on a Button matches.
            if (current is T target)
                return target;
            current = VisualTreeHelper.GetParent(current);
        }
        return null;
    }
    #endregion
    #endregion
}
