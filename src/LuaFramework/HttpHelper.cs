using System;
using System.Net;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Downloads one file to savePath on a worker thread. The callback runs on that thread with
    /// savePath once the whole file is written; after a failure it is not called (the error is
    /// logged; so is an exception of the callback). progress goes from 0 to 1 as the bytes arrive.
    /// </summary>
    public class HttpHelper
    {
        private string savePath;
        private Action<string> callback;
        private long total = -1;
        private long received;

        public HttpHelper(string savePath)
        {
            this.savePath = savePath;
        }

        public double progress
        {
            get { return total > 0 ? (double)received / total : 0; }
        }

        public void AsyDownLoad(string url, Action<string> callback)
        {
            this.callback = callback;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.BeginGetResponse(OnResponse, request);
        }

        void OnResponse(IAsyncResult ar)
        {
            HttpWebRequest request = (HttpWebRequest)ar.AsyncState;
            WebReqState state = null;
            try
            {
                state = new WebReqState(savePath);
                state.WebResponse = (HttpWebResponse)request.EndGetResponse(ar);
                total = state.WebResponse.ContentLength;
                state.OrginalStream = state.WebResponse.GetResponseStream();
                int count;
                while ((count = state.OrginalStream.Read(state.Buffer, 0, WebReqState.BufferSize)) > 0)
                {
                    state.fs.Write(state.Buffer, 0, count);
                    received += count;
                }
                total = received;
            }
            catch (Exception e)
            {
                Debug.LogError(string.Format("Download {0} failed: {1}", request.RequestUri, e.Message));
                return;
            }
            finally
            {
                if (state != null)
                {
                    state.fs.Close();
                    if (state.WebResponse != null) state.WebResponse.Close();
                }
            }
            Debug.Log("Downloaded " + request.RequestUri + " to " + savePath);
            // Thrown on this worker thread, an exception would end the process: it is logged.
            try { callback(savePath); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}
