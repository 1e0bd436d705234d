/*
 * Builds a modal window entirely in code: an optional instruction, a list of the given lines and
 * an OK button, centred over the window that holds the viewer.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Fenmerex.OFV.Modules.DataViewer.CustomControls;
using Fenmerex.OFV.Modules.DataViewer.Views.Interfaces;

namespace Fenmerex.OFV.Modules.DataViewer.Views
{
    /// <summary>
    /// Modal list of special activities ("start - end" lines) of a day chart.
    /// </summary>
    public class ActivityListDialog : Window
    {
        public ActivityListDialog(ref ActivityDayViewer owner, IList<string> lines, ISpecialActivtiesListDialogType dialogType)
        {
            // GetWindow finds the Window that contains the viewer control, and that window becomes
            // the owner.
            Owner = GetWindow(owner);
            Title = dialogType.Title;
            Width = 400;
            // The width is fixed, and the height follows the content; because the list is capped
            // at 400 pixels, long lists scroll instead of growing the window.
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.NoResize;

            var list = new ListBox { ItemsSource = lines, MaxHeight = 400, Margin = new Thickness(10) };
            // The handler passes on no argument, so OnActivitySelect is not told which line was
            // picked.
            list.SelectionChanged += (s, e) => dialogType.OnActivitySelect();

            // IsDefault and IsCancel together let both Enter and Escape press OK, and OK closes
            // the dialog.
            var ok = new Button { Content = "OK", IsDefault = true, IsCancel = true, Width = 75, Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => Close();

            var stack = new StackPanel();
            if (!string.IsNullOrEmpty(dialogType.Instruction))
            {
                stack.Children.Add(new TextBlock { Text = dialogType.Instruction, Margin = new Thickness(10, 10, 10, 0), TextWrapping = TextWrapping.Wrap });
            }
            stack.Children.Add(list);
            stack.Children.Add(ok);
            Content = stack;
        }
    }
}
