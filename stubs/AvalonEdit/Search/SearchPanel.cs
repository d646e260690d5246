// Stand-in for AvalonEdit (ICSharpCode.AvalonEdit), which the package registry does not serve.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ICSharpCode.AvalonEdit.Search
{
    /// <summary>
    /// A search bar above a TextEditor: Ctrl+F opens it, Enter or F3 finds the next match (Shift: the previous one,
    /// the search wraps around, case is ignored), Escape closes it. The match is selected in the editor.
    /// </summary>
    public sealed class SearchPanel
    {
        private readonly TextEditor _editor;
        private readonly TextBox _pattern = new TextBox { Width = 200, VerticalContentAlignment = VerticalAlignment.Center };
        private readonly TextBlock _noMatch = new TextBlock
        {
            Text = "No match",
            Foreground = Brushes.DarkRed,
            Margin = new Thickness(8, 0, 0, 0),
            VerticalAlignment = VerticalAlignment.Center,
            Visibility = Visibility.Collapsed,
        };

        private SearchPanel(TextEditor editor)
        {
            _editor = editor;

            var bar = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4) };
            bar.Children.Add(new TextBlock { Text = "Find:", Margin = new Thickness(0, 0, 6, 0), VerticalAlignment = VerticalAlignment.Center });
            bar.Children.Add(_pattern);
            bar.Children.Add(MakeButton("\u25B2", "Previous match (Shift+F3)", () => Find(false)));
            bar.Children.Add(MakeButton("\u25BC", "Next match (F3)", () => Find(true)));
            bar.Children.Add(MakeButton("\u2715", "Close (Esc)", Close));
            bar.Children.Add(_noMatch);
            editor.SearchHost.Child = bar;
            editor.SearchHost.Background = SystemColors.ControlBrush;

            _pattern.TextChanged += (sender, e) => _noMatch.Visibility = Visibility.Collapsed;
            _pattern.KeyDown += OnKeyDown;
            editor.PreviewKeyDown += OnKeyDown;
        }

        /// <summary>Adds the search bar to the editor and returns it.</summary>
        public static SearchPanel Install(TextEditor editor)
        {
            if (editor == null)
            {
                throw new ArgumentNullException(nameof(editor));
            }

            return new SearchPanel(editor);
        }

        private bool IsOpen => _editor.SearchHost.Visibility == Visibility.Visible;

        private static Button MakeButton(string text, string toolTip, Action onClick)
        {
            var button = new Button { Content = text, ToolTip = toolTip, MinWidth = 26, Margin = new Thickness(4, 0, 0, 0), Focusable = false };
            button.Click += (sender, e) => onClick();
            return button;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
            if (e.Key == Key.F && Keyboard.Modifiers == ModifierKeys.Control)
            {
                Open();
            }
            else if (e.Key == Key.F3 || (e.Key == Key.Enter && sender == _pattern))
            {
                Find(!shift);
            }
            else if (e.Key == Key.Escape && IsOpen)
            {
                Close();
            }
            else
            {
                return;
            }

            e.Handled = true;
        }

        private void Open()
        {
            TextBox box = _editor.EditBox;
            if (box.SelectionLength > 0 && box.SelectedText.IndexOf('\n') < 0)
            {
                _pattern.Text = box.SelectedText;
            }

            _editor.SearchHost.Visibility = Visibility.Visible;
            _pattern.Focus();
            _pattern.SelectAll();
        }

        private void Close()
        {
            _editor.SearchHost.Visibility = Visibility.Collapsed;
            _editor.EditBox.Focus();
        }

        /// <summary>Selects the next (or previous) match after (before) the current selection, wrapping around.</summary>
        private void Find(bool forward)
        {
            // The pattern is matched as plain text with case ignored, and only the match found is
            // selected. AvalonEdit's SearchPanel also offers match-case, whole-word and
            // regular-expression options and marks every match in the text; this stub does
            // neither.
            string pattern = _pattern.Text;
            TextBox box = _editor.EditBox;
            string text = box.Text ?? string.Empty;
            if (string.IsNullOrEmpty(pattern))
            {
                Open();
                return;
            }

            int index;
            if (forward)
            {
                int start = Math.Min(box.SelectionStart + box.SelectionLength, text.Length);
                index = text.IndexOf(pattern, start, StringComparison.OrdinalIgnoreCase);
                if (index < 0)
                {
                    index = text.IndexOf(pattern, StringComparison.OrdinalIgnoreCase);
                }
            }
            else
            {
                int end = box.SelectionStart - 1;
                index = end >= 0 ? text.LastIndexOf(pattern, end, StringComparison.OrdinalIgnoreCase) : -1;
                if (index < 0)
                {
                    index = text.LastIndexOf(pattern, StringComparison.OrdinalIgnoreCase);
                }
            }

            _noMatch.Visibility = index < 0 ? Visibility.Visible : Visibility.Collapsed;
            if (index >= 0)
            {
                box.Select(index, pattern.Length);
                box.ScrollToLine(box.GetLineIndexFromCharacterIndex(index));
            }
        }
    }
}
