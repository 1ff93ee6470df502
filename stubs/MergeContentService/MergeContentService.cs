// Stand-in for the merge-content REST service that the add-in finds from the document's server
// path. It serves the field types and the merge and content fields of mergeContent.json under any
// /<site>/rest/mergeContent, on 127.0.0.1.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace MYLetterPlugin.Stubs
{
    public class MergeContentService
    {
        private static string SERVICE = "/rest/mergeContent/";

        private HttpListener listener = new HttpListener();
        private JObject data;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            new MergeContentService().Start(port);
            Console.WriteLine("Merge-content service on http://127.0.0.1:{0}/<site>{1}", port, SERVICE);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start(int port)
        {
            data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mergeContent.json")));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body = Answer(context.Request.Url.AbsolutePath, context.Request.QueryString["filter"]);
                context.Response.StatusCode = body == null ? 404 : 200;
                byte[] bytes = Encoding.UTF8.GetBytes(body ?? "Not found");
                context.Response.ContentType = body != null && body != "OK" ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Answer(string path, string filter)
        {
            int at = path.IndexOf(SERVICE);
            // The service lies under a site: /<site>/rest/mergeContent/<method>.
            if (at < 1 || path.LastIndexOf('/', at - 1) != 0)
                return null;
            switch (path.Substring(at + SERVICE.Length))
            {
                case "test":
                    return "OK";
                case "getFieldTypes":
                    return data["fieldTypes"].ToString();
                case "getFilteredMergeFieldAndGroupList":
                    return Filter(data["mergeFields"], filter);
                case "getFilteredContentFieldAndGroupList":
                    return Filter(data["contentFields"], filter);
            }
            return null;
        }

        /// <summary>
        /// Keeps the fields whose title or key holds the filter, ignoring case, and the groups that
        /// keep a field, with just those fields. No filter keeps all.
        /// </summary>
        private static string Filter(JToken list, string filter)
        {
            Func<JToken, bool> matches = field => String.IsNullOrEmpty(filter)
                || ((string)field["title"]).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0
                || ((string)field["key"]).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
            JArray result = new JArray();
            foreach (JObject item in list)
            {
                JArray fields = item["fields"] as JArray;
                if (fields == null)
                {
                    if (matches(item))
                        result.Add(item);
                    continue;
                }
                JArray kept = new JArray(fields.Where(matches));
                if (String.IsNullOrEmpty(filter) || kept.Count > 0)
                {
                    JObject group = (JObject)item.DeepClone();
                    group["fields"] = kept;
                    result.Add(group);
                }
            }
            return result.ToString();
        }
    }
}
