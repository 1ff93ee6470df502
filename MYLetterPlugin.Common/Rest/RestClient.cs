/*
 * Fetches DTO lists from a REST service and passes them to a callback. PerformRequest runs each
 * GET on the thread pool and holds a one-slot semaphore, so one client's requests run one at a
 * time. It parses the body with JsonDeserializer and delivers the list on the caller's
 * synchronization context. The helper methods build request addresses from the base url, a method
 * path and an optional escaped filter.
 */
using log4net;
using MYLetterPlugin.Common.Behavior;
using MYLetterPlugin.Common.Data;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MYLetterPlugin.Common.Rest
{
    public class RestClient
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static string REST_SERVICE = "rest/mergeContent";
        public static string GET_FIELD_TYPE_LIST = "/getFieldTypes";
        public static string GET_MERGE_FIELDS = "/getFilteredMergeFieldAndGroupList";
        public static string GET_CONTENT_FIELDS = "/getFilteredContentFieldAndGroupList";
        public static string TEST = "/test";

        /// <summary>
        /// Receives the parsed list through the caller's synchronization context, so on the UI
        /// thread when the request was made there; with no context, on a thread-pool thread.
        /// </summary>
        public delegate void DataReadyDelegate<T>(List<T> data);

        // TARGET FRAMEWORK 4.6
        // SEMAPHORE
        private SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        private string url;

        public RestClient(string url)
        {
            // ORs TLS 1.2 into the process-wide protocol setting and keeps the protocols already
            // enabled.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            this.url = url;
        }

        public void PerformRequest<T>(string requestUrl, DataReadyDelegate<T> method) where T : DTO
        {
            // Captured on the calling thread, because inside Task.Run the current context is no
            // longer the caller's.
            SynchronizationContext context = SynchronizationContext.Current;
            Task.Run(async () =>
            {
                try
                {
                    // Because Send blocks until the callback returns, the slot stays held through
                    // the callback as well.
                    semaphore.Wait();
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
                        var httpResponse = await httpClient.GetAsync(requestUrl);
                        // Only a 200 response reaches the callback; other statuses and exceptions
                        // are logged and the callback is not called. A body that fails to parse
                        // still calls it, with an empty list.
                        if (httpResponse.StatusCode == HttpStatusCode.OK)
                        {
                            string content = await httpResponse.Content.ReadAsStringAsync();
                            List<T> list = JsonDeserializer.ParseJson<T>(content);
                            if (context != null)
                                context.Send(state => method.Invoke(list), null);
                            else
                                method.Invoke(list);
                        }
                        else
                        {
                            log.WarnFormat("PerformRequest<{0}>: REST call failed: url: {1} status: {2}", typeof(T), requestUrl, httpResponse.StatusCode);
                        }
                    }
                }
                catch (Exception e)
                {
                    log.ErrorFormat("PerformRequest<{0}>: exception caught: {1}; {2} for URL: {3}", typeof(T), e, e.Message, requestUrl);
                }
                finally
                {
                    semaphore.Release();
                }
            });
        }

        /// <summary>
        /// Requests the given url plus "/test", not the client's own url, and returns the body, or
        /// an empty string on any failure.
        /// </summary>
        public async Task<string> Test(string url)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    return await httpClient.GetStringAsync(url + TEST).ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                log.ErrorFormat("Test() exception caught: {0}; {1}", e, e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Example: filter "a b" with GET_MERGE_FIELDS gives url +
        /// "/getFilteredMergeFieldAndGroupList?filter=a%20b". A null or empty filter leaves only
        /// the "?", which TrimEnd then removes.
        /// </summary>
        public string CreateFilteredRequestString(string method, string filter)
        {
            string request = url + method + "?";
            if (!string.IsNullOrEmpty(filter))
                request += "filter=" + Uri.EscapeDataString(filter) + "&";
            return request.TrimEnd('?', '&');
        }

        public string CreateRequestString(string method)
        {
            return url + method;
        }

    }
}
