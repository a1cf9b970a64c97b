// Stand-in for the modernhttpclient package, which no registry here serves: on a phone its
// NativeMessageHandler sends requests through the platform's own HTTP stack. Here the plain
// .NET handler does the real HTTP work.
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
