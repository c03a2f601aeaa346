/*
 * Wraps a set of HTTP endpoints under "/production/" on a caller-supplied base URL, each behind a
 * static method that returns a bool and puts a message in an out string. Every call posts a
 * request entity through ASKMethods.HttpRequestMultipartPostMethod, deserializes the reply text
 * with Json.NET into an envelope, and treats the call as successful only when _success is true and
 * _code is 200. On success the envelope's _data is handed back through an out parameter or, for
 * the action endpoints, converted to bool and returned. The nested classes are the request
 * entities and the typed reply envelopes. The class holds no state, so calls can be made in any
 * order.
 */
using SmartNet;
using SmartNet.Reference;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Traceability.DK
{
    public class InterfaceDockingElladex
    {
        /// <summary>
        /// Holds the pattern the other methods repeat. The entity is passed through
        /// ObjectExtensions.EntityToDictionary and posted to "/production/findAll". The reply is
        /// parsed into FindAllResponse, and the typed _data page is copied to data only when the
        /// envelope reports success. No exception escapes: transport errors and JSON parse errors
        /// both end in the catch, which returns false with the exception message in info.
        /// </summary>
        public static bool FindAll(string webserviceurl, FindAllEntity entity, out FindAllData data, out string info)
        {
            var webapi = webserviceurl + "/production/findAll";
            // data is assigned before the try so the out parameter already holds null if the catch
            // runs or the call fails.
            data = null;
            try
            {
                var sresponse = ASKMethods.HttpRequestMultipartPostMethod(webapi, 5000, ObjectExtensions.EntityToDictionary(entity));
                // Json.NET returns null for a reply body that is the JSON literal null, and that
                // case falls through to the error message below.
                var response = JsonConvert.DeserializeObject<FindAllResponse>(sresponse);
                if (response != null)
                {
                    // Both flags must agree. A reply with _success true and _code 500, or with
                    // _code 200 and _success false, counts as a failure and leaves data null.
                    var result = response._success && (response._code == 200);
                    // info carries the server's own message on both success and failure, so
                    // callers can show it either way.
                    info = response._message;
                    if (result)
                        data = response._data;
                    return result;
                }
                // The raw reply text is appended after the fixed prefix so the caller can see
                // exactly what came back.
                info = "接口反馈的数据有误!" + sresponse;
                return false;
            }
            catch (Exception ex)
            {
                // The exception message replaces any info set earlier in the try, and data keeps
                // the null set above.
                info = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Works the same way as FindAll against "/production/getWms", but the reply's _data is a
        /// single WMSData record rather than a page.
        /// </summary>
        public static bool GetWms(string webserviceurl, WMSEntity entity, out WMSData data, out string info)
        {
            var webapi = webserviceurl + "/production/getWms";
            data = null;
            try
            {
                var sresponse = ASKMethods.HttpRequestMultipartPostMethod(webapi, 5000, ObjectExtensions.EntityToDictionary(entity));
                var response = JsonConvert.DeserializeObject<WMSResponse>(sresponse);
                if (response != null)
                {
                    var result = response._success && (response._code == 200);
                    info = response._message;
                    if (result)
                        data = response._data;
                    return result;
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

        /// <summary>
        /// data starts at -1, which is what the caller sees after any failure. A successful call
        /// replaces it with the server's _data converted to int.
        /// </summary>
        public static bool FindBySku(string webserviceurl, FindBySkuEntity entity, out int data, out string info)
        {
            var webapi = webserviceurl + "/production/findBySku";
            data = -1;
            try
            {
                var sresponse = ASKMethods.HttpRequestMultipartPostMethod(webapi, 5000, ObjectExtensions.EntityToDictionary(entity));
                var response = JsonConvert.DeserializeObject<ResultResponse>(sresponse);
                if (response != null)
                {
                    var result = response._success && (response._code == 200);
                    info = response._message;
                    if (result)
                        data = Convert.ToInt32(response._data);
                    return result;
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

        /// <summary>
        /// The return value is the server's boolean payload, not just whether the call worked. A
        /// successful reply whose _data is false returns false, the same as a failed call, so only
        /// info tells the two apart.
        /// </summary>
        public static bool CheckFwm(string webserviceurl, CheckFwmEntity entity, out string info)
        {
            var webapi = webserviceurl + "/production/checkFwm";
            try
            {
                var sresponse = ASKMethods.HttpRequestMultipartPostMethod(webapi, 5000, ObjectExtensions.EntityToDictionary(entity));
                var response = JsonConvert.DeserializeObject<ResultResponse>(sresponse);
                if (response != null)
                {
                    var result = response._success && (response._code == 200);
                    info = response._message;
                    if (result)
                        return Convert.ToBoolean(response._data);
                    return false;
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

        /// <summary>
        /// Follows the FindAll pattern against "/production/product" and returns a single
        /// ProductData through data.
        /// </summary>
        public static bool Product(string webserviceurl, ProductEntity entity, out ProductData data, out string info)
        {
            var webapi = webserviceurl + "/production/product";
            data = null;
            try
            {
                var sresponse = ASKMethods.HttpRequestMultipartPostMethod(webapi, 5000, ObjectExtensions.EntityToDictionary(entity));
                var response = JsonConvert.DeserializeObject<ProductResponse>(sresponse);
                if (response != null)
                {
                    var result = response._success && (response._code == 200);
                    info = response._message;
                    if (result)
                        data = response._data;
                    return result;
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

        /// <summary>
        /// Same shape as CheckFwm: the result is the boolean _data of a successful
        /// "/production/untie" reply.
        /// </summary>
        public static bool Untie(string webserviceurl, UntieEntity entity, out string info)
        {
            var webapi = webserviceurl + "/production/untie";
            try
            {
                var sresponse = ASKMethods.HttpRequestMultipartPostMethod(webapi, 5000, ObjectExtensions.EntityToDictionary(entity));
                var response = JsonConvert.DeserializeObject<ResultResponse>(sresponse);
                if (response != null)
                {
                    var result = response._success && (response._code == 200);
                    info = response._message;
                    if (result)
                        return Convert.ToBoolean(response._data);
                    return false;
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


        /// <summary>
        /// Follows the FindAll pattern against "/production/deetails" and returns one page of
        /// DcontentData rows through data.
        /// </summary>
        public static bool Deetails(string webserviceurl, DeetailsEntity entity, out DeetailsData data, out string info)
        {
            var webapi = webserviceurl + "/production/deetails";
            data = null;
            try
            {
                var sresponse = ASKMethods.HttpRequestMultipartPostMethod(webapi, 5000, ObjectExtensions.EntityToDictionary(entity));
                var response = JsonConvert.DeserializeObject<DeetailsResponse>(sresponse);
                if (response != null)
                {
                    var result = response._success && (response._code == 200);
                    info = response._message;
                    if (result)
                        data = response._data;
                    return result;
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

        /// <summary>
        /// Follows the FindAll pattern against "/production/collection" and returns one page of
        /// CcontentData rows through data.
        /// </summary>
        public static bool Collection(string webserviceurl, CollectionEntity entity, out CollectionData data, out string info)
        {
            var webapi = webserviceurl + "/production/collection";
            data = null;
            try
            {
                var sresponse = ASKMethods.HttpRequestMultipartPostMethod(webapi, 5000, ObjectExtensions.EntityToDictionary(entity));
                var response = JsonConvert.DeserializeObject<CollectionResponse>(sresponse);
                if (response != null)
                {
                    var result = response._success && (response._code == 200);
                    info = response._message;
                    if (result)
                        data = response._data;
                    return result;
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


        /// <summary>
        /// Same shape as CheckFwm against "/production/newGather". Its second argument is 80000,
        /// where most calls here pass 5000.
        /// </summary>
        public static bool NewGather(string webserviceurl, NewGatherEntity entity, out string info)
        {
            var webapi = webserviceurl + "/production/newGather";
            try
            {
                var sresponse = ASKMethods.HttpRequestMultipartPostMethod(webapi, 80000,ObjectExtensions.EntityToDictionary(entity));
                var response = JsonConvert.DeserializeObject<ResultResponse>(sresponse);
                if (response != null)
                {
                    var result = response._success && (response._code == 200);
                    info = response._message;
                    if (result)
                        return Convert.ToBoolean(response._data);
                    return false;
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


        /// <summary>
        /// Same shape as CheckFwm against "/production/storage": the result is the boolean _data of
        /// a successful reply.
        /// </summary>
        public static bool Storage(string webserviceurl, StorageEntity entity, out string info)
        {
            var webapi = webserviceurl + "/production/storage";
            try
            {
                var sresponse = ASKMethods.HttpRequestMultipartPostMethod(webapi, 5000, ObjectExtensions.EntityToDictionary(entity));
                var response = JsonConvert.DeserializeObject<ResultResponse>(sresponse);
                if (response != null)
                {
                    var result = response._success && (response._code == 200);
                    info = response._message;
                    if (result)
                        return Convert.ToBoolean(response._data);
                    return false;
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


        /// <summary>
        /// Takes no entity and calls the HttpRequestMultipartPostMethod overload with only the URL
        /// and 10000, so nothing is sent as form content. On success datas holds the whole
        /// warehouse array from _data.
        /// </summary>
        public static bool GetWarehouse( string webserviceurl, out WarehouseData[] datas, out string info)
        {
            datas = null;
            var webapi = webserviceurl + "/production/getWarehouse";
            try
            {
                var sresponse = ASKMethods.HttpRequestMultipartPostMethod(webapi, 10000);
                var response = JsonConvert.DeserializeObject<WarehouseResponse>(sresponse);
                if (response != null)
                {
                    var result = response._success && (response._code == 200);
                    info = response._message;
                    if (result)
                        datas = response._data;
                    return result;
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

        /// <summary>
        /// Request fields for FindAll. page and size are ints here, while CollectionEntity sends
        /// them as strings.
        /// </summary>
        public class FindAllEntity
        {
            public int page { get; set; }
            public int size { get; set; }
            public string purchaseCode { get; set; }
        }

        /// <summary>
        /// Request fields for GetWms. Property names are sent as they stand, including the
        /// mixed-case WMSPurchase.
        /// </summary>
        public class WMSEntity
        {
            public string siteCode { get; set; }
            public string WMSPurchase { get; set; }
        }

        /// <summary>
        /// Request fields for FindBySku: the GetWms pair plus a sku.
        /// </summary>
        public class FindBySkuEntity
        {
            public string siteCode { get; set; }
            public string WMSPurchase { get; set; }
            public string sku { get; set; }
        }

        /// <summary>
        /// Single field sent to CheckFwm.
        /// </summary>
        public class CheckFwmEntity
        {
            public string fwCode { get; set; }
        }

        /// <summary>
        /// Request fields for Product.
        /// </summary>
        public class ProductEntity
        {
            public string WMSPurchase { get; set; }
            public string productSku { get; set; }
        }

        /// <summary>
        /// Request fields for Untie.
        /// </summary>
        public class UntieEntity
        {
            public string purchaseCode { get; set; }
            public string barCode { get; set; }
        }

        /// <summary>
        /// Request fields for Deetails, with int paging like FindAllEntity.
        /// </summary>
        public class DeetailsEntity
        {
            public int page { get; set; }
            public int size { get; set; }
            public string WMSPurchase { get; set; }
        }


        /// <summary>
        /// 采集
        /// </summary>
        public class CollectionEntity
        {
            /// <summary>
            /// page and size are strings in this entity, so callers must format the numbers
            /// themselves.
            /// </summary>
            public string page { get; set; }
            public string size { get; set; }
            /// <summary>
            /// Purchase单据编码
            /// </summary>
            public string purchaseCode { get; set; }/// <summary>
                                                    /// 采集单号
                                                    /// </summary>
            public string barCode { get; set; }
            /// <summary>
            /// 商品名称
            /// </summary>
            public string commodityName { get; set; }
            /// <summary>
            /// Purchase单开始时间
            /// </summary>
            public string purchaseStartTime { get; set; }
            /// <summary>
            /// Purchase单结束时间
            /// </summary>
            public string purchaseOverTime { get; set; }
            /// <summary>
            /// 采集单开始时间
            /// </summary>
            public string storageStartTime { get; set; }
            /// <summary>
            /// Like the other time fields in this entity, a string passed through as given; no date
            /// formatting happens here.
            /// </summary>
            public string storageOverTime { get; set; }
        }

        /// <summary>
        /// Request fields for NewGather.
        /// </summary>
        public class NewGatherEntity
        {
            public string WMSPurchase { get; set; }
            public string productSku { get; set; }
            public string fwmS { get; set; }
        }

        /// <summary>
        /// Request fields for Storage.
        /// </summary>
        public class StorageEntity
        {
            public string siteCode { get; set; }
            public string WMSPurchase { get; set; }
            public string productSku { get; set; }
        }

        /// <summary>
        /// Untyped envelope used by FindBySku and the bool-returning methods. _data stays an
        /// object, so those callers convert it with Convert. Json.NET matches the
        /// underscore-prefixed names to the reply's keys.
        /// </summary>
        public class ResultResponse
        {
            public string _timestamp { get; set; }
            public bool _success { get; set; }
            public int _code { get; set; }
            public string _message { get; set; }
            public object _data { get; set; }
        }

        /// <summary>
        /// Same four envelope fields as ResultResponse, with _data typed as a page of FcontentData.
        /// </summary>
        public class FindAllResponse
        {
            public string _timestamp { get; set; }
            public bool _success { get; set; }
            public int _code { get; set; }
            public string _message { get; set; }
            public FindAllData _data { get; set; }
        }
        /// <summary>
        /// One page of results. content holds this page's rows and numberOfElements counts them,
        /// while totalElements and totalPages cover the whole result. first and last flag the ends
        /// of the range.
        /// </summary>
        public class FindAllData
        {
            public FcontentData[] content { get; set; }
            public FpageableData pageable { get; set; }
            public bool last { get; set; }
            public int totalPages { get; set; }
            public int totalElements { get; set; }
            public bool first { get; set; }
            public SortData sort { get; set; }
            public int numberOfElements { get; set; }
            public int size { get; set; }
            public int number { get; set; }
        }

        /// <summary>
        /// One row of a FindAll page; state and status are separate ints.
        /// </summary>
        public class FcontentData
        {
            public int id { get; set; }
            public string collectedCode { get; set; }
            public string purchaseCode { get; set; }
            public int purchaseCount { get; set; }
            public int collectedCount { get; set; }
            public int state { get; set; }
            public string collectedTime { get; set; }
            public string commodityName { get; set; }
            public string commodityBarCode { get; set; }
            public string createTime { get; set; }
            public string siteCode { get; set; }
            public int status { get; set; }
        }

        /// <summary>
        /// Paging block shared by the FindAll, Deetails and Collection pages.
        /// </summary>
        public class FpageableData
        {
            public SortData sort { get; set; }
            public int pageSize { get; set; }
            public int pageNumber { get; set; }
            public int offset { get; set; }
            public bool paged { get; set; }
            public bool unpaged { get; set; }
        }
        /// <summary>
        /// Sort flags nested in both the page and its pageable block.
        /// </summary>
        public class SortData
        {
            public bool sorted { get; set; }
            public bool unsorted { get; set; }
        }

        /// <summary>
        /// Envelope whose _data is a single WMSData object, not an array.
        /// </summary>
        public class WMSResponse
        {
            public string _timestamp { get; set; }
            public bool _success { get; set; }
            public int _code { get; set; }
            public string _message { get; set; }
            public WMSData _data { get; set; }
        }

        /// <summary>
        /// details is kept as a string here and is not parsed further in this class.
        /// </summary>
        public class WMSData
        {
            public int id { get; set; }
            public string purchaseCode { get; set; }
            public string details { get; set; }
            public string goodsName { get; set; }
            public int status { get; set; }
            public string siteCode { get; set; }
            public string createTime { get; set; }
            public string wmsCreateTime { get; set; }
            public string wmsCollectTime { get; set; }
        }


        /// <summary>
        /// Envelope for Product with a single ProductData in _data.
        /// </summary>
        public class ProductResponse
        {
            public string _timestamp { get; set; }
            public bool _success { get; set; }
            public int _code { get; set; }
            public string _message { get; set; }
            public ProductData _data { get; set; }
        }
        /// <summary>
        /// Product row; purchaseCount is an int.
        /// </summary>
        public class ProductData
        {
            public string productSku { get; set; }
            public string productName { get; set; }
            public int purchaseCount { get; set; }
        }

        /// <summary>
        /// Envelope for Deetails with a DcontentData page in _data.
        /// </summary>
        public class DeetailsResponse
        {
            public string _timestamp { get; set; }
            public bool _success { get; set; }
            public int _code { get; set; }
            public string _message { get; set; }
            public DeetailsData _data { get; set; }
        }

        /// <summary>
        /// Same page layout as FindAllData, with DcontentData rows.
        /// </summary>
        public class DeetailsData
        {
            public DcontentData[] content { get; set; }
            public FpageableData pageable { get; set; }
            public int totalElements { get; set; }
            public bool last { get; set; }
            public int totalPages { get; set; }
            public int number { get; set; }
            public int size { get; set; }
            public SortData sort { get; set; }
            public int numberOfElements { get; set; }
            public bool first { get; set; }
        }

        /// <summary>
        /// Row of a Deetails page.
        /// </summary>
        public class DcontentData
        {
            public int amount { get; set; }
            public string productName { get; set; }
            public string productCode { get; set; }
            public int collectionNumber { get; set; }
        }

        /// <summary>
        /// Envelope for Collection with a CcontentData page in _data.
        /// </summary>
        public class CollectionResponse
        {
            public string _timestamp { get; set; }
            public bool _success { get; set; }
            public int _code { get; set; }
            public string _message { get; set; }
            public CollectionData _data { get; set; }
        }

        /// <summary>
        /// Same page layout as FindAllData, with CcontentData rows.
        /// </summary>
        public class CollectionData
        {
            public CcontentData[] content { get; set; }
            public FpageableData pageable { get; set; }
            public int totalElements { get; set; }
            public bool last { get; set; }
            public int totalPages { get; set; }
            public int number { get; set; }
            public int size { get; set; }
            public SortData sort { get; set; }
            public int numberOfElements { get; set; }
            public bool first { get; set; }
        }

        /// <summary>
        /// Row of a Collection page. Most fields, including beginNum and endNum, are strings, while
        /// id, onionCodeId, serialNumberBackUp and status are ints.
        /// </summary>
        public class CcontentData
        {
            public int id { get; set; }
            public string purchaseCode { get; set; }
            public string collectedCode { get; set; }
            public string barCode { get; set; }
            public string commodityName { get; set; }
            public string commodityUrl { get; set; }
            public string commoditySpecification { get; set; }
            public string sourceArea { get; set; }
            public string companyName { get; set; }
            public string companyUrl { get; set; }
            public string companyArea { get; set; }
            public string blockChainOn { get; set; }
            public string blockChain { get; set; }
            public string purchaseTime { get; set; }
            public string storageTime { get; set; }
            public string createTime { get; set; }
            public string commodityBarCode { get; set; }
            public int onionCodeId { get; set; }
            public int serialNumberBackUp { get; set; }
            public int status { get; set; }
            public string beginNum { get; set; }
            public string endNum { get; set; }
        }

        /// <summary>
        /// The only envelope here whose _data is an array; GetWarehouse passes it straight to
        /// datas.
        /// </summary>
        public class WarehouseResponse
        {
            public string _timestamp { get; set; }
            public bool _success { get; set; }
            public int _code { get; set; }
            public string _message { get; set; }
            public WarehouseData[] _data { get; set; }
        }

        /// <summary>
        /// One warehouse entry as returned by GetWarehouse.
        /// </summary>
        public class WarehouseData
        {
            public int id { get; set; }
            public string url { get; set; }
            public string siteCode { get; set; }
            public string customerCode { get; set; }
            public string secret { get; set; }
            public string warehouseName { get; set; }
            public int status { get; set; }
        }
    }
}
