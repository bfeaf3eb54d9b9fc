// Stand-in for Unity: UnityEngine.Networking.UnityWebRequest (real HTTP through HttpClient).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] bytes_ = Array.Empty<byte>();
        public string text => System.Text.Encoding.UTF8.GetString(bytes_);
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { public UnityWebRequest webRequest { get; internal set; } }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        static readonly HttpClient client = new HttpClient();
        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        long responseCode;
        public string error { get; private set; }
        public Result result { get; private set; }
        public bool isDone { get; private set; }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;

        public UnityWebRequest(string url) { this.url = url; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            // The request runs on a thread-pool task, so result, error and isDone change off the
            // main thread, whereas Unity updates them on the main thread. The fixed 100-second
            // cancel also replaces Unity's default of no timeout.
            Task.Run(async () =>
            {
                try
                {
                    using var msg = new HttpRequestMessage(HttpMethod.Get, url);
                    using var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(100));
                    using var resp = await client.SendAsync(msg, cts.Token);
                    responseCode = (long)resp.StatusCode;
                    if (downloadHandler != null) downloadHandler.bytes_ = await resp.Content.ReadAsByteArrayAsync();
                    if (resp.IsSuccessStatusCode) result = Result.Success;
                    else { result = Result.ProtocolError; error = "HTTP/1.1 " + responseCode + " " + resp.ReasonPhrase; }
                }
                catch (Exception e)
                {
                    result = Result.ConnectionError;
                    error = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
                }
                isDone = true;
                op.progress = 1f;
                op.done = true;
            });
            return op;
        }
        public void Dispose() { }
    }
}
