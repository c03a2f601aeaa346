/*
 * Posts a single middle-code and small-code pairing with a scale value as JSON to
 * "/api/DX/CollectMS" on a caller-supplied base URL. The reply's Status becomes the return value
 * and its Msg is passed back in info.
 */
using System;
using SmartNet;
using SmartNet.Reference;
using Newtonsoft.Json;

namespace Traceability.DK
{
    public class InterfaceDockingObbedor
    {
        public static bool PackingRelation(string webserviceurl, PackingRelationEntity entity, out string info)
        {
            info = "";
            var webapi = webserviceurl + "/api/DX/CollectMS";
            try
            {
                var subJson = JsonConvert.SerializeObject(entity);

                var sresponse = ASKMethods.HttpRequestPostMethod(webapi, 50000, "application/json", subJson);

                var response = JsonConvert.DeserializeObject<PackingRelationResponse>(sresponse);
                if (response != null)
                {
                    info = response.Msg;
                    // Msg is passed back whether Status is true or false.
                    return response.Status;
                }
                info = "接口反馈的数据有误!" + sresponse;
                return false;
            }
            catch (Exception ex)
            {
                info = ex.Message;
                return false;
            }
        }

        #region 类
        /// <summary>
        /// Sent as one JSON object; all three fields, including Scale, are strings.
        /// </summary>
        public class PackingRelationEntity
        {
            /// <summary>
            /// 中套码
            /// </summary>
            public string MiddleCode { get; set; }
            /// <summary>
            /// 小套码
            /// </summary>
            public string SmallCode { get; set; }
            /// <summary>
            /// 套数
            /// </summary>
            public string Scale { get; set; }
        }

        /// <summary>
        /// Data is typed as a string here and is not read by PackingRelation.
        /// </summary>
        public class PackingRelationResponse
        {
            public bool Status { get; set; }
            public string Msg { get; set; }
            public string Data { get; set; }
        }
        #endregion
    }
}
