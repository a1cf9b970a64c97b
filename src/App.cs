/*
 * Builds the app's root as two tabs, statistics first and stories second, an order the tests rely
 * on by index.
 */
using Xamarin.Forms;

using ObriLin.Views;

namespace ObriLin
{
    public class App : Application
    {
        public App()
        {
            MainPage = new TabbedPage
            {
                Children =
                {
                    new StatisicsPageView { Title = "Statistics" },
                    new StoriesPageView { Title = "Stories" }
                }
            };
        }
    }
}
