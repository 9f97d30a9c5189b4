// Stand-in for MahApps.Metro, which the package registry does not serve: only the members the
// program uses. MetroWindow is a plain Window; DateTimePicker is a text box that takes a typed
// date and time.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }

    public class DateTimePicker : TextBox
    {
        public DateTime? SelectedDateTime { get; private set; }

        public event RoutedPropertyChangedEventHandler<DateTime?> SelectedDateTimeChanged;

        // Text that does not parse clears the value; the event is raised only when it parses, so a
        // handler may read SelectedDateTime.Value.
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            DateTime? old = SelectedDateTime;
            SelectedDateTime = DateTime.TryParse(Text, out DateTime picked) ? picked : (DateTime?)null;
            if (SelectedDateTime.HasValue)
            {
                SelectedDateTimeChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<DateTime?>(old, picked));
            }
        }
    }
}
