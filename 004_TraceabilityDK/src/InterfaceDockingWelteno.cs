/*
 * Client for a traceability service. GET calls look up product codes, products, packing relations,
 * teams, orders and code records, or delete, replace and finish work; POST calls send JSON for new
 * orders, production uploads and verification. Every method builds a URL under the caller's base
 * address, calls ASKMethods, parses the reply into ResultResponse and treats status_code 200 as
 * success. On every path info receives the server message or a fixed failure text, with the
 * exception message added when one is thrown. Lookups return null or an empty code on failure,
 * bool methods return false, and no state is shared between calls.
 */
namespace Traceability.DK
{
    using Newtonsoft.Json;
    using SmartNet.Reference;
    using System;
    using System.Collections.Generic;
    using System.Net;

    /// <summary>
    /// 追溯平台对接接口
    /// </summary>
    public class InterfaceDockingWelteno
    {
        /// <summary>
        /// 通过条码查询产品代码
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="code"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static string GetProductCodeByBarcode(string webserviceurl, string code, out string info)
        {

            // The code goes into the query string escaped; the reply's data field holds the
            // product code.
            var request = $"{webserviceurl}/api/api/base/getproductbyqrcode?qrcode={WebUtility.UrlEncode(code)}";
            // An empty string, not null, is returned when the lookup fails.
            string productCode = string.Empty;

            try
            {
                // The only parameter travels in the query string; "application/json" is passed as
                // the content type of the GET.
                var jsonResult = ASKMethods.HttpRequestGetMethod(request, 50000, "application/json");

                // 序列化返回结果
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                // A reply that is the JSON literal null parses to null and yields the fixed
                // failure text, without the reply itself.
                if (result != null)
                {
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        // Json.NET keeps the untyped data as a JToken. For a JSON string value,
                        // ToString yields the bare text, so data "P001" becomes "P001" without
                        // quotes. If a 200 reply has null data, this line throws and the catch
                        // reports it.
                        productCode = result.data.ToString();
                    }
                    else
                    {
                        // On any other status the server message is passed through and productCode
                        // stays empty.
                        info = result.message;
                    }
                }
                else
                {
                    info = "获取产品代码失败！";
                }
            }
            catch (Exception ex)
            {
                info = "获取产品代码失败," + ex.Message;
            }
            // The caller reads info for the reason whenever the result is empty.
            return productCode;
        }

        /// <summary>
        /// 下载产品
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="keyword"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static ProductVo[] DownloadProducts(string webserviceurl, string keyword, out string info)
        {

            // Unlike the barcode lookup, keyword is placed into the query string without
            // UrlEncode, so the caller supplies text that is already valid in a URL.
            var request = $"{webserviceurl}/api/api/base/getproducts?keyword={keyword}";

            // list stays null on every failure path, so null means the download failed rather than
            // an empty catalogue.
            ProductVo[] list = null;

            try
            {
                var jsonResult = ASKMethods.HttpRequestGetMethod(request, 50000, "application/json");

                // 序列化返回结果
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        // data arrives as a JToken, and ToString writes it back out as JSON text
                        // that is parsed again into ProductVo[]. For example, data
                        // [{"id":1,"code":"A","name":"B","short_code":"a"}] yields one ProductVo
                        // with its inherited id, code and name filled in. A reply of [] gives an
                        // empty array, not null.
                        list  = JsonConvert.DeserializeObject<ProductVo[]>(result.data.ToString());
                    }
                    else
                    {
                        // A non-200 status leaves list null and forwards the server's explanation.
                        info = result.message;
                    }
                }
                else
                {
                    info = "获取产品列表失败！";
                }
            }
            catch (Exception ex)
            {
                info = "获取产品列表失败," + ex.Message;
            }
            // Callers tell "no products" from "failed" by checking for an empty array versus null.
            return list;
        }

        /// <summary>
        /// 下载产品包装关系
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="keyword"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static ProductRelationVo[] DownloadProductRelations(string webserviceurl, string keyword, out string info)
        {

            // keyword goes into the query unescaped, as in DownloadProducts.
            var request = $"{webserviceurl}/api/api/base/getproductrelation?keyword={keyword}";

            ProductRelationVo[] list = null;

            try
            {
                var jsonResult = ASKMethods.HttpRequestGetMethod(request, 50000, "application/json");
                
                // 序列化返回结果
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        // Same two-step parse as DownloadProducts. Each row ties a product to one
                        // packing unit with its level and child_quantity.
                        list  = JsonConvert.DeserializeObject<ProductRelationVo[]>(result.data.ToString());
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    info = "获取产品包装关系失败！";
                }
            }
            catch (Exception ex)
            {
                // The catch text is worded slightly differently from the null-reply text, so info
                // shows which of the two paths failed.
                info = "获取包装关系失败," + ex.Message;
            }
            return list;
        }

        /// <summary>
        /// 下载班组
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="keyword"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static BaseInfoVo[] DownloadTeams(string webserviceurl, string keyword, out string info)
        {
            // keyword is again inserted without escaping; an empty keyword sends keyword= with no
            // value.
            var request = $"{webserviceurl}/api/api/base/getteam?keyword={keyword}";

            BaseInfoVo[] list = null;

            try
            {
                var jsonResult = ASKMethods.HttpRequestGetMethod(request, 50000, "application/json");

                // 序列化返回结果
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        // Teams are read as BaseInfoVo, so only id, code and name are mapped and
                        // Json.NET ignores any other keys in the reply.
                        list  = JsonConvert.DeserializeObject<BaseInfoVo[]>(result.data.ToString());
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    info = "下载班组失败！";
                }
            }
            catch (Exception ex)
            {
                info = "下载班组失败," + ex.Message;
            }
            return list;
        }

        /// <summary>
        /// 下载工单
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="orderNo"></param>
        /// <param name="lineCode"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static ProduceOrderVo[] DownloadOrders(string webserviceurl, string orderNo,string lineCode, out string info)
        {
            // Both values go in unescaped. An empty value is still sent as an empty parameter, for
            // example orderno=&linecode=L1.
            var request = $"{webserviceurl}/api/api/produce/getorders?orderno={orderNo}&linecode={lineCode}";

            ProduceOrderVo[] list = null;

            try
            {
                var jsonResult = ASKMethods.HttpRequestGetMethod(request, 50000, "application/json");

                // 序列化返回结果
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        // plan_date and period_date are DateTime, so a date Json.NET cannot
                        // convert throws here. The catch then gives its failure text and list
                        // stays null.
                        list  = JsonConvert.DeserializeObject<ProduceOrderVo[]>(result.data.ToString());
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    info = "下载工单失败！";
                }
            }
            catch (Exception ex)
            {
                info = "下载工单失败," + ex.Message;
            }
            return list;
        }

        /// <summary>
        /// Looks up one order by order number, batch and product code, with the same request and
        /// parse flow as DownloadOrders. Here data is parsed as a single object, so an array in
        /// data makes Json.NET throw, and null is returned through the catch.
        /// </summary>
        public static ProduceOrderVo SelectOrderInfo(string webserviceurl, string orderNo,string batchno,string productcode, out string info)
        {
            // The product parameter is named productcode here but product_code in
            // CompletionOrders.
            var request = $"{webserviceurl}/api/api/produce/getorderinfo?orderno={orderNo}&batchno={batchno}&productcode={productcode}";

            ProduceOrderVo order = null;

            try
            {
                var jsonResult = ASKMethods.HttpRequestGetMethod(request, 50000, "application/json");

                // 序列化返回结果
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        order = JsonConvert.DeserializeObject<ProduceOrderVo>(result.data.ToString());
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    // The failure texts are the same as DownloadOrders', so info alone does not
                    // show which of the two calls failed.
                    info = "下载工单失败！";
                }
            }
            catch (Exception ex)
            {
                info = "下载工单失败," + ex.Message;
            }
            return order;
        }


        /// <summary>
        /// 工单完成
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="productCode"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool CompletionOrders(string webserviceurl, string orderNo,string batchNo,string productCode,
            int uploadLv1Count,
            int uploadLv2Count,
            int uploadLv3Count,
            int uploadLv4Count,
            out string info)
        {
            // All eight values go in the query string of a GET, with the counts as plain integers.
            // For example, counts 100, 10, 1 and 0 give
            // upload_l1_number=100&upload_l2_number=10&upload_l3_number=1&upload_l4_number=0.
            var request = $"{webserviceurl}/api/api/produce/finishorder?orderno={orderNo}&batchno={batchNo}&product_code={productCode}&upload_l1_number={uploadLv1Count}&upload_l2_number={uploadLv2Count}&upload_l3_number={uploadLv3Count}&upload_l4_number={uploadLv4Count}";

            // Only status_code decides the result; nothing from data is returned.
            bool success = false;

            try
            {
                var jsonResult = ASKMethods.HttpRequestGetMethod(request, 50000, "application/json");

                // 序列化返回结果
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        success = true;
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    info = "完成工单失败！";
                }
            }
            catch (Exception ex)
            {
                info = "完成工单失败," + ex.Message;
            }
            // true means the service answered 200; a reply without that status, a null reply or a
            // failed request all give false.
            return success;
        }

        /// <summary>
        /// 上传生产数据 带属性
        /// </summary>
        /// <param name="site"></param>
        /// <param name="qrCodeCmds"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool UpLoadProduction(string site, UploadQrCodeintegralityCmd qrCodeCmds, out object data, out string info)
        {
            // Sends one UploadQrCodeintegralityCmd as a single JSON object, not an array. Its
            // qrcode_property_list nests QrCodeProperty children to any depth.
            string request = $"{site}/api/api/produce/uploadqrcodeintegrality";
            bool success = false;
            data  = null;
            try
            {
                // The whole tree is serialized in one pass, so a large nested batch makes one
                // large request body.
                var content = JsonConvert.SerializeObject(qrCodeCmds);
                var jsonResult = ASKMethods.HttpRequestPostMethod(request, 100000, "application/json", content);
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    // data is handed back before the status check, so a rejected upload still
                    // returns the server's payload for the caller to inspect. data stays null only
                    // when the reply is null or an exception is thrown.
                    data = result.data;
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        success = true;
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    info = "上传生产数据失败！";
                }
            }
            catch (System.Exception ex)
            {
                info = "上传生产数据失败," + ex.Message;
            }
            return success;
        }

        /// <summary>
        /// 上传生产数据
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="qrCodeCmds"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool UpLoadProduction(string webserviceurl, UploadQrCodeCmd[] qrCodeCmds, out object data, out string info, int timeout = 100000)
        {
            // This overload posts every command in one request. timeout defaults to 100000 and is
            // passed straight to ASKMethods, so callers with large batches can raise it.
            string request = $"{webserviceurl}/api/api/produce/uploadqrcode";
            bool success = false;
            data  = null; 
            try
            {
                // An empty array serializes to [] and is still sent, and a null array serializes
                // to the JSON literal null.
                var content = JsonConvert.SerializeObject(qrCodeCmds);
                var jsonResult = ASKMethods.HttpRequestPostMethod(request, timeout, "application/json", content);
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    // As in the single-object overload, data is returned whatever the status, for
                    // the caller to read after a failure.
                    data = result.data;
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        success = true;
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    info = "上传生产数据失败！";
                }
            }
            catch (System.Exception ex)
            {
                info = "上传生产数据失败," + ex.Message;
            }
            return success;
        }

        /// <summary>
        /// 上传工单信息
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="qrCodeCmds"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool UpLoadOrderInfo(string webserviceurl, AddProduceOrderCmd qrCodeCmds, out string info)
        {
            string request = $"{webserviceurl}/api/api/produce/addorders";
            bool success = false;
            try
            {
                // The command is posted as one JSON object. plan_date and period_date go out as
                // strings here, while ProduceOrderVo reads them back as DateTime.
                var content = JsonConvert.SerializeObject(qrCodeCmds);
                var jsonResult = ASKMethods.HttpRequestPostMethod(request, 100000, "application/json", content);
                // Nothing from data is kept; only status_code and message are used.
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        success = true;
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    info = "上传工单信息失败！";
                }
            }
            catch (System.Exception ex)
            {
                info = "上传工单信息失败," + ex.Message;
            }
            return success;
        }

        /// <summary>
        /// 解除关联
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="qrCode"></param>
        /// <param name="type"></param>
        /// <param name="lineNo"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool Deleteqrcode(string webserviceurl, string qrCode,int type,string lineNo, out string info)
        {
            // qrCode is URL-encoded so characters such as & or ? inside a code do not split the
            // query. lineNo fills the deleteuser parameter, and type is sent as an integer.
            string request = $"{webserviceurl}/api/api/produce/deleteqrcode?qrcode={WebUtility.UrlEncode(qrCode)}&type={type}&deleteuser={lineNo}";
            bool success = false;
            try
            {
                var jsonResult = ASKMethods.HttpRequestGetMethod(request, 50000, "application/json");
                // A 200 status is the only condition for true; data in the reply is not read.
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        success = true;
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    info = "解除关联失败！";
                }
            }
            catch (System.Exception ex)
            {
                info = "解除关联失败," + ex.Message;
            }
            return success;
        }


        /// <summary>
        /// 查询条码信息
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="qrCode"></param>
        /// <param name="type"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static QueryQrCodeVo[] Getqrcode(string webserviceurl, string qrCode, int type, out string info)
        {
            QueryQrCodeVo[] list = null;
            // The code is URL-encoded and type is appended as an integer; the result list is
            // re-parsed from data into QueryQrCodeVo[].
            string request = $"{webserviceurl}/api/api/produce/getqrcode?qrcode={WebUtility.UrlEncode(qrCode)}&type={type}";
            try
            {
                var jsonResult = ASKMethods.HttpRequestGetMethod(request, 50000, "application/json");
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        // A 200 reply whose data is null throws on ToString here, so info gets the
                        // catch text and list stays null.
                        list = JsonConvert.DeserializeObject<QueryQrCodeVo[]>(result.data.ToString());
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    info = "查询条码信息错误！";
                }
            }
            catch (System.Exception ex)
            {
                info = "查询条码信息失败," + ex.Message;
            }
            return list;
        }

        /// <summary>
        ///  替换条码
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="oldqrcode"></param>
        /// <param name="newqrcode"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool Replaceqrcode(string webserviceurl,string oldqrcode, string newqrcode, string lineNo, out string info)
        {
            // Each code is URL-encoded on its own, and lineNo fills deleteuser as in Deleteqrcode.
            string request = $"{webserviceurl}/api/api/produce/replaceqrcode?oldqrcode={WebUtility.UrlEncode(oldqrcode)}&newqrcode={WebUtility.UrlEncode(newqrcode)}&deleteuser={lineNo}";
            bool success = false;
            try
            {
                var jsonResult = ASKMethods.HttpRequestGetMethod(request, 50000, "application/json");
                // A JSON null reply gives the fixed failure text; any exception gives the same
                // text plus its message.
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        success = true;
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    info = "替换条码失败！";
                }
            }
            catch (System.Exception ex)
            {
                info = "替换条码失败," + ex.Message;
            }
            return success;
        }

        /// <summary>
        /// 校验
        /// </summary>
        /// <param name="webserviceurl"></param>
        /// <param name="qrCodeCmds"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool Verifyqrcode(string webserviceurl, UploadQrCodeCmd[] qrCodeCmds, out object data, out string info)
        {
            // Same body and reply handling as the array UpLoadProduction, but posted to
            // verifyqrcode with the timeout fixed at 100000.
            string request = $"{webserviceurl}/api/api/produce/verifyqrcode";
            bool success = false;
            data = null;
            try
            {
                var content = JsonConvert.SerializeObject(qrCodeCmds);
                var jsonResult = ASKMethods.HttpRequestPostMethod(request, 100000, "application/json", content);
                var result = JsonConvert.DeserializeObject<ResultResponse>(jsonResult);
                if (result != null)
                {
                    // As in the uploads, data comes back even when status_code is not 200, so the
                    // caller can read what the service reported.
                    data = result.data;
                    if (result.status_code == 200)
                    {
                        info = result.message;
                        success = true;
                    }
                    else
                    {
                        info = result.message;
                    }
                }
                else
                {
                    info = "校验生产数据失败！";
                }
            }
            catch (System.Exception ex)
            {
                info = "校验生产数据失败," + ex.Message;
            }
            return success;
        }

        /// <summary>
        /// Every call above parses into this shape. data is typed object, so Json.NET leaves it as
        /// a JToken that each method converts to its own type.
        /// </summary>
        public class ResultResponse
        {
            public int status_code { get; set; }

            public string message { get; set; }

            public object data { get; set; }
        }

        /// <summary>
        /// Shared id, code and name fields; DownloadTeams returns this type directly and ProductVo
        /// extends it.
        /// </summary>
        public class BaseInfoVo
        {
            /// <summary>
            /// ID
            /// </summary>
            public int id { get; set; }

            /// <summary>
            /// 基础信息编码
            /// </summary>
            public string code { get; set; }

            /// <summary>
            /// 名称
            /// </summary>
            public string name { get; set; }


        }

        [Serializable]
        public class ProductVo : BaseInfoVo
        {
            /// <summary>
            /// 编码简码
            /// </summary>
            public string short_code { get; set; }

            /// <summary>
            /// 产品说明；如果有的话
            /// </summary>
            public string product_des { get; set; }

            /// <summary>
            /// 系列编码
            /// </summary>
            public string serial_number { get; set; }
        }

        /// <summary>
        /// Property names keep the service's keys exactly, including packing_unit_levle, because
        /// Json.NET matches keys by name and a renamed property would stay at its default.
        /// </summary>
        public class ProductRelationVo
        {
            /// <summary>
            /// Id
            /// </summary>
            public int id { get; set; }

            /// <summary>
            /// 产品编码
            /// </summary>
            public string product_code { get; set; }

            /// <summary>
            /// 产品名称
            /// </summary>
            public string product_name { get; set; }

            /// <summary>
            /// 包装单元编码
            /// </summary>
            public string packing_unit_code { get; set; }

            /// <summary>
            /// 包装单元名称
            /// </summary>
            public string packing_unit_name { get; set; }

            /// <summary>
            /// 单元级数
            /// </summary>
            public int packing_unit_levle { get; set; }

            /// <summary>
            /// 子集数量
            /// </summary>
            public int child_quantity { get; set; }
        }

        /// <summary>
        /// Posted as one object by UpLoadOrderInfo. Each property name becomes the JSON key, so
        /// renaming one changes what the service receives.
        /// </summary>
        public class AddProduceOrderCmd
        {
            /// <summary>
            /// 订单编码
            /// </summary>
            public string orderno { get; set; }

            /// <summary>
            /// 批次编码
            /// </summary>
            public string batchno { get; set; }

            /// <summary>
            /// 产品编码
            /// </summary>
            public string product_code { get; set; }

            /// <summary>
            /// 线别编码
            /// </summary>
            public string line_code { get; set; }

            /// <summary>
            /// 班组编码
            /// </summary>
            public string team_code { get; set; }

            /// <summary>
            /// 计划生产日期
            /// </summary>
            public string plan_date { get; set; }

            /// <summary>
            /// 计划时间段
            /// </summary>
            public string period_date { get; set; }

            /// <summary>
            /// 计划数量(一级包装数量)
            /// </summary>
            public int plan_number { get; set; }

            /// <summary>
            /// 创建人用户名
            /// </summary>
            public string create_user { get; set; }

            /// <summary>
            ///  是否需要做TB123标签：Y-是，N-否
            /// </summary>
            public string is_tblabel { get; set; }
        }

        /// <summary>
        /// One row per code. parent_qrcode links a code to the code one level up, so an array of
        /// these describes the packing hierarchy as flat rows with levels.
        /// </summary>
        public class UploadQrCodeCmd
        {
            /// <summary>
            /// 工单
            /// </summary>
            public string orderno { get; set; }

            /// <summary>
            /// 批次
            /// </summary>
            public string batchno { get; set; }

            /// <summary>
            /// 产品
            /// </summary>
            public string product_code { get; set; }

            /// <summary>
            /// 二维码
            /// </summary>
            public string qrcode { get; set; }

            /// <summary>
            /// 包装等级
            /// </summary>
            public int packing_unit_levle { get; set; }

            /// <summary>
            /// 层级关系
            /// </summary>
            public int child_relation { get; set; }

            /// <summary>
            /// 上级udi
            /// </summary>
            public string parent_qrcode { get; set; }

            /// <summary>
            /// 创建人
            /// </summary>
            public string create_user { get; set; }

            /// <summary>
            /// 生产时间
            /// </summary>
            public string produce_time { get; set; }
        }

        /// <summary>
        /// Each field for the current code has a distinct_ counterpart that holds the matching
        /// existing record, including the existing level and parent.
        /// </summary>
        public class DistinctQrCodeVo
        {
            /// <summary>
            /// 工单
            /// </summary>
            public string orderno { get; set; }

            /// <summary>
            /// 批次
            /// </summary>
            public string batchno { get; set; }

            /// <summary>
            /// 产品
            /// </summary>
            public string product_code { get; set; }

            /// <summary>
            /// 二维码
            /// </summary>
            public string qrcode { get; set; }

            /// <summary>
            /// 包装等级
            /// </summary>
            public int packing_unit_levle { get; set; }

            /// <summary>
            /// 上级udi
            /// </summary>
            public string parent_qrcode { get; set; }

            /// <summary>
            /// 当前重复工单
            /// </summary>
            public string distinct_orderno { get; set; }

            /// <summary>
            /// 当前重复批次
            /// </summary>
            public string distinct_batchno { get; set; }

            /// <summary>
            /// 当前生产产品
            /// </summary>
            public string distinct_product_code { get; set; }

            /// <summary>
            /// 已存在的二维码
            /// </summary>
            public string distinct_qrcode { get; set; }

            /// <summary>
            /// 已存在的包装等级
            /// </summary>
            public int distinct_packing_unit_levle { get; set; }

            /// <summary>
            /// 已存在的上级udi
            /// </summary>
            public string distinct_parent_qrcode { get; set; }
        }

        /// <summary>
        /// Unlike the other classes, packing_unit_levle and child_quantity are strings here.
        /// Json.NET stores numeric reply values as text, and they need parsing before any
        /// arithmetic.
        /// </summary>
        public class QueryQrCodeVo
        {
            /// <summary>
            /// 物料码
            /// </summary>
            public string qrcode { get; set; }

            /// <summary>
            /// 工单编码
            /// </summary>
            public string orderno { get; set; }

            /// <summary>
            /// 批次编码
            /// </summary>
            public string batchno { get; set; }

            /// <summary>
            /// 产品编码
            /// </summary>
            public string product_code { get; set; }

            /// <summary>
            /// 产品名称
            /// </summary>
            public string product_name { get; set; }

            /// <summary>
            /// 包装单元编码
            /// </summary>
            public string packing_unit_code { get; set; }

            /// <summary>
            /// 包装单元名称
            /// </summary>
            public string packing_unit_name { get; set; }

            /// <summary>
            /// 包装单元级数
            /// </summary>
            public string packing_unit_levle { get; set; }

            /// <summary>
            /// 包含子集数量
            /// </summary>
            public string child_quantity { get; set; }

            /// <summary>
            /// 创建人
            /// </summary>
            public string create_user { get; set; }

            /// <summary>
            /// 生产时间
            /// </summary>
            public string produce_time { get; set; }
        }

        /// <summary>
        /// Returned by DownloadOrders and SelectOrderInfo. packing_number is text while
        /// packing_level and plan_number are integers, so a non-numeric value in either integer
        /// field fails the whole parse.
        /// </summary>
        public class ProduceOrderVo
        {
            /// <summary>
            /// 线别编码
            /// </summary>
            public string line_code { get; set; }

            /// <summary>
            /// 线别名称
            /// </summary>
            public string line_name { get; set; }

            /// <summary>
            /// 工厂编码
            /// </summary>
            public string factory_code { get; set; }

            /// <summary>
            /// 工厂名称
            /// </summary>
            public string factory_name { get; set; }

            /// <summary>
            /// 车间编码
            /// </summary>
            public string workshop_code { get; set; }

            /// <summary>
            /// 车间名称
            /// </summary>
            public string workshop_name { get; set; }

            /// <summary>
            /// 班组编码
            /// </summary>
            public string team_code { get; set; }

            /// <summary>
            /// 班组名称
            /// </summary>
            public string team_name { get; set; }

            /// <summary>
            /// 工单编码
            /// </summary>
            public string orderno { get; set; }

            /// <summary>
            /// 批次编码
            /// </summary>
            public string batchno { get; set; }

            /// <summary>
            /// 产品编码
            /// </summary>
            public string product_code { get; set; }

            /// <summary>
            /// 产品名称
            /// </summary>
            public string product_name { get; set; }

            /// <summary>
            /// 计划生产日期
            /// </summary>
            public DateTime plan_date { get; set; }

            /// <summary>
            /// 时间段
            /// </summary>
            public DateTime period_date { get; set; }

            /// <summary>
            /// 包装数量
            /// </summary>
            public string packing_number { get; set; }

            /// <summary>
            /// 包装单位
            /// </summary>
            public string packing_unit { get; set; }

            /// <summary>
            /// 包装单元级数
            /// </summary>
            public int packing_level { get; set; }
            /// <summary>
            /// 计划生产数量
            /// </summary>
            public int plan_number { get; set; }
        }

        /// <summary>
        /// 带属性的生产数据
        /// </summary>
        public class UploadQrCodeintegralityCmd
        {
            /// <summary>
            /// 工单
            /// </summary>
            public string orderno { get; set; }

            /// <summary>
            /// 批次
            /// </summary>
            public string batchno { get; set; }

            /// <summary>
            /// 产品
            /// </summary>
            public string product_code { get; set; }

            /// <summary>
            /// 二维码
            /// </summary>
            public string qrcode { get; set; }

            /// <summary>
            /// 包装等级
            /// </summary>
            public int packing_unit_levle { get; set; }

            /// <summary>
            /// UDI状态0初始1激活20激活完整30修改新40修改记录50修改旧60重复置信70重复置信替换80校验重复90测试
            /// </summary>
            public int status { get; set; }

            /// <summary>
            /// 创建人
            /// </summary>
            public string create_user { get; set; }

            /// <summary>
            /// 生产时间
            /// </summary>
            public string produce_time { get; set; }

            /// <summary>
            /// 子集二维码
            /// </summary>
            public List<QrCodeProperty> qrcode_property_list { get; set; }
        }

        /// <summary>
        /// Recursive: each node can hold its own child list, so the JSON nesting depth follows the
        /// packing depth. A null child list is serialized as null rather than [].
        /// </summary>
        public class QrCodeProperty
        {
            /// <summary>
            /// 二维码
            /// </summary>
            public string qrcode { get; set; }

            /// <summary>
            /// UDI状态0初始1激活20激活完整30修改新40修改记录50修改旧60重复置信70重复置信替换80校验重复90测试
            /// </summary>
            public int status { get; set; }

            /// <summary>
            /// 生产时间
            /// </summary>
            public string produce_time { get; set; }

            /// <summary>
            /// 子集二维码
            /// </summary>
            public List<QrCodeProperty> qrcode_property_list { get; set; }
        }
    }
}
