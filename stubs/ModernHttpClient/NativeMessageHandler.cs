// Stand-in for ModernHttpClient: the platform HTTP handler, here .NET's own, with its request timeout.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
        public TimeSpan? Timeout { get; set; }

        /// <summary>
        /// Sends through .NET's managed handler, not the platform's native HTTP stack as the
        /// library does.
        /// </summary>
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            using (UiThread.BeginWork())
            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                if (Timeout.HasValue) timeout.CancelAfter(Timeout.Value);
                return await base.SendAsync(request, timeout.Token).ConfigureAwait(false);
            }
        }
    }
}
