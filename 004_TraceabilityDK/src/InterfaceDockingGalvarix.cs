/*
 * Talks to a service under "/api/YS/" on a caller-supplied base URL. It fetches a page of products
 * with a GET and uploads packing-code hierarchies with a JSON POST. Replies are parsed with
 * Json.NET into a ResultResponse whose Status flag decides success and whose Data is an untyped
 * payload. GetProducts re-serializes that payload into typed product rows. The two PackingRelation
 * overloads post either three-level or two-level code lists to the same endpoint.
 */
using System;
using System.Collections.Generic;
using SmartNet.Reference;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Traceability.DK
{
    public class InterfaceDockingGalvarix
    {
        /// <summary>
        /// Returns the product array, or null when anything fails. info is set on every path: the
        /// server's Msg for any parsed reply, a fixed failure text for a null reply, or that text
        /// plus the exception message on an exception.
        /// </summary>
        public static ProductData[] GetProducts(string webserviceurl, int index, int size, out string info)
        {
            ProductData[] data = null;
            try
            {
                // index and size go straight into the query string. For example, index 2 and size
                // 50 give "{base}/api/YS/GetProducts?index=2&size=50".
                var webapi = string.Format("{0}/api/YS/GetProducts?index={1}&size={2}", webserviceurl, index, size);
                var sresponse = ASKMethods.HttpRequestGetMethod(webapi, 50000, "application/json");
                var response = JsonConvert.DeserializeObject<ResultResponse>(sresponse);
                if (response != null)
                {
                    if (response.Status)
                    {
                        info = response.Msg;
                        // Data is an object, so Json.NET holds it as a JSON token. ToString turns
                        // it back into JSON text, which is then parsed a second time into
                        // ProductData[].
                        data = JsonConvert.DeserializeObject<ProductData[]>(response.Data.ToString());
                    }
                    else
                    {
                        info = response.Msg;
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
            return data;
        }

        /// <summary>
        /// Serializes the list of three-level entries (big code, middle codes, small codes) to JSON
        /// and posts it to "/api/YS/AddCode". On success info takes the text of Data when present
        /// and stays empty otherwise; on a failed Status it takes Msg.
        /// </summary>
        public static bool PackingRelation(string webserviceurl, List<PackingRelationEntity> entity, out string info)
        {
            var api = string.Format("{0}/api/YS/AddCode", webserviceurl);
            info = "";
            try
            {
                // The whole list goes in one request as a JSON array, so an empty list posts "[]".
                string subJson = JsonConvert.SerializeObject(entity);
                var sresponse = ASKMethods.HttpRequestPostMethod(api, 100000, "application/json", subJson);
                var response = JsonConvert.DeserializeObject<ResultResponse>(sresponse);
                if (response != null && response.Status)
                {
                    if (response.Data != null)
                        info = response.Data.ToString();
                    return true;
                }
                else
                {
                    info = response.Msg;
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
        /// Same endpoint and result handling as the overload above, but each entry lists its small
        /// codes directly under the big code, with no middle level.
        /// </summary>
        public static bool PackingRelation(string webserviceurl, List<SmallPackingRelationEntity> entity, out string info)
        {
            var api = string.Format("{0}/api/YS/AddCode", webserviceurl);
            info = "";
            try
            {
                string subJson = JsonConvert.SerializeObject(entity);
                var sresponse = ASKMethods.HttpRequestPostMethod(api, 100000, "application/json", subJson);
                var response = JsonConvert.DeserializeObject<ResultResponse>(sresponse);
                if (response != null && response.Status)
                {
                    if (response.Data != null)
                        info = response.Data.ToString();
                    return true;
                }
                else
                {
                    info = response.Msg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                info = ex.Message;
                return false;
            }
        }

        #region 类

        /// <summary>
        /// Top-level entry in the three-level form; each MiddleCodeEntity carries its own small
        /// codes.
        /// </summary>
        public class PackingRelationEntity
        {
            public string BigCode { get; set; }
            public string ScaleStr { get; set; }
            public int FKProductID { get; set; }
            public string ProductNO { get; set; }
            public MiddleCodeEntity[] MiddleCodeList { get; set; }
        }

        /// <summary>
        /// Top-level entry in the two-level form; it shares the fields of PackingRelationEntity
        /// apart from the code list.
        /// </summary>
        public class SmallPackingRelationEntity
        {
            public string BigCode { get; set; }
            public string ScaleStr { get; set; }
            public int FKProductID { get; set; }
            public string ProductNO { get; set; }
            public SmallCodeEntity[] SmallCodeList { get; set; }
        }

        /// <summary>
        /// Middle level of the three-level form.
        /// </summary>
        public class MiddleCodeEntity
        {
            public string MiddleCode { get; set; }
            public SmallCodeEntity[] SmallCodeList { get; set; }
        }

        /// <summary>
        /// Leaf code paired with its FWPwd value; both forms use it.
        /// </summary>
        public class SmallCodeEntity
        {
            public string SmallCode { get; set; }
            public string FWPwd { get; set; }
        }

        /// <summary>
        /// Reply envelope for both endpoints; Status alone decides success.
        /// </summary>
        public class ResultResponse
        {
            public bool Status { get; set; }
            public string Msg { get; set; }
            public object Data { get; set; }
        }

        /// <summary>
        /// Product row; every field, including PKID and ProductQty, is a string.
        /// </summary>
        public class ProductData
        {
            public string PKID { get; set; }
            public string ProductFullName { get; set; }
            public string ProductNO { get; set; }
            public string ProductSeries { get; set; }
            public string ProductStandard { get; set; }
            public string ProductQty { get; set; }
        }

        #endregion
    }
}
