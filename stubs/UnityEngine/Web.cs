// Stand-in for Unity's WWW and WWWForm: a real HTTP POST of the form, made when the WWW is
// created, so it is done before the coroutine that yields it resumes.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddField(string fieldName, int value)
        {
            AddField(fieldName, value.ToString());
        }
    }

    public class WWW
    {
        /// <summary>
        /// Each request here gives up after ten seconds and sets error from the exception; Unity's
        /// WWW sets no timeout of its own.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public readonly string url;
        public string text = string.Empty;
        public string error;
        public bool isDone;

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.fields) };
                using (HttpResponseMessage response = client.Send(request))
                {
                    text = response.Content.ReadAsStringAsync().Result;
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
            isDone = true;
        }
    }
}
