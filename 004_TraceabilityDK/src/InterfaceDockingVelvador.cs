/*
 * Uploads production data as JSON to one path under the caller's base URL, using a synchronous
 * HttpWebRequest POST. UpLoadProduction serializes a RequestEntity, which carries its payload as a
 * single string in jsonStr. It reports success only by whether the POST completed without
 * throwing. UploadDataEntity and UploadCodeEntity describe a batch of codes with product model and
 * production time.
 */
namespace Traceability.DK
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// hsm对接
    /// </summary>
    public class InterfaceDockingVelvador
    {
        /// <summary>
        /// 上传生产数据
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="entity"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool UpLoadProduction(string webserviceurl, RequestEntity entity, out string info)
        {
            // The fixed path is appended to the base URL, so the base must not already contain it.
            string url = webserviceurl + "/velvador-admin/produce/updateProductDate";
            bool success = false;
            try
            {
                var content = JsonConvert.SerializeObject(entity);
                // The reply text is discarded, so any reply that GetResponse accepts counts as
                // success. An error status or a timeout raises WebException inside the helper and
                // reaches the catch.
                InterfaceDockingVelvador.HttpRequestPostMethod(url, 10000, "application/json", content);
                info = "";
                success = true;
            }
            catch (System.Exception ex)
            {
                // On failure info gets a fixed prefix plus the exception message, and success
                // stays false.
                info = "上传生产数据失败," + ex.Message;
            }
            return success;
        }

        private static async Task PostClient(string url, int timeout, string contentType, string postString)
        {
            //1. 调用方法HttpContent 的静态方法并调用方法StringContent.

            HttpContent httpContent = new StringContent(postString);

            //2. 设置Http请求头Content-Type为application/json .

            httpContent.Headers.ContentType = new MediaTypeHeaderValue(contentType);

            //3. 创建HttpClient 进行消息处理.

            using (var httpClient = new HttpClient { Timeout = TimeSpan.FromMilliseconds(timeout) })

            {

                //4.  异步发送HttpRequestMessage 获取 HttpResponseMessage;
                var response = await httpClient.PostAsync(url, httpContent);

                //5. 请求成功得到应答，否则报错.
                response.EnsureSuccessStatusCode();

                //6. 读取HttpResponseMessage 文本获取应答结果.

                var result = await response.Content.ReadAsStringAsync();

            }

        }

        public static string HttpRequestPostMethod(string url, int timeout, string contentType, string postString)
        {
            // The timeout set below is in milliseconds, so the 10000 passed by UpLoadProduction
            // allows ten seconds.
            HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            httpWebRequest.Method = "POST";
            httpWebRequest.KeepAlive = true;
            // Redirects are not followed, so a 3xx reply is not chased to another location.
            httpWebRequest.AllowAutoRedirect = false;
            httpWebRequest.Timeout = timeout;
            // The Content-Type header is set only when one is given; a null or empty contentType
            // leaves it unset.
            if (!string.IsNullOrEmpty(contentType))
            {
                httpWebRequest.ContentType = contentType;
            }
            // ContentLength must be the UTF-8 byte count, not the character count. For example, a
            // body of two Chinese characters is 2 chars but 6 bytes.
            byte[] bytes = Encoding.UTF8.GetBytes(postString);
            httpWebRequest.ContentLength = bytes.Length;
            // The request stream is closed before GetResponse so that the full body has been
            // written when the reply is awaited, and also when the write throws.
            using (var requestStream = httpWebRequest.GetRequestStream())
                requestStream.Write(bytes, 0, bytes.Length);
            string text;
            // GetResponse throws WebException for error statuses, so only accepted replies reach
            // the reader.
            using (HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse)
            {
                // The body is decoded as UTF-8 regardless of any charset the response declares.
                StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
                text = streamReader.ReadToEnd();
                httpWebResponse.Close();
                streamReader.Close();
            }
            if (httpWebRequest != null)
            {
                httpWebRequest.Abort();
            }
            return text;
        }

        public class ResultResponse
        {
            public int code { get; set; }

            public string message { get; set; }

            public object data { get; set; }
        }

        /// <summary>
        /// The whole payload travels as one string property. The JSON sent is therefore an object
        /// whose jsonStr value is itself JSON text, escaped once more by SerializeObject.
        /// </summary>
        public class RequestEntity
        {
            public string jsonStr { get; set; }
        }

        public class UploadDataEntity
        {
            /// <summary>
            /// 接口标识
            /// </summary>
            public string appKey { get; set; }

            /// <summary>
            /// 产品批次
            /// </summary>
            public string produceBatch { get; set; }

            public List<UploadCodeEntity> data { get; set; }
        }

        public class UploadCodeEntity
        {
            /// <summary>
            /// 产品型号
            /// </summary>
            public string productSn { get; set; }

            /// <summary>
            /// 唯一码
            /// </summary>
            public string qrCode { get; set; }

            /// <summary>
            /// 生产、打包时间
            /// </summary>
            public string produceTime { get; set; }
        }
    }
}
