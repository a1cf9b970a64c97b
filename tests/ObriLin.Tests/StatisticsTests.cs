/*
 * Checks the statistics tab and its model against a local HTTP server on a free loopback port,
 * whose address the app reads from OBRILIN_REST_URL. xUnit makes a new instance for each test, so
 * every test gets its own server and variable, and Dispose clears both. The cases are year labels
 * filled from a good answer, a 400 answer that keeps its status and reason while the labels stay
 * at loading, and a closed server giving null.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ObriLin;
using ObriLin.Models;
using ObriLin.ViewModels;
using Xamarin.Forms;
using Xunit;

// The tests share OBRILIN_REST_URL and the stand-in platform, so none runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObriLin.Tests
{
    public class StatisticsTests : IDisposable
    {
        readonly int _port;
        readonly HttpListener _server;

        public StatisticsTests()
        {
            FormsHost.ConsolePlatform.Install();
            // Binding to port 0 lets the system pick a free port, which is read and then released
            // for the server to take.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = CdcServer.Program.Start(_port);
            Environment.SetEnvironmentVariable("OBRILIN_REST_URL", $"http://127.0.0.1:{_port}/resource/a3uk-kgrx.json?");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("OBRILIN_REST_URL", null);
            _server.Close();
        }

        [Fact]
        public async Task StatisticsPageShowsTheOverdoseDeathsOfEachYear()
        {
            var page = (ContentPage)((TabbedPage)new App().MainPage).Children[0];
            var label2015 = page.FindByName<Label>("ODResultsLabel14");
            // Polls up to 100 times at 100 ms, about ten seconds, while the 2015 label still ends
            // in loading...; the asserts below then check whatever text is there.
            for (int i = 0; i < 100 && label2015.Text.EndsWith("loading..."); i++)
                await Task.Delay(100);

            Assert.Equal("2017: 1419", page.FindByName<Label>("ODResultsLabel16").Text);
            Assert.Equal("2016: 1248", page.FindByName<Label>("ODResultsLabel15").Text);
            Assert.Equal("2015: 1071", label2015.Text);
        }

        [Fact]
        public async Task A400KeepsItsReasonAndLeavesTheLabelsLoading()
        {
            // An unknown query parameter makes the server answer 400, which the asserts below
            // check.
            Environment.SetEnvironmentVariable("OBRILIN_REST_URL", $"http://127.0.0.1:{_port}/resource/a3uk-kgrx.json?nosuch=1&");
            var model = new GetStatsModel();
            var response = await model.Execute();

            Assert.False(model.Validate());
            Assert.Equal(400, (int)response["StatusCode"]);
            Assert.False(string.IsNullOrEmpty((string)response["Reason"]));

            var viewModel = new StatisicsPageViewModel();
            await viewModel.GetStateDataAsync();
            Assert.All(new[] { viewModel.ODResultsLabel16, viewModel.ODResultsLabel15, viewModel.ODResultsLabel14 },
                label => Assert.Equal("loading...", label));
        }

        [Fact]
        public async Task NothingListeningGivesNull()
        {
            // With the listener closed nothing answers on the port, so Execute gives null rather
            // than a response dictionary.
            _server.Close();
            var model = new GetStatsModel();

            Assert.Null(await model.Execute());
            Assert.False(model.Validate());
        }
    }
}
