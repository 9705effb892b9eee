// Stand-in for the in-house framework (GF): HTTP requests through HttpClient, answered on the frame loop.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GF.Threads.Tasks;

namespace GF.Core.CallBack
{
    /// <summary>The outcome of an asynchronous call: whether it failed, and its text (the answer, or the error).</summary>
    public class CallBackArgs
    {
        public bool HasError;
        public string Value;
    }
}

namespace GF.Http
{
    public class HttpCallBackArgs : GF.Core.CallBack.CallBackArgs { }

    public delegate void HttpSendDataCallBack(HttpCallBackArgs args);

    public class HttpManager
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly MainThreadQueue m_MainThread;

        internal HttpManager(MainThreadQueue mainThread) { m_MainThread = mainThread; }

        /// <summary>Form fields of one request.</summary>
        public class HttpUserPostData
        {
            internal readonly Dictionary<string, string> Fields = new Dictionary<string, string>();
            public string this[string key] { set => Fields[key] = value ?? ""; }
        }

        public HttpUserPostData GetHttpUserPostData() => new HttpUserPostData();

        /// <summary>Sends the fields as a form POST (isPost) or as the query of a GET; the callback comes on a later
        /// kernel update with HasError (no answer, or a status other than 2xx) and Value (the answer's text).</summary>
        public void SendData(string url, HttpSendDataCallBack callBack, bool isPost, HttpUserPostData postData)
        {
            var fields = new Dictionary<string, string>(postData?.Fields ?? new Dictionary<string, string>());
            Task.Run(async () =>
            {
                var args = new HttpCallBackArgs();
                try
                {
                    using var content = new FormUrlEncodedContent(fields);
                    HttpResponseMessage response;
                    if (isPost) response = await s_Client.PostAsync(url, content);
                    else
                    {
                        var query = fields.Count == 0 ? "" : (url.Contains("?") ? "&" : "?") + await content.ReadAsStringAsync();
                        response = await s_Client.GetAsync(url + query);
                    }
                    using (response)
                    {
                        args.Value = await response.Content.ReadAsStringAsync();
                        args.HasError = !response.IsSuccessStatusCode;
                    }
                }
                catch (Exception e)
                {
                    args.HasError = true;
                    args.Value = e.Message;
                }
                m_MainThread.Post(() => callBack?.Invoke(args));
            });
        }
    }
}
