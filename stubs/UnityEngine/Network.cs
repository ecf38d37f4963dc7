// Stand-in for the Unity engine (no engine here): WWW and UnityWebRequest as real HTTP GETs through System.Net.Http.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    // One GET run in the background; Done is set last, after Bytes and Error.
    internal sealed class HttpGet
    {
        /// <summary>
        /// Every request here gives up after 10 seconds, with the HttpClient timeout message in
        /// Error. Unity's UnityWebRequest has no timeout unless its timeout property is set.
        /// </summary>
        private static readonly HttpClient _Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        private readonly CancellationTokenSource _Cancel = new CancellationTokenSource();
        private volatile bool _Done;

        public byte[] Bytes;
        public string Error;

        public HttpGet(string url)
        {
            _ = Run(url);
        }

        public bool Done
        {
            get { return _Done; }
        }

        private async Task Run(string url)
        {
            try
            {
                using (HttpResponseMessage response = await _Client.GetAsync(url, _Cancel.Token).ConfigureAwait(false))
                {
                    Bytes = await response.Content.ReadAsByteArrayAsync(_Cancel.Token).ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        Error = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                Error = e.Message;
            }
            finally
            {
                _Done = true;
            }
        }

        public string Text
        {
            get { return _Done && Bytes != null ? Encoding.UTF8.GetString(Bytes) : ""; }
        }

        public void Abort()
        {
            _Cancel.Cancel();
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly HttpGet _Get;

        public WWW(string url)
        {
            _Get = new HttpGet(url);
        }

        public bool isDone { get { return _Get.Done; } }
        public string text { get { return _Get.Text; } }
        public string error { get { return _Get.Done ? _Get.Error : null; } }
        public override bool keepWaiting { get { return !_Get.Done; } }

        public void Dispose()
        {
            _Get.Abort();
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        internal HttpGet Get;

        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        public string url { get; private set; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (Get == null)
            {
                Get = new HttpGet(url);
            }
            return new UnityWebRequestAsyncOperation(this);
        }

        public void Dispose()
        {
            if (Get != null)
            {
                Get.Abort();
            }
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
        }
    }

    // The request here keeps the raw bytes; no bundle is made from them.
    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri)
        {
            return new UnityWebRequest(uri);
        }
    }
}
