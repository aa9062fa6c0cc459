// Stand-in for the Dorsaren web server: one HTTP request and its answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace DorsarenServer
{
    /// <summary>
    /// One request as the routes see it: its method, its path split into unescaped segments, its
    /// query, its body and the signed-in user, with the helpers that write the answer.
    /// </summary>
    internal class Call
    {
        private readonly HttpListenerContext context;
        private readonly Dictionary<string, string> query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Call(HttpListenerContext context)
        {
            this.context = context;
            string raw = context.Request.RawUrl;
            int q = raw.IndexOf('?');
            string path = q < 0 ? raw : raw.Substring(0, q);
            // The client escapes each value it puts in the path, '/' included ("subscriptions%2Fbatch"),
            // so the path is unescaped whole and split after.
            Path = Uri.UnescapeDataString(path).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (q >= 0)
            {
                foreach (string pair in raw.Substring(q + 1).Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    string name = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
                    query[name] = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
            }
        }

        public string Method
        {
            get { return context.Request.HttpMethod; }
        }

        public string[] Path { get; private set; }

        /// <summary>The signed-in account's name, set once the Basic credentials are accepted.</summary>
        public string User { get; set; }

        /// <summary>Scheme, host and port the request came to, e.g. http://127.0.0.1:8080.</summary>
        public string Root
        {
            get { return context.Request.Url.GetLeftPart(UriPartial.Authority); }
        }

        public string Url
        {
            get { return Root + context.Request.RawUrl; }
        }

        public string Query(string name)
        {
            string value;
            return query.TryGetValue(name, out value) ? value : null;
        }

        public string Header(string name)
        {
            return context.Request.Headers[name];
        }

        public string Body()
        {
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public XElement BodyXml()
        {
            string body = Body();
            return body.Trim().Length == 0 ? null : XElement.Parse(body);
        }

        public void Reply(int status)
        {
            Reply(status, null, null);
        }

        public void Reply(XElement xml)
        {
            Reply(200, xml.ToString(SaveOptions.DisableFormatting), "application/xml; charset=utf-8");
        }

        public void Reply(int status, string body, string contentType)
        {
            var response = context.Response;
            response.StatusCode = status;
            // The add-in takes a 404 or another error as the server's own only with this header.
            response.AddHeader("X-Dorsaren-Server", "stand-in");
            if (status == 401)
            {
                response.AddHeader("WWW-Authenticate", "Basic realm=\"Dorsaren\"");
            }
            if (body != null && context.Request.HttpMethod != "HEAD")
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                response.ContentType = contentType;
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            response.Close();
            Console.WriteLine("{0} {1} -> {2}", Method, context.Request.RawUrl, status);
        }

        public void SetETag(string etag)
        {
            context.Response.AddHeader("ETag", etag);
        }
    }
}
