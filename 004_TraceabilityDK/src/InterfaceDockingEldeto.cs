/*
 * Same flow as InterfaceDockingAlnenor315, pointed at other paths: it pulls agents and products
 * and posts packing records through ASKMethods.HttpRequestMultipartPostMethod, parsing each reply
 * with Json.NET. Success is code 200, and failures come back as false with a message in info.
 * PackingRelation differs in two ways: it hands the raw reply to DebugHelper.WriteLine, and it
 * builds info from both data and msg. No state is shared between calls.
 */
namespace Traceability.DK
{
    using Newtonsoft.Json;
    using SmartNet;
    using SmartNet.Reference;
    using System;

    /// <summary>
    /// 第三方平台对接
    /// </summary>
    public class InterfaceDockingEldeto
    {
        /// <summary>
        /// 下载基础数据
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="agent"></param>
        /// <param name="product"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool SynchronizeData(string webserviceurl, out AgentEntity[] agent, out ProductEntity[] product, out string info)
        {
            agent = null;
            product = null;
            info = "";

            // The path is appended to the base URL as is; a base ending in /api gives
            // /api/index/index.
            var request = $"{webserviceurl}/index/index";

            try
            {
                // The call sends no form data. Any exception from the request, the conversion or
                // the parse is caught below and turned into false plus its message.
                var response = SmartNet.ConvertExtensions.UnicodeToString(SmartNet.Reference.ASKMethods.HttpRequestMultipartPostMethod(request, 1000000));
                var result = JsonConvert.DeserializeObject<SynchronizeDataResponse>(response);
                // A JSON null reply gives a null result, and the else branch then reports the raw
                // reply text.
                if (result != null)
                {
                    bool success = result.code == 200;

                    // agent and product stay null unless the code is 200 and data is present, so a
                    // true result can still come with null arrays.
                    if (success && result.data != null)
                    {
                        agent = result.data.agent;
                        product = result.data.product;
                    }

                    // msg is copied on both outcomes, so info holds the server's text whether the
                    // call succeeded or not.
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
        /// <param name="entity"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool PackingRelation(string webserviceurl, PackingRelationEntity entity, out string info)
        {
            info = "";

            var request = $"{webserviceurl}/index/index/fw";

            try
            {
                // The entity goes through EntityToDictionary and is passed to the POST helper as
                // its data argument.
                var response = SmartNet.ConvertExtensions.UnicodeToString(SmartNet.Reference.ASKMethods.HttpRequestMultipartPostMethod(request, 1000000, entity.EntityToDictionary()));
                // The raw reply reaches DebugHelper.WriteLine before parsing, so that call happens
                // even when the parse then throws.
                DebugHelper.WriteLine(response);
                var result = JsonConvert.DeserializeObject<PackingRelationResponse>(response);
                if (result != null)
                {
                    // Interpolation turns a null field into nothing: data "ok" with msg "done"
                    // gives "ok done", and a null data with msg "done" gives " done".
                    info = $"{result.data} {result.msg}";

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

        public class PackingRelationEntity
        {
            public string code { get; set; }

            public string proid { get; set; }

            public string ddno { get; set; }

            public string shdlid { get; set; }

            public string num { get; set; }
        }

        /// <summary>
        /// Unlike the 315 variant, this reply also carries msg, which PackingRelation joins with
        /// data.
        /// </summary>
        public class PackingRelationResponse
        {
            public int code { get; set; }

            public string data { get; set; }

            public string msg { get; set; }
        }
    }
}
