// Console host standing in for the phone that starts the app: it installs the stand-in platform,
// starts App, prints the current tab and alerts, and takes taps and clicks from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using ObriLin;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public static class Program
    {
        public static void Main()
        {
            ConsolePlatform.Install();
            var app = new App();
            var tabs = (TabbedPage)app.MainPage;
            // Done by hand here; on a phone the renderers turn IsPlatformEnabled on as they attach
            // to each page.
            tabs.IsPlatformEnabled = true;
            foreach (var page in tabs.Children)
                page.IsPlatformEnabled = true;
            // Alerts are only printed and never answered, so an awaited DisplayAlert does not
            // finish here, unlike on a phone.
            MessagingCenter.Subscribe<Page, AlertArguments>(app, Page.AlertSignalName,
                (page, alert) => Console.WriteLine($"alert: {alert.Title} / {alert.Message} / {alert.Cancel}"));

            Print(tabs.CurrentPage);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                var element = Visible(tabs.CurrentPage).FirstOrDefault(e => e.StyleId == line);
                if (line.StartsWith("tab ") && int.TryParse(line.Substring(4), out int n) && n >= 0 && n < tabs.Children.Count)
                    tabs.CurrentPage = tabs.Children[n];
                else if (element is Button button)
                    ((IButtonController)button).SendClicked();
                else if (element is Label label && label.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
                    tap.SendTapped(label);
                else
                    Console.WriteLine($"unknown: {line}");
                Print(tabs.CurrentPage);
            }
        }

        // What a person sees: the visible elements whose parents are all visible.
        static IEnumerable<VisualElement> Visible(Element parent) =>
            ((IElementController)parent).LogicalChildren.OfType<VisualElement>().Where(e => e.IsVisible)
                .SelectMany(e => new[] { e }.Concat(Visible(e)));

        static void Print(Page page)
        {
            Console.WriteLine($"== {page.Title}");
            foreach (var element in Visible(page))
            {
                if (element is Label label)
                    Console.WriteLine($"{label.StyleId}: \"{label.Text}\" {Hex(label.TextColor)}");
                if (element is Button button)
                    Console.WriteLine($"{button.StyleId}: [{button.Text}] {Hex(button.BackgroundColor)}");
            }
        }

        static string Hex(Color color) => color.IsDefault ? "default" : color.ToHex();
    }
}
