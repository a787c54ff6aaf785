// Stand-in of Unity's WWW: a real HTTP GET made with HttpClient. Not Unity's code.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        readonly Task<string> m_Get;

        public WWW(string url) { m_Get = s_Client.GetStringAsync(url); }

        public bool isDone { get { return m_Get.IsCompleted; } }

        /// <summary>The body, or "" while waiting and when nothing answered.</summary>
        public string text { get { return m_Get.IsCompletedSuccessfully ? m_Get.Result : ""; } }

        public string error { get { return m_Get.IsCompleted && !m_Get.IsCompletedSuccessfully ? "no answer" : null; } }

        /// <summary>Nothing is held past the answer here; Unity releases its native request.</summary>
        public void Dispose() { }
    }
}
