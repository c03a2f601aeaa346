/*
 * Downloads agent and product lists from a remote service and posts packing records back to it.
 * Both public methods call ASKMethods.HttpRequestMultipartPostMethod on a path appended to the
 * caller's base URL. Each passes the reply through ConvertExtensions.UnicodeToString and parses it
 * with Json.NET into a response class nested here. A code of 200 decides the returned bool, and
 * the out string carries the server text or the exception message. No state is kept between calls,
 * so the two methods can be called in any order.
 */
namespace Traceability.DK
{
    using Newtonsoft.Json;
    using SmartNet;
    using SmartNet.Reference;
    using System;

    /// <summary>
    /// 315扫出入库接口对接
    /// </summary>
    public class InterfaceDockingAlnenor315
    {
        /// <summary>
        /// 下载基础数据
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <returns></returns>
        public static bool SynchronizeData(string webserviceurl, out AgentEntity[] agent, out ProductEntity[] product, out string info)
        {
            agent = null;
            product = null;
            info = "";

            // The base URL is used exactly as given: a base ending in /shop gives
            // /shop/a/api/agent.php, and a base with a trailing slash gives a doubled slash.
            var request = $"{webserviceurl}/a/api/agent.php";

            try
            {
                // No form data is sent here, unlike PackingRelation. A transport error or
                // malformed JSON lands in the catch, which returns false with the exception
                // message.
                var response = SmartNet.ConvertExtensions.UnicodeToString(SmartNet.Reference.ASKMethods.HttpRequestMultipartPostMethod(request, 1000000));
                var result = JsonConvert.DeserializeObject<SynchronizeDataResponse>(response);
                // A reply that is the JSON literal null parses to null and takes the else branch,
                // which appends the raw reply text to the error message.
                if (result != null)
                {
                    bool success = result.code == 200;

                    // Arrays are copied out only when the code is 200 and data is present. A 200
                    // reply without data returns true with both arrays still null, so callers need
                    // a null check even on success.
                    if (success && result.data != null)
                    {
                        agent = result.data.agent;
                        product = result.data.product;
                    }

                    // The server message is returned on success and on failure alike.
                    info = result.msg;
                    return success;
                }
                else
                {
                    info = "接口反馈的数据有误!" + response;
                    return false;
                }
            }
            catch (Exception ex)
            {
                info = ex.Message;
                return false;
            }
        }

        public class SynchronizeDataResponse
        {
            public int code { get; set; }

            public string msg { get; set; }

            public DataEntity data { get; set; }
        }

        public class DataEntity
        {
            public AgentEntity[] agent { get; set; }

            public ProductEntity[] product { get; set; }
        }

        public class AgentEntity
        {
            public string id { get; set; }

            public string name { get; set; }

            public string weixin { get; set; }

            public string phone { get; set; }

            public string idcard { get; set; }

            public string province { get; set; }

            public string city { get; set; }

            public string area { get; set; }

            public string zd1 { get; set; }
        }

        public class ProductEntity
        {
            public string id { get; set; }

            public string title { get; set; }

            public string pmaxnum { get; set; }

            public string price { get; set; }
        }

        /// <summary>
        /// 物流对应
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <returns></returns>
        public static bool PackingRelation(string webserviceurl, PackingRelationEntity entity, out string info)
        {
            info = "";

            var request = $"{webserviceurl}/a/api/fw.php";

            try
            {
                // EntityToDictionary turns the entity into a dictionary, which is passed to the
                // POST helper as its data argument.
                var response = SmartNet.ConvertExtensions.UnicodeToString(SmartNet.Reference.ASKMethods.HttpRequestMultipartPostMethod(request, 1000000, entity.EntityToDictionary()));
                var result = JsonConvert.DeserializeObject<PackingRelationResponse>(response);
                if (result != null)
                {
                    // Here the reply's data string becomes info, because this response class has
                    // no msg field.
                    info = result.data;

                    return result.code == 200;
                }
                else
                {
                    info = "接口反馈的数据有误!" + response;
                    return false;
                }
            }
            catch (Exception ex)
            {
                info = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Every field, including num, is a string, so the caller formats numbers before sending.
        /// </summary>
        public class PackingRelationEntity
        {
            public string code { get; set; }

            public string proid { get; set; }

            public string ddno { get; set; }

            public string shdlid { get; set; }

            public string num { get; set; }
        }

        public class PackingRelationResponse
        {
            public int code { get; set; }

            public string data { get; set; }
        }
	}
}
