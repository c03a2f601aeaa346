// Stand-in for the Welteno trace platform (/api/api/base/..., /api/api/produce/...), part of TraceServer.
namespace TraceServer
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class TraceServer
    {
        private List<JObject> products, relations, teams, lines, orders;

        /// <summary>
        /// Every uploaded code by its qrcode: orderno, batchno, product_code, packing_unit_levle,
        /// parent_qrcode, create_user, produce_time, status.
        /// </summary>
        private Dictionary<string, JObject> codes;

        private void LoadWelteno()
        {
            products = List(seed["products"]);
            relations = List(seed["relations"]);
            teams = List(seed["teams"]);
            lines = List(seed["lines"]);
            orders = new List<JObject>();
            foreach (var order in List(seed["orders"]))
                orders.Add(NewOrder(order));
            codes = new Dictionary<string, JObject>();
            foreach (var code in List(seed["codes"]))
                codes[(string)code["qrcode"]] = code;
        }

        private Reply Welteno(Request req)
        {
            switch (req.Path.Substring("/api/api/".Length))
            {
                case "base/getproductbyqrcode":
                    {
                        codes.TryGetValue(req.Q("qrcode"), out var code);
                        return code == null ? W(404, "条码不存在:" + req.Q("qrcode")) : W(200, "查询成功", code["product_code"]);
                    }
                case "base/getproducts":
                    return W(200, "查询成功", new JArray(products.Where(p => Match(p, req.Q("keyword"), "code", "name"))));
                case "base/getproductrelation":
                    return W(200, "查询成功", new JArray(relations.Where(r => Match(r, req.Q("keyword"), "product_code", "product_name"))));
                case "base/getteam":
                    return W(200, "查询成功", new JArray(teams.Where(t => Match(t, req.Q("keyword"), "code", "name"))));
                case "produce/getorders":
                    return W(200, "查询成功", new JArray(orders.Where(o => !(bool)o["finished"] && Match(o, req.Q("orderno"), "orderno")
                        && (req.Q("linecode") == "" || (string)o["line_code"] == req.Q("linecode"))).Select(OrderVo)));
                case "produce/getorderinfo":
                    {
                        var order = FindOrder(req.Q("orderno"), req.Q("batchno"), req.Q("productcode"));
                        return order == null ? W(404, "工单不存在:" + req.Q("orderno")) : W(200, "查询成功", OrderVo(order));
                    }
                case "produce/finishorder":
                    {
                        var order = FindOrder(req.Q("orderno"), req.Q("batchno"), req.Q("product_code"));
                        if (order == null)
                            return W(404, "工单不存在:" + req.Q("orderno"));
                        if ((bool)order["finished"])
                            return W(400, "工单已完成:" + req.Q("orderno"));
                        order["finished"] = true;
                        for (int i = 1; i <= 4; i++)
                            order["upload_l" + i + "_number"] = Convert.ToInt32(req.Q("upload_l" + i + "_number"));
                        return W(200, "工单已完成");
                    }
                case "produce/addorders":
                    {
                        var cmd = JObject.Parse(req.Body);
                        if (FindOrder((string)cmd["orderno"], (string)cmd["batchno"], (string)cmd["product_code"]) != null)
                            return W(400, "工单已存在:" + cmd["orderno"]);
                        if (!products.Any(p => (string)p["code"] == (string)cmd["product_code"]))
                            return W(400, "产品不存在:" + cmd["product_code"]);
                        orders.Add(NewOrder(cmd));
                        return W(200, "工单上传成功");
                    }
                case "produce/uploadqrcode":
                    return StoreCodes(JArray.Parse(req.Body).Children<JObject>().ToList(), true);
                case "produce/uploadqrcodeintegrality":
                    {
                        var list = new List<JObject>();
                        Flatten(JObject.Parse(req.Body), null, list);
                        return StoreCodes(list, true);
                    }
                case "produce/verifyqrcode":
                    return StoreCodes(JArray.Parse(req.Body).Children<JObject>().ToList(), false);
                case "produce/getqrcode":
                    {
                        // type 1: the code and the codes packed in it; 2: the codes packed in it; 3: the code it is
                        // packed in; else: the code only. Nothing found is an error, as for deleteqrcode.
                        string qr = req.Q("qrcode"), type = req.Q("type");
                        var found = Select(qr, type);
                        if (type == "3")
                            found = found.SelectMany(c => Select((string)c["parent_qrcode"], "")).ToList();
                        return found.Count == 0 ? W(404, "条码不存在:" + qr) : W(200, "查询成功", new JArray(found.Select(QueryVo)));
                    }
                case "produce/replaceqrcode":
                    {
                        string oldCode = req.Q("oldqrcode"), newCode = req.Q("newqrcode");
                        if (!codes.TryGetValue(oldCode, out var code))
                            return W(404, "旧码不存在:" + oldCode);
                        if (codes.ContainsKey(newCode))
                            return W(400, "新码已存在:" + newCode);
                        codes.Remove(oldCode);
                        code["qrcode"] = newCode;
                        code["update_user"] = req.Q("deleteuser");
                        codes[newCode] = code;
                        foreach (var child in codes.Values.Where(c => (string)c["parent_qrcode"] == oldCode))
                            child["parent_qrcode"] = newCode;
                        return W(200, "替换成功");
                    }
                case "produce/deleteqrcode":
                    {
                        // type 1: the code and the codes packed in it; 2: only the codes packed in it; else: the code only.
                        string qr = req.Q("qrcode"), type = req.Q("type");
                        var gone = Select(qr, type);
                        if (gone.Count == 0)
                            return W(404, "条码不存在:" + qr);
                        foreach (var c in gone)
                            codes.Remove((string)c["qrcode"]);
                        foreach (var c in codes.Values.Where(c => (string)c["parent_qrcode"] == qr))
                            c["parent_qrcode"] = "";
                        return W(200, "已删除" + gone.Count + "个条码");
                    }
            }
            return null;
        }

        /// <summary>
        /// Checks a batch of codes against the held ones (and against each other); stores them all
        /// when store is true and none repeats. Repeats come back in data as DistinctQrCodeVo.
        /// </summary>
        private Reply StoreCodes(List<JObject> list, bool store)
        {
            var distinct = new JArray();
            var seen = new HashSet<string>();
            foreach (var cmd in list)
            {
                var qr = (string)cmd["qrcode"];
                codes.TryGetValue(qr, out var held);
                if (held == null && seen.Add(qr))
                    continue;
                held = held ?? cmd;
                distinct.Add(new JObject
                {
                    ["orderno"] = cmd["orderno"], ["batchno"] = cmd["batchno"], ["product_code"] = cmd["product_code"], ["qrcode"] = qr,
                    ["packing_unit_levle"] = cmd["packing_unit_levle"], ["parent_qrcode"] = cmd["parent_qrcode"],
                    ["distinct_orderno"] = held["orderno"], ["distinct_batchno"] = held["batchno"], ["distinct_product_code"] = held["product_code"],
                    ["distinct_qrcode"] = held["qrcode"], ["distinct_packing_unit_levle"] = held["packing_unit_levle"], ["distinct_parent_qrcode"] = held["parent_qrcode"]
                });
            }
            if (distinct.Count > 0)
                return W(400, $"{distinct.Count}个条码重复", distinct);
            var unknown = list.FirstOrDefault(c => FindOrder((string)c["orderno"], (string)c["batchno"], (string)c["product_code"]) == null);
            if (unknown != null)
                return W(404, "工单不存在:" + unknown["orderno"]);
            if (!store)
                return W(200, "校验通过,无重复");
            foreach (var cmd in list)
                codes[(string)cmd["qrcode"]] = cmd;
            return W(200, $"上传成功{list.Count}个条码");
        }

        /// <summary>
        /// Turns an UploadQrCodeintegralityCmd tree into flat code records with parent links.
        /// </summary>
        private static void Flatten(JObject node, JObject parent, List<JObject> list)
        {
            var root = parent == null ? node : list[0];
            list.Add(new JObject
            {
                ["orderno"] = root["orderno"], ["batchno"] = root["batchno"], ["product_code"] = root["product_code"],
                ["qrcode"] = node["qrcode"], ["packing_unit_levle"] = parent == null ? (int)node["packing_unit_levle"] : (int)parent["packing_unit_levle"] - 1,
                ["parent_qrcode"] = parent == null ? "" : parent["qrcode"], ["create_user"] = root["create_user"],
                ["produce_time"] = node["produce_time"], ["status"] = node["status"]
            });
            var self = list[list.Count - 1];
            if (node["qrcode_property_list"] is JArray children)
                foreach (JObject child in children)
                    Flatten(child, self, list);
        }

        private JObject NewOrder(JObject cmd)
        {
            var order = (JObject)cmd.DeepClone();
            order["finished"] = order["finished"] ?? false;
            order["plan_number"] = order["plan_number"] ?? 0;
            return order;
        }

        private JObject FindOrder(string orderNo, string batchNo, string productCode)
            => orders.FirstOrDefault(o => (string)o["orderno"] == orderNo && (string)o["batchno"] == batchNo && (string)o["product_code"] == productCode);

        /// <summary>
        /// An order as ProduceOrderVo, its line, team and product names taken from the held data.
        /// </summary>
        private JObject OrderVo(JObject o)
        {
            var line = lines.FirstOrDefault(l => (string)l["line_code"] == (string)o["line_code"]) ?? new JObject();
            var rel = relations.Where(r => (string)r["product_code"] == (string)o["product_code"]).OrderByDescending(r => (int)r["packing_unit_levle"]).FirstOrDefault();
            var vo = new JObject(line.Properties());
            foreach (var key in new[] { "line_code", "orderno", "batchno", "product_code", "team_code", "plan_date", "period_date", "plan_number" })
                vo[key] = o[key];
            vo["team_name"] = teams.FirstOrDefault(t => (string)t["code"] == (string)o["team_code"])?["name"];
            vo["product_name"] = products.FirstOrDefault(p => (string)p["code"] == (string)o["product_code"])?["name"];
            // "items:boxes", as the program reads an order's packing ratio.
            vo["packing_number"] = rel == null ? null : rel["child_quantity"] + ":1";
            vo["packing_unit"] = rel?["packing_unit_name"];
            vo["packing_level"] = rel?["packing_unit_levle"] ?? 1;
            return vo;
        }

        /// <summary>
        /// A held code as QueryQrCodeVo.
        /// </summary>
        private JObject QueryVo(JObject c)
        {
            var rel = relations.FirstOrDefault(r => (string)r["product_code"] == (string)c["product_code"] && (int)r["packing_unit_levle"] == (int)c["packing_unit_levle"]);
            return new JObject
            {
                ["qrcode"] = c["qrcode"], ["orderno"] = c["orderno"], ["batchno"] = c["batchno"], ["product_code"] = c["product_code"],
                ["product_name"] = products.FirstOrDefault(p => (string)p["code"] == (string)c["product_code"])?["name"],
                ["packing_unit_code"] = rel?["packing_unit_code"], ["packing_unit_name"] = rel?["packing_unit_name"],
                ["packing_unit_levle"] = c["packing_unit_levle"].ToString(),
                ["child_quantity"] = codes.Values.Count(x => (string)x["parent_qrcode"] == (string)c["qrcode"]).ToString(),
                ["create_user"] = c["create_user"], ["produce_time"] = c["produce_time"]
            };
        }

        private List<JObject> Select(string qr, string type)
            => codes.Values.Where(c => (type != "2" && (string)c["qrcode"] == qr) || ((type == "1" || type == "2") && (string)c["parent_qrcode"] == qr)).ToList();

        private static bool Match(JObject o, string keyword, params string[] keys)
            => keyword == "" || keys.Any(k => ((string)o[k] ?? "").Contains(keyword));

        private static Reply W(int status, string message, JToken data = null)
            => new Reply { Body = new JObject { ["status_code"] = status, ["message"] = message, ["data"] = data } };
    }
}
