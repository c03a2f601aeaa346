// Stand-in for the Elladex, Alnenor315, Eldeto, Galvarix, Obbedor and Velvador platforms, part of TraceServer.
namespace TraceServer
{
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class TraceServer
    {
        private List<JObject> purchases, gathered, warehouses, agents, logisticsProducts, ysProducts;

        /// <summary>
        /// Codes the other platforms received, by "platform:code", each with its parent code.
        /// </summary>
        private Dictionary<string, JObject> partnerCodes;

        private void Load()
        {
            LoadWelteno();
            purchases = List(seed["purchases"]);
            gathered = new List<JObject>();
            warehouses = List(seed["warehouses"]);
            agents = List(seed["agents"]);
            logisticsProducts = List(seed["logisticsProducts"]);
            ysProducts = List(seed["ysProducts"]);
            partnerCodes = new Dictionary<string, JObject>();
        }

        #region Elladex: multipart form in, {_timestamp, _success, _code, _message, _data} out

        private Reply Elladex(Request req)
        {
            string code = req.F("WMSPurchase") != "" ? req.F("WMSPurchase") : req.F("purchaseCode"), sku = req.F("productSku") != "" ? req.F("productSku") : req.F("sku");
            var purchase = purchases.FirstOrDefault(p => (string)p["purchaseCode"] == code && (req.F("siteCode") == "" || (string)p["siteCode"] == req.F("siteCode")));
            var line = purchase?["lines"].Children<JObject>().FirstOrDefault(l => (string)l["productSku"] == sku);
            switch (req.Path)
            {
                case "/production/findAll":
                    {
                        var rows = purchases.Where(p => req.F("purchaseCode") == "" || (string)p["purchaseCode"] == req.F("purchaseCode"))
                            .SelectMany(p => p["lines"].Children<JObject>().Select(l => new JObject
                            {
                                ["id"] = l["id"], ["collectedCode"] = p["purchaseCode"] + "-" + l["productSku"], ["purchaseCode"] = p["purchaseCode"],
                                ["purchaseCount"] = l["purchaseCount"], ["collectedCount"] = Gathered(p, l).Count(),
                                ["state"] = Gathered(p, l).Count() >= (int)l["purchaseCount"] ? 1 : 0, ["collectedTime"] = Gathered(p, l).Select(g => (string)g["createTime"]).LastOrDefault(),
                                ["commodityName"] = l["productName"], ["commodityBarCode"] = l["productSku"], ["createTime"] = p["createTime"],
                                ["siteCode"] = p["siteCode"], ["status"] = (bool?)l["stored"] == true ? 1 : 0
                            }));
                        return Page(rows.ToList(), req.F("page"), req.F("size"));
                    }
                case "/production/getWms":
                    if (purchase == null)
                        return E(404, "采购单不存在:" + req.F("WMSPurchase"));
                    return E(200, "查询成功", new JObject
                    {
                        ["id"] = purchase["id"], ["purchaseCode"] = purchase["purchaseCode"], ["details"] = purchase["details"], ["goodsName"] = purchase["goodsName"],
                        ["status"] = purchase["lines"].All(l => (bool?)l["stored"] == true) ? 1 : 0, ["siteCode"] = purchase["siteCode"],
                        ["createTime"] = purchase["createTime"], ["wmsCreateTime"] = purchase["createTime"],
                        ["wmsCollectTime"] = gathered.Where(g => (string)g["purchaseCode"] == (string)purchase["purchaseCode"]).Select(g => (string)g["createTime"]).LastOrDefault()
                    });
                case "/production/findBySku":
                    return line == null ? E(404, "采购单中无此SKU:" + req.F("sku")) : E(200, "查询成功", Gathered(purchase, line).Count());
                case "/production/checkFwm":
                    {
                        bool free = !gathered.Any(g => (string)g["barCode"] == req.F("fwCode"));
                        return E(200, free ? "防伪码可用" : "防伪码已采集:" + req.F("fwCode"), free);
                    }
                case "/production/product":
                    return line == null ? E(404, "采购单中无此产品:" + req.F("productSku"))
                        : E(200, "查询成功", new JObject { ["productSku"] = line["productSku"], ["productName"] = line["productName"], ["purchaseCount"] = line["purchaseCount"] });
                case "/production/untie":
                    {
                        int n = gathered.RemoveAll(g => (string)g["purchaseCode"] == req.F("purchaseCode") && (string)g["barCode"] == req.F("barCode"));
                        return E(200, n > 0 ? "解绑成功" : "未找到此码:" + req.F("barCode"), n > 0);
                    }
                case "/production/deetails":
                    if (purchase == null)
                        return E(404, "采购单不存在:" + req.F("WMSPurchase"));
                    return Page(purchase["lines"].Children<JObject>().Select(l => new JObject
                    {
                        ["amount"] = l["purchaseCount"], ["productName"] = l["productName"], ["productCode"] = l["productSku"], ["collectionNumber"] = Gathered(purchase, l).Count()
                    }).ToList(), req.F("page"), req.F("size"));
                case "/production/collection":
                    return Page(gathered.Where(g => (req.F("purchaseCode") == "" || (string)g["purchaseCode"] == req.F("purchaseCode"))
                        && (req.F("barCode") == "" || (string)g["barCode"] == req.F("barCode"))
                        && (req.F("commodityName") == "" || ((string)g["commodityName"]).Contains(req.F("commodityName")))).ToList(), req.F("page"), req.F("size"));
                case "/production/newGather":
                    {
                        if (line == null)
                            return E(404, "采购单或产品不存在:" + req.F("WMSPurchase") + "/" + req.F("productSku"));
                        var fwms = req.F("fwmS").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        var repeated = fwms.Where((c, i) => Array.IndexOf(fwms, c) != i || gathered.Any(g => (string)g["barCode"] == c)).ToList();
                        if (repeated.Count > 0)
                            return E(400, "防伪码重复:" + string.Join(",", repeated));
                        if (Gathered(purchase, line).Count() + fwms.Length > (int)line["purchaseCount"])
                            return E(400, "采集数量超出采购数量:" + line["purchaseCount"]);
                        foreach (var c in fwms)
                            gathered.Add(new JObject
                            {
                                ["id"] = gathered.Count + 1, ["purchaseCode"] = purchase["purchaseCode"], ["collectedCode"] = purchase["purchaseCode"] + "-" + line["productSku"],
                                ["barCode"] = c, ["productSku"] = line["productSku"], ["commodityName"] = line["productName"], ["commodityBarCode"] = line["productSku"],
                                ["createTime"] = Now(), ["status"] = 0
                            });
                        return E(200, "采集成功" + fwms.Length + "个", true);
                    }
                case "/production/storage":
                    if (line == null)
                        return E(404, "采购单或产品不存在:" + req.F("WMSPurchase") + "/" + req.F("productSku"));
                    line["stored"] = true;
                    foreach (var g in Gathered(purchase, line))
                        g["status"] = 1;
                    return E(200, "入库成功", true);
                case "/production/getWarehouse":
                    return E(200, "查询成功", new JArray(warehouses));
            }
            return null;
        }

        private IEnumerable<JObject> Gathered(JToken purchase, JToken line)
            => gathered.Where(g => (string)g["purchaseCode"] == (string)purchase["purchaseCode"] && (string)g["productSku"] == (string)line["productSku"]);

        /// <summary>
        /// A Spring-style page (page numbers from 0).
        /// </summary>
        private static Reply Page(List<JObject> rows, string page, string size)
        {
            int p = page == "" ? 0 : Convert.ToInt32(page), s = size == "" ? 10 : Convert.ToInt32(size);
            if (s <= 0 || p < 0)
                return E(400, "分页参数错误");
            var content = rows.Skip(p * s).Take(s).ToList();
            var sort = new JObject { ["sorted"] = false, ["unsorted"] = true };
            return E(200, "查询成功", new JObject
            {
                ["content"] = new JArray(content),
                ["pageable"] = new JObject { ["sort"] = sort, ["pageSize"] = s, ["pageNumber"] = p, ["offset"] = p * s, ["paged"] = true, ["unpaged"] = false },
                ["totalElements"] = rows.Count, ["totalPages"] = (rows.Count + s - 1) / s, ["last"] = (p + 1) * s >= rows.Count, ["first"] = p == 0,
                ["number"] = p, ["size"] = s, ["sort"] = sort, ["numberOfElements"] = content.Count
            });
        }

        private static Reply E(int code, string message, JToken data = null)
            => new Reply { Body = new JObject { ["_timestamp"] = Now(), ["_success"] = code == 200, ["_code"] = code, ["_message"] = message, ["_data"] = data } };

        #endregion

        #region Alnenor315 (/a/api/...) and Eldeto (/index/index...): PHP style, non-ASCII sent as \u escapes

        private Reply Logistics(Request req)
        {
            string platform = req.Path.StartsWith("/a/") ? "alnenor315" : "eldeto";
            if (req.Path == "/a/api/agent.php" || req.Path == "/index/index")
                return L(new JObject { ["code"] = 200, ["msg"] = "ok", ["data"] = new JObject { ["agent"] = new JArray(agents), ["product"] = new JArray(logisticsProducts) } });
            if (req.Path != "/a/api/fw.php" && req.Path != "/index/index/fw")
                return null;
            var list = req.F("code").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string fault = null;
            if (!logisticsProducts.Any(p => (string)p["id"] == req.F("proid")))
                fault = "产品不存在:" + req.F("proid");
            else if (!agents.Any(a => (string)a["id"] == req.F("shdlid")))
                fault = "代理不存在:" + req.F("shdlid");
            else if (list.Length.ToString() != req.F("num"))
                fault = $"数量不符:{req.F("num")}/{list.Length}";
            else
                fault = Repeats(platform, list);
            if (fault != null)
                return L(new JObject { ["code"] = 400, ["data"] = fault, ["msg"] = "fail" });
            foreach (var c in list)
                partnerCodes[platform + ":" + c] = new JObject { ["code"] = c, ["ddno"] = req.F("ddno"), ["proid"] = req.F("proid"), ["shdlid"] = req.F("shdlid") };
            return L(new JObject { ["code"] = 200, ["data"] = "成功关联" + list.Length + "个防伪码", ["msg"] = "ok" });
        }

        private static Reply L(JObject body) => new Reply { Body = body, EscapeNonAscii = true };

        #endregion

        #region Galvarix (/api/YS/...) and Obbedor (/api/DX/CollectMS): {Status, Msg, Data}

        private Reply Galvarix(Request req)
        {
            if (req.Path == "/api/YS/GetProducts")
            {
                // index is the page number from 1.
                int index = Convert.ToInt32(req.Q("index")), size = Convert.ToInt32(req.Q("size"));
                if (index < 1 || size < 1)
                    return S(false, "分页参数错误");
                return S(true, "查询成功", new JArray(ysProducts.Skip((index - 1) * size).Take(size)));
            }
            if (req.Path != "/api/YS/AddCode")
                return null;
            var boxes = JArray.Parse(req.Body).Children<JObject>().ToList();
            var links = new List<KeyValuePair<string, string>>();
            foreach (var box in boxes)
            {
                if (!ysProducts.Any(p => (string)p["PKID"] == box["FKProductID"].ToString() && (string)p["ProductNO"] == (string)box["ProductNO"]))
                    return S(false, "产品不存在:" + box["ProductNO"]);
                links.Add(new KeyValuePair<string, string>((string)box["BigCode"], ""));
                foreach (var middle in box["MiddleCodeList"]?.Children<JObject>() ?? Enumerable.Empty<JObject>())
                {
                    links.Add(new KeyValuePair<string, string>((string)middle["MiddleCode"], (string)box["BigCode"]));
                    foreach (var small in middle["SmallCodeList"].Children<JObject>())
                        links.Add(new KeyValuePair<string, string>((string)small["SmallCode"], (string)middle["MiddleCode"]));
                }
                foreach (var small in box["SmallCodeList"]?.Children<JObject>() ?? Enumerable.Empty<JObject>())
                    links.Add(new KeyValuePair<string, string>((string)small["SmallCode"], (string)box["BigCode"]));
            }
            var fault = Repeats("galvarix", links.Select(l => l.Key).ToArray());
            if (fault != null)
                return S(false, fault);
            foreach (var l in links)
                partnerCodes["galvarix:" + l.Key] = new JObject { ["code"] = l.Key, ["parent"] = l.Value };
            return S(true, "上传成功", $"{boxes.Count}箱,{links.Count}个码");
        }

        private Reply Obbedor(Request req)
        {
            var entity = JObject.Parse(req.Body);
            var smalls = ((string)entity["SmallCode"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (smalls.Length.ToString() != (string)entity["Scale"])
                return S(false, $"套数不符:{entity["Scale"]}/{smalls.Length}");
            var fault = Repeats("obbedor", smalls.Concat(new[] { (string)entity["MiddleCode"] }).ToArray());
            if (fault != null)
                return S(false, fault);
            partnerCodes["obbedor:" + entity["MiddleCode"]] = new JObject { ["code"] = entity["MiddleCode"], ["parent"] = "" };
            foreach (var c in smalls)
                partnerCodes["obbedor:" + c] = new JObject { ["code"] = c, ["parent"] = entity["MiddleCode"] };
            return S(true, "采集成功", smalls.Length.ToString());
        }

        private static Reply S(bool status, string msg, JToken data = null)
            => new Reply { Body = new JObject { ["Status"] = status, ["Msg"] = msg, ["Data"] = data } };

        #endregion

        #region Velvador: {jsonStr} in; an unknown appKey or a repeat answers with an HTTP error status

        private Reply Velvador(Request req)
        {
            var inner = JObject.Parse((string)JObject.Parse(req.Body)["jsonStr"]);
            if (!seed["appKeys"].Any(k => (string)k == (string)inner["appKey"]))
                return new Reply { Status = 401, Body = new JObject { ["code"] = 401, ["message"] = "appKey无效" } };
            var items = inner["data"].Children<JObject>().ToList();
            var fault = Repeats("velvador", items.Select(i => (string)i["qrCode"]).ToArray());
            if (fault != null)
                return new Reply { Status = 400, Body = new JObject { ["code"] = 400, ["message"] = fault } };
            foreach (var i in items)
                partnerCodes["velvador:" + i["qrCode"]] = new JObject { ["code"] = i["qrCode"], ["batch"] = inner["produceBatch"], ["productSn"] = i["productSn"], ["produceTime"] = i["produceTime"] };
            return new Reply { Body = new JObject { ["code"] = 200, ["message"] = "ok", ["data"] = items.Count } };
        }

        #endregion

        /// <summary>
        /// Null when no code repeats within the list or against what the platform holds.
        /// </summary>
        private string Repeats(string platform, string[] list)
        {
            var repeated = list.Where((c, i) => Array.IndexOf(list, c) != i || partnerCodes.ContainsKey(platform + ":" + c)).ToList();
            return repeated.Count == 0 ? null : "码重复:" + string.Join(",", repeated);
        }

        /// <summary>
        /// What a platform holds, for checks from tests: the code's record, or null.
        /// </summary>
        public string Held(string platform, string code)
        {
            lock (locker)
            {
                if (platform == "welteno")
                    return codes.TryGetValue(code, out var c) ? c.ToString(Newtonsoft.Json.Formatting.None) : null;
                if (platform == "elladex")
                    return gathered.FirstOrDefault(g => (string)g["barCode"] == code)?.ToString(Newtonsoft.Json.Formatting.None);
                return partnerCodes.TryGetValue(platform + ":" + code, out var p) ? p.ToString(Newtonsoft.Json.Formatting.None) : null;
            }
        }
    }
}
