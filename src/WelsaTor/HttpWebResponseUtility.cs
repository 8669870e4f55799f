using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace WelsaTor
{
    /// <summary>
    /// Posts form fields to a URL and hands back the server's response.
    /// </summary>
    internal static class HttpWebResponseUtility
    {
        /// <summary>
        /// Sends the fields as application/x-www-form-urlencoded in requestEncoding. A null timeout,
        /// user agent or cookie collection leaves the request's own default.
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            if (timeout.HasValue) request.Timeout = timeout.Value;
            if (userAgent != null) request.UserAgent = userAgent;
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            StringBuilder body = new StringBuilder();
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> field in parameters)
                {
                    if (body.Length > 0) body.Append('&');
                    body.Append(field.Key).Append('=').Append(System.Web.HttpUtility.UrlEncode(field.Value, requestEncoding));
                }
            }
            byte[] data = requestEncoding.GetBytes(body.ToString());
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            return (HttpWebResponse)request.GetResponse();
        }
    }
}
