/*
 * Loads the statistics page layout and binds it to a new StatisicsPageViewModel.
 */
using Xamarin.Forms;

using ObriLin.ViewModels;

namespace ObriLin.Views
{
    public partial class StatisicsPageView : ContentPage
    {
        public StatisicsPageView()
        {
            InitializeComponent();
            BindingContext = new StatisicsPageViewModel();
        }
    }
}
