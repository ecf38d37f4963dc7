using System;
using System.Collections;
using UnityEngine;

namespace EVVANOR
{
    /// <summary>
    /// Runs a GET in a coroutine and calls back with its success and the finished request.
    /// </summary>
    public class HttpRequest : MonoSingleton<HttpRequest>
    {
        public void Request(string url, Action<bool, WWW> callback)
        {
            StartCoroutine(IRequest(url, callback));
        }

        private IEnumerator IRequest(string url, Action<bool, WWW> callback)
        {
            var www = new WWW(url);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogWarning($"HttpRequest {url} failed: {www.error}");
            }
            callback(string.IsNullOrEmpty(www.error), www);
        }
    }
}
