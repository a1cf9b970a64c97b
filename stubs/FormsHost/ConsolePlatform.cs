// Stand-in for the phone platform (Xamarin.Forms on Android or iOS), which these machines lack.
// What the app reaches does its plain work; the rest throws NotImplementedException.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public class ConsolePlatform : IPlatformServices, ISystemResourcesProvider
    {
        // Where Device.OpenUri hands its address; the phone would open it in its browser.
        public static Action<Uri> OpenUri = uri => Console.WriteLine($"would open in the phone's browser: {uri}");

        public static void Install()
        {
            Device.PlatformServices = new ConsolePlatform();
            DependencyService.Register<ISystemResourcesProvider, ConsolePlatform>();
        }

        public bool IsInvokeRequired => false;

        /// <summary>
        /// Runs the action at once on the calling thread, where the Android and iOS platforms queue
        /// it for the main thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        /// <summary>
        /// Always an empty dictionary, while the phone platforms fill it with their system styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        public void OpenUriAction(Uri uri) => OpenUri(uri);

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public string RuntimePlatform => throw new NotImplementedException();

        public Ticker CreateTicker() => throw new NotImplementedException();

        public string GetHash(string input) => throw new NotImplementedException();

        public string GetMD5Hash(string input) => throw new NotImplementedException();

        public Color GetNamedColor(string name) => throw new NotImplementedException();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotImplementedException();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotImplementedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotImplementedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotImplementedException();

        public void QuitApplication() => throw new NotImplementedException();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotImplementedException();
    }
}
