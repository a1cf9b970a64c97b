/*
 * Loads drug overdose death counts for three years and exposes them as bindable strings. The
 * constructor starts GetStateDataAsync without awaiting it, then puts "loading..." in every label.
 * When GetStatsModel returns rows, the matching counts replace those placeholders through
 * SetProperty, which raises change notifications for bindings.
 */
using System;
using System.Threading.Tasks;

using MvvmHelpers;
using Xamarin.Forms;
using ObriLin.Models;
using Newtonsoft.Json.Linq;

namespace ObriLin.ViewModels
{
    public class StatisicsPageViewModel : BaseViewModel
    {
        
        private string _odResultsLabel16;
        public string ODResultsLabel16
        {
            get { return _odResultsLabel16; }
            set { SetProperty(ref _odResultsLabel16, value); }
        }

        private string _oDResultsLabel15;
        public string ODResultsLabel15
        {
            get { return _oDResultsLabel15; }
            set { SetProperty(ref _oDResultsLabel15, value); }
        }

        private string _oDResultsLabel14;
        public string ODResultsLabel14
        {
            get { return _oDResultsLabel14; }
            set { SetProperty(ref _oDResultsLabel14, value); }
        }


        public StatisicsPageViewModel()
        {
            // This call is not awaited, so the request continues after the constructor has
            // finished.
            GetStateDataAsync();
            ODResultsLabel16 = "loading...";
            ODResultsLabel15 = "loading...";
            ODResultsLabel14 = "loading...";
        }


        public async Task GetStateDataAsync()
        {
            var stateData = new GetStatsModel();
            await stateData.Execute();

            // If the request fails or returns a non-success status, Validate is false and every
            // label keeps "loading...".
            if (stateData.Validate())
            {
                    foreach (JToken row in stateData.GetResults()["data"])
                    { 
                        // Each label name is one year ahead of the year it holds: 16 gets 2017, 15
                        // gets 2016 and 14 gets 2015. When several rows match the same year, the
                        // last one wins.
                        if ((string)row["indicator"] == "Number of Drug Overdose Deaths"  && (string)row["year"] == "2017")
                        {
                            ODResultsLabel16 = row["data_value"].ToString();
                        }
                        if ((string)row["indicator"] == "Number of Drug Overdose Deaths"  && (string)row["year"] == "2016")
                        {
                            ODResultsLabel15 = row["data_value"].ToString();
                        }
                        if ((string)row["indicator"] == "Number of Drug Overdose Deaths"  && (string)row["year"] == "2015")
                        {
                            ODResultsLabel14 = row["data_value"].ToString();
                        }
                    }
            }
        }
    }
}
