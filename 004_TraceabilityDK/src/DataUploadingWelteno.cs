/*
 * Uploads one work order and the codes recorded for it to a remote production service on a
 * background thread, and reports progress through static events. StartHandle stores its arguments
 * in static fields and starts Job. Job needs both the product and the local work order row, checks
 * the product's package ratio and sends the work order header through UpLoadWorkOrder. It then
 * picks an upload method from the ratio quotient: UpLoadSinglePack for 1, UpLoadLv1Lv2Data
 * otherwise. Both read the rows whose UpLoadState is not 1, ordered by Lv2Code, and mark accepted
 * rows with state 1, so a rerun resends only what the service has not taken. A rejected request
 * can return a list of duplicated codes, which is deserialized with Json.NET and reported entry by
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Threading;
using Traceability.BLL;
using Traceability.Reference;

namespace Traceability.DK
{
    public class DataUploadingWelteno
    {
        public delegate void MessageEventHandler(string info);

        public delegate void CompleteEventHandler(string info);

        /// <summary>
        /// Raised on the worker thread that runs Job, not on the thread that called StartHandle.
        /// </summary>
        public static event MessageEventHandler MessageEvent;

        public static event CompleteEventHandler CompleteEvent;

        /// <summary>
        /// Set true at the start of Job and false on each of its normal exits.
        /// </summary>
        public static bool jobRunning = false;

        /// <summary>
        /// Job overwrites the first two fields with the ratio quotient before uploading, and the
        /// chosen upload method receives them as arguments.
        /// </summary>
        public static int Lv1GradePackageNumbers = 1;
        public static int Lv2GradePackageNumbers = 6;
        public static int Lv3GradePackageNumbers = 9;
        public static int Lv4GradePackageNumbers = 9;

        private static DBType DBType;

        private static string orderSN = "";
        private static string orderNO = "";
        private static string batchNO = "";
        private static string productID = "";
        private static string webserviceUrl = "";
        private static Thread thread;

        //启动线程
        public static void StartHandle(string orderSn, string orderNo, string batchNo, string productId, DBType dbType, string webserviceurl)
        {
            DBType = dbType;
            // Single quotes are doubled because orderSN is pasted into quoted SQL literals in Job
            // and in every upload query; a null argument stays null.
            orderSN = orderSn?.Replace("'", "''");
            orderNO = orderNo;
            batchNO = batchNo;
            productID = productId;
            webserviceUrl = webserviceurl;
            // A new thread is started per call, and it reads the static fields that were just set.
            thread = new Thread(Job);
            thread.Start();
        }

        //线程回调事件，主界面调用开始的事件。
        private static void Job()
        {

            jobRunning = true;
            var _product = ProductManager.SelectDataById(productID);
            // The work order row is both a precondition and the source of the header sent by
            // UpLoadWorkOrder; when it is missing, the job ends with the same product-not-found
            // message as a missing product.
            var workOrder = new GD_WorkOrder(DBType).GetCodeModels_FromStrWhere(" OrderSN='" + orderSN + "'");
            if (_product != null && _product.Id != null && workOrder != null)
            {
                var packageArr = (_product.RelationPackages ?? "").Split(new char[] { ':' });
                // Catches a ratio without a colon; a null ratio becomes an empty string, splits
                // into one part and lands here too.
                if (packageArr.Length < 2)
                {
                    MessageEvent?.Invoke("产品包装比例不对." + _product.RelationPackages);
                    CompleteEvent?.Invoke("数据上传异常结束..");
                    jobRunning = false;
                    return;
                }
                // Only exactly two numeric ratio parts with a non-zero second part are accepted;
                // anything else goes to the else branch and ends with the failure completion message.
                if (packageArr.Length == 2 && int.TryParse(packageArr[0], out int lv1) && int.TryParse(packageArr[1], out int lv2) && lv2 != 0)
                {

                    // The header is sent before any codes, and its outcome is only reported, so a
                    // rejected header does not stop the code upload.
                    UpLoadWorkOrder(workOrder);
                    // Both levels get the same integer quotient, e.g. "6:1" gives 6.
                    Lv1GradePackageNumbers = lv1 / lv2;
                    Lv2GradePackageNumbers = lv1 / lv2;

                    MessageEvent?.Invoke("正在上传关联数据..");
                    // A quotient of 1 (e.g. "1:1" or "3:2") selects UpLoadSinglePack; any other
                    // value, including 0 from "1:2", selects UpLoadLv1Lv2Data.
                    if (Lv1GradePackageNumbers == 1)
                        UpLoadSinglePack(Lv1GradePackageNumbers, Lv2GradePackageNumbers);
                    else
                        UpLoadLv1Lv2Data(Lv1GradePackageNumbers, Lv2GradePackageNumbers);
                    MessageEvent?.Invoke("关联数据上传完成..");
                }
                else
                {
                    // A ratio with more than two parts, a non-numeric part or a zero second part
                    // ends here without any upload.
                    MessageEvent?.Invoke("产品包装比例不对." + _product.RelationPackages);
                    CompleteEvent?.Invoke("数据上传异常结束..");
                    jobRunning = false;
                    return;
                }
                //执行索引整理

                //数据库整理
                new GD_WorkOrder(DBType).VacuumDB();
                // The normal end is reported even when the header or some boxes were rejected;
                // those outcomes appear only through MessageEvent.
                CompleteEvent?.Invoke("数据上传正常结束..");
                jobRunning = false;
            }
            else
            {
                MessageEvent?.Invoke("系统中不存在此产品." + productID);
                CompleteEvent?.Invoke("数据上传异常结束..");
                jobRunning = false;
            }
        }


        //上传工单信息
        private static void UpLoadWorkOrder(Traceability.Model.GD_WorkOrder workOrder)
        {
            // Dates are sent as "yyyy-MM-dd HH:mm:ss" text, ProduceType as its ToString text, and
            // OtherAttribute as the creating user.
            var _workOrder = new InterfaceDockingWelteno.AddProduceOrderCmd
            {
                orderno = workOrder.OrderNo,
                batchno = workOrder.BatchNo,
                product_code = workOrder.ProductCode,
                line_code = workOrder.LineCode,
                team_code = workOrder.TeamCode,
                plan_date = workOrder.ProduceDate.ToString("yyyy-MM-dd HH:mm:ss"),
                period_date = workOrder.ExpiredDate.ToString("yyyy-MM-dd HH:mm:ss"),
                plan_number = workOrder.PlanNumber,
                create_user = workOrder.OtherAttribute,
                is_tblabel = workOrder.ProduceType.ToString()
            };
            string result;
            // A single request with no retry; on failure, result carries the service's reason,
            // which is shown in the message.
            var IsOk = InterfaceDockingWelteno.UpLoadOrderInfo(webserviceUrl, _workOrder, out result);
            if (IsOk)
            {
                MessageEvent?.Invoke("工单:" + workOrder.OrderNo + "上传成功..");
            }
            else
            {
                MessageEvent?.Invoke("工单:" + workOrder.OrderNo + "上传失败,原因为：" + result);
            }
        }




        //箱码和盒码的关系数据

        private static void UpLoadLv1Lv2DataFlat(int Lv1Ratio, int Lv2Ratio)
        {

            // Ordering by Lv2Code keeps the rows of each box next to each other, which the
            // box-change test below relies on; each row pairs one Lv1 code with its Lv2 box code.
            var Lv1CodeList = new SC_Lv1Lv2Table(DBType).GetModelList_FromStrWhere(" OrderSN='" + orderSN + "' and UpLoadState!=1 order by Lv2Code");
            if (Lv1CodeList != null && Lv1CodeList.Length > 0)
            {
                // cmdList gathers the level-1 commands of the current box, cmdList_isLv2Code
                // gathers one level-2 command per box for a final combined request, and _list
                // holds the Lv1 codes of the current box for the state update.
                var cmdList = new List<InterfaceDockingWelteno.UploadQrCodeCmd>();
                var cmdList_isLv2Code = new List<InterfaceDockingWelteno.UploadQrCodeCmd>();
                var _list = new List<string>();
                string firstLv2Code = "";
                int number = 0;
                int count = 0;
                for (int i = 0; i < Lv1CodeList.Length; i++)
                {
                    var item = Lv1CodeList[i];
                    // While firstLv2Code is still empty, as on the first row, the row opens the
                    // first box and queues its level-2 command.
                    if (firstLv2Code == "")
                    {
                        firstLv2Code = item.Lv2Code;
                        cmdList_isLv2Code.Add(new InterfaceDockingWelteno.UploadQrCodeCmd
                        {
                            orderno = item.OrderNo,
                            batchno = item.BatchNo,
                            product_code = item.ProductCode,
                            qrcode = item.Lv2Code,
                            packing_unit_levle = 2,
                            child_relation = number,
                            parent_qrcode = "",
                            create_user = item.OtherAttribute,
                            produce_time = item.CodeDate.ToString("yyyy-MM-dd HH:mm:ss")
                        });
                    }
                    // A new Lv2Code means the previous box is complete, so its level-1 commands
                    // are sent as one request before this row joins the next box; e.g. rows A,A,B
                    // send A's two codes when the third row is reached.
                    if (item.Lv2Code != firstLv2Code)
                    {
                        var result = InterfaceDockingWelteno.UpLoadProduction(webserviceUrl, cmdList.ToArray(), out object errorcmd, out string message, 100000);
                        count += 1;
                        if (result)
                        {
                            MessageEvent?.Invoke(string.Format("第{0}次数据上传成功..", count));
                            cmdList.Clear();
                            //UpdateState:0/1 (0代表未上传1代表已经上传) 
                            if (_list.Count > 0)
                            {
                                // Accepted Lv1 codes get state 1; on failure _list is cleared
                                // without an update, so those rows stay pending.
                                new SC_Lv1Lv2Table(DBType).UpdateUpLoadStateByLv1Code(true, _list);
                                _list.Clear();
                            }
                        }
                        else
                        {
                            MessageEvent?.Invoke(string.Format("第{0}次数据上传失败,原因为：", count) + message);
                            cmdList.Clear();
                            _list.Clear();
                            // errorcmd is turned into text and read as an array of entries
                            // carrying parent_qrcode, qrcode and distinct_parent_qrcode, and each
                            // entry is reported as its own message.
                            if (errorcmd != null)
                            {
                                //{"parent_qrcode":"1410178722344","qrcode":"14101787220218431278","distinct_parent_qrcode":"1410178722063"}
                                InterfaceDockingWelteno.DistinctQrCodeVo[] errorCodeList = Newtonsoft.Json.JsonConvert.DeserializeObject<InterfaceDockingWelteno.DistinctQrCodeVo[]>(errorcmd.ToString());
                                if (errorCodeList != null && errorCodeList.Length > 0)
                                {
                                    foreach (var errorCode in errorCodeList)
                                    {
                                        MessageEvent?.Invoke("箱[" + errorCode.parent_qrcode + "]中的盒[" + errorCode.qrcode + "]出现重复,服务器上此盒已关联的箱码为:" + errorCode.distinct_parent_qrcode);
                                    }
                                }
                            }
                        }
                        // The new box becomes current and gets its own level-2 command.
                        firstLv2Code = item.Lv2Code;
                        number = 0;
                        cmdList_isLv2Code.Add(new InterfaceDockingWelteno.UploadQrCodeCmd
                        {
                            orderno = item.OrderNo,
                            batchno = item.BatchNo,
                            product_code = item.ProductCode,
                            qrcode = item.Lv2Code,
                            packing_unit_levle = 2,
                            child_relation = number,
                            parent_qrcode = "",
                            create_user = item.OtherAttribute,
                            produce_time = item.CodeDate.ToString("yyyy-MM-dd HH:mm:ss")
                        });
                    }

                    // Every row, including the one that opened a box, adds a level-1 command whose
                    // parent is its own Lv2Code.
                    _list.Add(item.Lv1Code);
                    cmdList.Add(new InterfaceDockingWelteno.UploadQrCodeCmd
                    {
                        orderno = item.OrderNo,
                        batchno = item.BatchNo,
                        product_code = item.ProductCode,
                        qrcode = item.Lv1Code,
                        packing_unit_levle = 1,
                        child_relation = 1,
                        parent_qrcode = item.Lv2Code,
                        create_user = item.OtherAttribute,
                        produce_time = item.CodeDate.ToString("yyyy-MM-dd HH:mm:ss")
                    });
                    number++;

                    // The last row sends the box that is still open, so the final box goes out
                    // even when it holds a single row.
                    if (i + 1 == Lv1CodeList.Length)
                    {
                        var result = InterfaceDockingWelteno.UpLoadProduction(webserviceUrl, cmdList.ToArray(), out object errorcmd, out string message, 100000);
                        count += 1;
                        if (result)
                        {
                            MessageEvent?.Invoke(string.Format("第{0}次数据上传成功..", count));
                            cmdList.Clear();
                            //UpdateState:0/1 (0代表未上传1代表已经上传) 
                            if (_list.Count > 0)
                            {
                                new SC_Lv1Lv2Table(DBType).UpdateUpLoadStateByLv1Code(true, _list);
                                _list.Clear();
                            }
                        }
                        else
                        {
                            MessageEvent?.Invoke(string.Format("第{0}次数据上传失败,原因为：", count) + message);
                            cmdList.Clear();
                            _list.Clear();
                            if (errorcmd != null)
                            {
                                //{"parent_qrcode":"1410178722344","qrcode":"14101787220218431278","distinct_parent_qrcode":"1410178722063"}
                                InterfaceDockingWelteno.DistinctQrCodeVo[] errorCodeList = Newtonsoft.Json.JsonConvert.DeserializeObject<InterfaceDockingWelteno.DistinctQrCodeVo[]>(errorcmd.ToString());
                                if (errorCodeList != null && errorCodeList.Length > 0)
                                {
                                    foreach (var errorCode in errorCodeList)
                                    {
                                        MessageEvent?.Invoke("箱[" + errorCode.parent_qrcode + "]中的盒[" + errorCode.qrcode + "]出现重复,服务器上此盒已关联的箱码为:" + errorCode.distinct_parent_qrcode);
                                    }
                                }
                            }
                        }
                    }

                }

                // All level-2 commands go in one request after the codes; its outcome is only
                // reported, and no state is written for it.
                if (cmdList_isLv2Code.Count > 0)
                {
                    var result = InterfaceDockingWelteno.UpLoadProduction(webserviceUrl, cmdList_isLv2Code.ToArray(), out object errorcmd, out string message, 100000);
                    if (result)
                    {
                        MessageEvent?.Invoke("箱码数据上传成功..");
                    }
                    else
                    {
                        MessageEvent?.Invoke("箱码数据上传失败,原因为：" + message);
                    }

                }
            }
            else
            {
                MessageEvent?.Invoke("本地未查询到工单:" + orderNO + "的未上传数据！");
            }
        }


        private static void UpLoadLv1Lv2Data(int Lv1Ratio, int Lv2Ratio)
        {

            // Same ordered query as the flat upload, but here each box becomes one request that
            // carries the box code with its Lv1 codes as child properties.
            var Lv1CodeList = new SC_Lv1Lv2Table(DBType).GetModelList_FromStrWhere(" OrderSN='" + orderSN + "' and UpLoadState!=1 order by Lv2Code");
            if (Lv1CodeList != null && Lv1CodeList.Length > 0)
            {

                // Seeded from the first row, so the box-change test does not fire on it.
                string firstLv2Code = Lv1CodeList[0].Lv2Code;
                string firstOtherAttribute = Lv1CodeList[0].OtherAttribute;
                List<InterfaceDockingWelteno.QrCodeProperty> Lv2CodeChildPropertys = new List<InterfaceDockingWelteno.QrCodeProperty>();
                // uploadedLv2Codes collects the boxes the service accepted, and lv1CodesInBox
                // tracks the codes already added to the current box.
                List<string> uploadedLv2Codes = new List<string>();
                List<string> lv1CodesInBox = new List<string>();
                for (int i = 0; i < Lv1CodeList.Length; i++)
                {
                    var item = Lv1CodeList[i];
                    // Box change: the previous box, whose rows end at i-1, is sent before this row
                    // is added to the new one.
                    if (firstLv2Code != item.Lv2Code)
                    {
                        var Lv2CodeModel = new InterfaceDockingWelteno.UploadQrCodeintegralityCmd();
                        // Order, batch, product and time come from the finished box's last row.
                        Lv2CodeModel.orderno = Lv1CodeList[i - 1].OrderNo;
                        Lv2CodeModel.batchno = Lv1CodeList[i - 1].BatchNo;
                        Lv2CodeModel.product_code = Lv1CodeList[i - 1].ProductCode;

                        Lv2CodeModel.qrcode = firstLv2Code;
                        Lv2CodeModel.packing_unit_levle = 2;
                        Lv2CodeModel.status = 1;
                        // firstOtherAttribute was updated on every earlier row, so it holds the
                        // OtherAttribute of the previous box's last row.
                        Lv2CodeModel.create_user = firstOtherAttribute;
                        Lv2CodeModel.produce_time = Lv1CodeList[i - 1].CodeDate.ToString("yyyy-MM-dd HH:mm:ss");
                        // The same list instance is attached here and cleared after the call, so
                        // it is reused for the next box.
                        Lv2CodeModel.qrcode_property_list = Lv2CodeChildPropertys;


                        // An exception from one box is reported and does not stop the remaining
                        // boxes.
                        try
                        {
                            // This overload takes a single box command with its children, unlike
                            // the array form used by the other upload methods.
                            var result = InterfaceDockingWelteno.UpLoadProduction(webserviceUrl, Lv2CodeModel, out object errorcmd, out string message);
                            if (result)
                            {
                                // Only accepted boxes are recorded; their rows are marked in one
                                // update after the loop.
                                uploadedLv2Codes.Add(firstLv2Code);
                                MessageEvent?.Invoke("箱码:" + firstLv2Code + " 关联数据上传成功.");
                            }
                            else
                            {
                                MessageEvent?.Invoke("箱码:" + firstLv2Code + " 关联数据上传失败,原因为：" + message);
                                if (errorcmd != null)
                                {
                                    //{"parent_qrcode":"1410178722344","qrcode":"14101787220218431278","distinct_parent_qrcode":"1410178722063"}
                                    InterfaceDockingWelteno.DistinctQrCodeVo[] errorCodeList = Newtonsoft.Json.JsonConvert.DeserializeObject<InterfaceDockingWelteno.DistinctQrCodeVo[]>(errorcmd.ToString());
                                    if (errorCodeList != null && errorCodeList.Length > 0)
                                    {
                                        foreach (var errorCode in errorCodeList)
                                        {
                                            MessageEvent?.Invoke("箱[" + errorCode.parent_qrcode + "]中的盒[" + errorCode.qrcode + "]出现重复,服务器上此盒已关联的箱码为:" + errorCode.distinct_parent_qrcode);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageEvent?.Invoke("箱码:" + firstLv2Code + " 关联数据上传异常，" + ex.Message);
                        }
                        lv1CodesInBox.Clear();
                        Lv2CodeChildPropertys.Clear();
                    }
                    // A Lv1 code repeated within one box is added once; the same code under a
                    // different box is added again there.
                    if (!lv1CodesInBox.Contains(item.Lv1Code))
                    {
                        lv1CodesInBox.Add(item.Lv1Code);
                        Lv2CodeChildPropertys.Add(new InterfaceDockingWelteno.QrCodeProperty { qrcode = item.Lv1Code, status = 0, produce_time = item.CodeDate.ToString("yyyy-MM-dd HH:mm:ss"), qrcode_property_list = null });
                    }

                    // Records the current row's box and user, so the next row can detect a box
                    // change and the upload can use this row's user.
                    firstLv2Code = item.Lv2Code;
                    firstOtherAttribute = item.OtherAttribute;
                    // The last row sends the open box; e.g. rows A,A,B upload A when the third row
                    // arrives, then B with one child here.
                    if (i == Lv1CodeList.Length - 1)
                    {
                        var Lv2CodeModel = new InterfaceDockingWelteno.UploadQrCodeintegralityCmd();
                        Lv2CodeModel.orderno = item.OrderNo;
                        Lv2CodeModel.batchno = item.BatchNo;
                        Lv2CodeModel.product_code = item.ProductCode;

                        Lv2CodeModel.qrcode = firstLv2Code;
                        Lv2CodeModel.packing_unit_levle = 2;
                        Lv2CodeModel.status = 1;
                        Lv2CodeModel.create_user = firstOtherAttribute;
                        Lv2CodeModel.produce_time = item.CodeDate.ToString("yyyy-MM-dd HH:mm:ss");
                        Lv2CodeModel.qrcode_property_list = Lv2CodeChildPropertys;

                        try
                        {
                            var result = InterfaceDockingWelteno.UpLoadProduction(webserviceUrl, Lv2CodeModel, out object errorcmd, out string message);
                            if (result)
                            {
                                uploadedLv2Codes.Add(firstLv2Code);
                                MessageEvent?.Invoke("箱码:" + firstLv2Code + " 关联数据上传成功.");
                            }
                            else
                            {
                                MessageEvent?.Invoke("箱码:" + firstLv2Code + " 关联数据上传失败,原因为：" + message);
                                if (errorcmd != null)
                                {
                                    //{"parent_qrcode":"1410178722344","qrcode":"14101787220218431278","distinct_parent_qrcode":"1410178722063"}
                                    InterfaceDockingWelteno.DistinctQrCodeVo[] errorCodeList = Newtonsoft.Json.JsonConvert.DeserializeObject<InterfaceDockingWelteno.DistinctQrCodeVo[]>(errorcmd.ToString());
                                    if (errorCodeList != null && errorCodeList.Length > 0)
                                    {
                                        foreach (var errorCode in errorCodeList)
                                        {
                                            MessageEvent?.Invoke("箱[" + errorCode.parent_qrcode + "]中的盒[" + errorCode.qrcode + "]出现重复,服务器上此盒已关联的箱码为:" + errorCode.distinct_parent_qrcode);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageEvent?.Invoke("箱码:" + firstLv2Code + " 关联数据上传异常，" + ex.Message);
                        }

                        lv1CodesInBox.Clear();
                        Lv2CodeChildPropertys.Clear();
                    }
                }
                if (uploadedLv2Codes.Count > 0)
                {
                    MessageEvent?.Invoke(string.Format("盒箱关联数据上传结束，共上传:{0}箱.", uploadedLv2Codes.Count));
                    // State is written by Lv2 code in one update after all boxes are sent;
                    // rejected boxes keep their rows pending.
                    new SC_Lv1Lv2Table(DBType).UpdateUpLoadStateByLv2Code(true, uploadedLv2Codes);
                }
                else
                {
                    // Also reached when every box was rejected or threw.
                    MessageEvent?.Invoke("盒箱关联数据上传异常，请查看上传记录确认失败原因.");
                }
            }
            else
            {
                MessageEvent?.Invoke("本地未查询到工单:" + orderNO + "的未上传数据！");
            }
        }

        private static void UpLoadSinglePack(int Lv1Ratio, int Lv2Ratio)
        {

            // Every pending row is sent as a level-1 command with no parent, in batches.
            var Lv1CodeList = new SC_Lv1Lv2Table(DBType).GetModelList_FromStrWhere(" OrderSN='" + orderSN + "' and UpLoadState!=1 order by Lv2Code");
            if (Lv1CodeList != null && Lv1CodeList.Length > 0)
            {
                var cmdList = new List<InterfaceDockingWelteno.UploadQrCodeCmd>();
                // _list holds the Lv1 codes of cmdList for the state update, and number counts the
                // codes in the current batch.
                var _list = new List<string>();
                int count = 0;
                int number = 0;
                for (int i = 0; i < Lv1CodeList.Length; i++)
                {
                    var item = Lv1CodeList[i];
                    _list.Add(item.Lv1Code);
                    cmdList.Add(new InterfaceDockingWelteno.UploadQrCodeCmd
                    {
                        orderno = item.OrderNo,
                        batchno = item.BatchNo,
                        product_code = item.ProductCode,
                        qrcode = item.Lv1Code,
                        packing_unit_levle = 1,
                        child_relation = 1,
                        parent_qrcode = "",
                        create_user = item.OtherAttribute,
                        produce_time = item.CodeDate.ToString("yyyy-MM-dd HH:mm:ss")
                    });
                    number++;

                    // A batch is sent when it reaches 501 codes; e.g. 1200 rows go out as 501 and
                    // 501 here, then 198 from the last-row branch.
                    if (number > 500)
                    {
                        var isOK = InterfaceDockingWelteno.UpLoadProduction(webserviceUrl, cmdList.ToArray(), out object errorcmd, out string message, 100000);
                        count += 1;
                        if (isOK)
                        {
                            // The batch size is appended to the success message.
                            MessageEvent?.Invoke(string.Format("第{0}次数据上传成功..", count) + number);
                            cmdList.Clear();
                            //UpdateState:0/1 (0代表未上传1代表已经上传) 
                            if (_list.Count > 0)
                            {
                                // Only accepted batches get state 1; after a rejection both lists
                                // are cleared, so those rows stay pending.
                                new SC_Lv1Lv2Table(DBType).UpdateUpLoadStateByLv1Code(true, _list);
                                _list.Clear();
                            }
                        }
                        else
                        {
                            MessageEvent?.Invoke(string.Format("第{0}次数据上传失败,原因为：", count) + message);
                            cmdList.Clear();
                            _list.Clear();
                            if (errorcmd != null)
                            {
                                //{"parent_qrcode":"1410178722344","qrcode":"14101787220218431278","distinct_parent_qrcode":"1410178722063"}
                                InterfaceDockingWelteno.DistinctQrCodeVo[] errorCodeList = Newtonsoft.Json.JsonConvert.DeserializeObject<InterfaceDockingWelteno.DistinctQrCodeVo[]>(errorcmd.ToString());
                                if (errorCodeList != null && errorCodeList.Length > 0)
                                {
                                    foreach (var errorCode in errorCodeList)
                                    {
                                        MessageEvent?.Invoke("箱[" + errorCode.parent_qrcode + "]中的盒[" + errorCode.qrcode + "]出现重复,服务器上此盒已关联的箱码为:" + errorCode.distinct_parent_qrcode);
                                    }
                                }
                            }
                        }
                        // Reset after either outcome so the next batch counts from zero.
                        number = 0;
                    }

                    // The last row sends whatever remains in cmdList.
                    if (i + 1 == Lv1CodeList.Length)
                    {
                        var isOK = InterfaceDockingWelteno.UpLoadProduction(webserviceUrl, cmdList.ToArray(), out object errorcmd, out string message, 100000);
                        count += 1;
                        if (isOK)
                        {
                            MessageEvent?.Invoke(string.Format("第{0}次数据上传成功..", count) + number);
                            cmdList.Clear();
                            //UpdateState:0/1 (0代表未上传1代表已经上传) 
                            if (_list.Count > 0)
                            {
                                new SC_Lv1Lv2Table(DBType).UpdateUpLoadStateByLv1Code(true, _list);
                                _list.Clear();
                            }
                        }
                        else
                        {
                            MessageEvent?.Invoke(string.Format("第{0}次数据上传失败,原因为：", count) + message);
                            cmdList.Clear();
                            _list.Clear();
                            if (errorcmd != null)
                            {
                                //{"parent_qrcode":"1410178722344","qrcode":"14101787220218431278","distinct_parent_qrcode":"1410178722063"}
                                InterfaceDockingWelteno.DistinctQrCodeVo[] errorCodeList = Newtonsoft.Json.JsonConvert.DeserializeObject<InterfaceDockingWelteno.DistinctQrCodeVo[]>(errorcmd.ToString());
                                if (errorCodeList != null && errorCodeList.Length > 0)
                                {
                                    foreach (var errorCode in errorCodeList)
                                    {
                                        MessageEvent?.Invoke("箱[" + errorCode.parent_qrcode + "]中的盒[" + errorCode.qrcode + "]出现重复,服务器上此盒已关联的箱码为:" + errorCode.distinct_parent_qrcode);
                                    }
                                }
                            }
                        }
                        number = 0;
                    }

                }
            }
            else
            {
                MessageEvent?.Invoke("本地未查询到工单:" + orderNO + "的未上传数据！");
            }
        }
    }
}
