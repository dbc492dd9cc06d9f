/*
 * Builds GET and POST requests and passes them all to Send, which adds any headers, sends
 * synchronously on one shared HttpClient and reads the body as text in the chosen encoding. The
 * GET overload with parameters appends them as an escaped query string, and the two POST overloads
 * send either a form-encoded body or a JSON body.
 */
namespace OESLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Text;

    /// <summary>
    /// HTTP calls that return the response body as text. A transport error or a non-success
    /// status throws.
    /// </summary>
    public class HttpUtility
    {
        /// <summary>
        /// One static client serves every request made through this class.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        public static string HttpGet(string url, Dictionary<string, string> headers, Dictionary<string, string> parameters)
        {
            if (parameters != null && parameters.Count > 0)
            {
                url += "?" + string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
            }
            return Send(new HttpRequestMessage(HttpMethod.Get, url), headers, Encoding.UTF8);
        }

        public static string HttpPost(string url, Dictionary<string, string> headers, Dictionary<string, string> parameters)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
            // Unlike the GET overload, parameters is not checked for null, so a null dictionary
            // throws in Select; null values are sent as empty strings.
            request.Content = new FormUrlEncodedContent(parameters.Select(p => new KeyValuePair<string, string>(p.Key, p.Value ?? string.Empty)));
            return Send(request, headers, Encoding.UTF8);
        }

        public static string HttpPost(string url, Dictionary<string, string> headers, string body)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
            // The body is sent as given, in UTF-8 with content type application/json.
            request.Content = new StringContent(body, Encoding.UTF8, "application/json");
            return Send(request, headers, Encoding.UTF8);
        }

        public static string HttpGet(string url, Encoding encoding)
        {
            // A null encoding falls back to UTF-8, and no headers are added.
            return Send(new HttpRequestMessage(HttpMethod.Get, url), null, encoding ?? Encoding.UTF8);
        }

        private static string Send(HttpRequestMessage request, Dictionary<string, string> headers, Encoding encoding)
        {
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    // Request headers only: HttpRequestHeaders.Add throws for content headers such
                    // as Content-Type.
                    request.Headers.Add(header.Key, header.Value);
                }
            }
            using (HttpResponseMessage response = client.Send(request))
            {
                // A status outside 200–299 throws HttpRequestException before the body is read, so
                // an error body never comes back as text.
                response.EnsureSuccessStatusCode();
                // The body is decoded with the given encoding rather than the charset the response
                // declares.
                using (System.IO.StreamReader reader = new System.IO.StreamReader(response.Content.ReadAsStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
