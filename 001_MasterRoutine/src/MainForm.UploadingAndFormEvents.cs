/*
 * Pushes the current order's pending code-relation rows to a web service and handles the form's
 * window, tray, menu and timer events. The three upload routines read the same SC_Lv1Lv2Table
 * rows: the current OrderSN, UpLoadState and HandleState not 1, sorted by Lv2Code. They differ in
 * batching: unit entries per box plus one box list, one completeness command per box, or every
 * unit in one call with no parent. A successful send sets UpLoadState on what was sent. In the two
 * routines that send UploadQrCodeCmd arrays, a failure that returns duplicate details writes them
 * to the Sqlite summary table and sets HandleState on the reported box codes, so those rows fall
 * out of later queries. The window handlers keep the form hidden in silent tray mode, slide it in
 * on load, save its normal bounds and block closing while work or unsaved codes remain, and a
 * timer refreshes counters and rechecks the network every five minutes.
 */
using DSkin.Forms;
using FSLib.App.SimpleUpdater;
using HslCommunication;
using Newtonsoft.Json;
using SmartKey;
using SmartNet;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Traceability;
using Traceability.BLL;
using Traceability.DK;
using static Traceability.DK.InterfaceDockingWelteno;
using Traceability.Model;
using SC_SummaryTable = Traceability.Model.SC_SummaryTable;
using Traceability.Reference;

namespace MasterRoutine
{
    public partial class MainForm : DSkinForm
    {
        /// <summary>
        /// 数据上传（单盒-箱）
        /// </summary>
        private void UpLoadRelationDataOneByOne()
        {
            // Doubling single quotes keeps an OrderSN containing ' inside the SQL literal, and a
            // null OrderSN concatenates as an empty string. Sorting by Lv2Code makes each box's
            // units contiguous, which the box-change test below relies on to send exactly one box
            // per unit request.
            Traceability.Model.SC_Lv1Lv2Table[] lv1Lv2Table = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetModelList_FromStrWhere(" OrderSN='" + Controller.OrderInfo.OrderSN?.Replace("'", "''") + "' and UpLoadState!=1 and HandleState!=1 order by Lv2Code");
            // A null or empty result means nothing is pending, so no request is made and no state
            // changes.
            if (lv1Lv2Table != null && lv1Lv2Table.Length > 0)
            {
                // cmdData holds the unit entries of the box being collected, and listLv1Code the
                // matching Lv1 codes to flag once that batch is accepted.
                List<UploadQrCodeCmd> cmdData = new List<UploadQrCodeCmd>();
                List<UploadQrCodeCmd> boxCmdData = new List<UploadQrCodeCmd>();
                List<string> listLv1Code = new List<string>();
                string lastCode = "";
                // counter numbers each send attempt for the log, successful or not.
                int counter = 0;
                int childRelation = 0;
                for (int i = 0; i < lv1Lv2Table.Length; i++)
                {
                    Traceability.Model.SC_Lv1Lv2Table model = lv1Lv2Table[i];

                    // On the first row lastCode is still empty, so the first box's entry is queued
                    // here without any upload, since no earlier box exists to send.
                    if (lastCode == "")
                    {
                        lastCode = model.Lv2Code;
                        // The box-level entries collect in boxCmdData and are sent in one call after
                        // the loop. Their child_relation starts at 0 and is raised below as the
                        // box's units are counted.
                        boxCmdData.Add(new UploadQrCodeCmd
                        {
                            orderno = model.OrderNo,
                            batchno = model.BatchNo,
                            product_code = model.ProductCode,
                            qrcode = lastCode,
                            packing_unit_levle = 2, //包装单位等级（箱：2）
                            child_relation = childRelation,
                            parent_qrcode = "",
                            produce_time = model.CodeDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            create_user = model.OtherAttribute
                        });
                    }

                    // A new box code means every unit of the previous box is already in cmdData.
                    // Example: rows A1, A2, B1 sorted by box; at B1 the request carries A1 and A2,
                    // and B1 is then added to start the next batch.
                    if (model.Lv2Code != lastCode)
                    {
                        //上传上一组数据
                        bool upLoadResult = InterfaceDockingWelteno.UpLoadProduction(Program.ParSettings.WebserviceUrl, cmdData.ToArray(), out object dataIntegrityVo, out string faultReason, 5 * 1000);
                        counter++;
                        // The 5 * 1000 argument passed to the call is 5000; the result decides
                        // whether the batch is flagged or its duplicates recorded.
                        if (upLoadResult)
                        {
                            RecordDebug.RecordLog($"第{counter}次数据上传成功..", RecordDebug.InfoType.debug);
                            cmdData.Clear();
                            // Only the Lv1 codes that were in the accepted request get UpLoadState
                            // set; a failed request flags nothing.
                            if (listLv1Code.Count > 0)
                            {
                                //上传成功之后，再更改上传状态
                                new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).UpdateUpLoadStateByLv1Code(true, listLv1Code);
                                listLv1Code.Clear();
                            }
                        }
                        else
                        {
                            RecordDebug.RecordLog($"第{counter}次数据上传失败,原因为：{faultReason}", RecordDebug.InfoType.debug);
                            // Both buffers are dropped on failure, so these rows keep UpLoadState
                            // unset and are selected again on the next run unless flagged as
                            // handled below.
                            cmdData.Clear();
                            listLv1Code.Clear();

                            //处理主码重复问题
                            if (dataIntegrityVo != null)
                            {
                                // The duplicate details come back as an object whose string form
                                // is parsed as a JSON array of DistinctQrCodeVo.
                                DistinctQrCodeVo[] distinctQrCodeVo = JsonConvert.DeserializeObject<DistinctQrCodeVo[]>(dataIntegrityVo.ToString());
                                if (distinctQrCodeVo != null && distinctQrCodeVo.Length > 0)
                                {
                                    List<SC_SummaryTable> managementList = new List<SC_SummaryTable>();
                                    List<string> listLv2Code = new List<string>();
                                    foreach (var item in distinctQrCodeVo)
                                    {
                                        // Each reported duplicate becomes a summary row holding
                                        // the server's order, batch and product, the box code sent
                                        // (Lv2Code) and the box the server already links the unit
                                        // to (Lv3Code); all three dates are set to now.
                                        managementList.Add(new SC_SummaryTable
                                        {
                                            OrderSN = "",
                                            OrderNo = item.distinct_orderno,
                                            BatchNo = item.distinct_batchno,
                                            CodeDate = DateTime.Now,
                                            ProduceDate = DateTime.Now,
                                            ExpiredDate = DateTime.Now,
                                            Lv1Code = item.qrcode,                  //盒码
                                            Lv2Code = item.parent_qrcode,           // 数据库中的箱码
                                            Lv3Code = item.distinct_parent_qrcode,  // 数据库中父码
                                            ProductCode = item.distinct_product_code,
                                            HandleState = false,
                                            UpLoadState = false,
                                            OtherAttribute = ""
                                        });
                                        // Each box code is listed once, so the HandleState update
                                        // receives no repeats.
                                        if (!listLv2Code.Contains(item.parent_qrcode))
                                        {
                                            listLv2Code.Add(item.parent_qrcode);
                                        }
                                    }
                                    // Summary rows always go to Sqlite while the HandleState
                                    // update uses the configured database type; rows under these
                                    // box codes then fail the HandleState!=1 filter and are
                                    // skipped by all three routines later.
                                    BulkDataHandle.AddSC_SummaryTableByList(managementList, DBType.Sqlite);                     
                                    new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).UpdateHandleStateByLv2Code(true, listLv2Code);
                                }

                                // Invoke runs the tab switch on the form's UI thread, and the
                                // upload tab is selected only if it is still one of the control's
                                // pages.
                                this.Invoke(new Action(() =>
                                {
                                    if (dTabControlCameraData.TabPages.Contains(dTabPageUpload))
                                    {
                                        dTabControlCameraData.SelectedTab = dTabPageUpload;
                                    }
                                }));
                            }
                        }

                        // Starts the next box: its unit count restarts at 0 and its box entry is
                        // queued before its first unit is added below.
                        lastCode = model.Lv2Code;
                        childRelation = 0;

                        //数据填充（作为第一个箱编码数据的
                        boxCmdData.Add(new UploadQrCodeCmd
                        {
                            orderno = model.OrderNo,
                            batchno = model.BatchNo,
                            product_code = model.ProductCode,
                            qrcode = lastCode,
                            packing_unit_levle = 2, //包装单位等级（箱：2）
                            child_relation = childRelation,
                            parent_qrcode = "",
                            produce_time = model.CodeDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            create_user = model.OtherAttribute
                        });
                    }

                    // Every row adds its unit to the current batch, including the row that just
                    // triggered a send, so that row opens the new box's batch.
                    listLv1Code.Add(model.Lv1Code);
                    cmdData.Add(new UploadQrCodeCmd
                    {
                        orderno = model.OrderNo,
                        batchno = model.BatchNo,
                        product_code = model.ProductCode,
                        qrcode = model.Lv1Code,
                        packing_unit_levle = 1, //包装单位等级（盒：1）
                        child_relation = 1,     //上传箱子关联关系时，传入1,一个一个上传。
                        parent_qrcode = model.Lv2Code, //内包码
                        produce_time = model.CodeDate.ToString("yyyy-MM-dd HH:mm:ss"),
                        create_user = model.OtherAttribute
                    });
                    // childRelation counts the current box's units; the box entry, the last one
                    // queued, carries the count.
                    childRelation++;
                    // Example: after units A1 and A2 the queued entry for box A ends with
                    // child_relation 2.
                    boxCmdData[boxCmdData.Count - 1].child_relation = childRelation;

                    // After the last row the final box is still in cmdData, because only a box
                    // change sends; this block sends it. If the last row itself starts a new box,
                    // the previous box was sent above and this request carries that single unit.
                    if (i + 1 == lv1Lv2Table.Length)
                    {
                        //上传最后一组数据
                        bool upLoadResult = InterfaceDockingWelteno.UpLoadProduction(Program.ParSettings.WebserviceUrl, cmdData.ToArray(), out object dataIntegrityVo, out string faultReason, 5 * 1000);
                        // The final send also advances counter, so its log number follows the
                        // earlier attempts.
                        counter++;
                        if (upLoadResult)
                        {
                            RecordDebug.RecordLog($"第{counter}次数据上传成功..", RecordDebug.InfoType.debug);
                            cmdData.Clear();

                            if (listLv1Code.Count > 0)
                            {
                                //上传成功之后，再更改上传状态
                                new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).UpdateUpLoadStateByLv1Code(true, listLv1Code);
                                listLv1Code.Clear();
                            }
                        }
                        else
                        {
                            // Failure here is handled exactly as for the earlier boxes: buffers
                            // dropped, duplicates recorded, HandleState set and the upload tab
                            // shown.
                            RecordDebug.RecordLog($"第{counter}次数据上传失败,原因为：{faultReason}", RecordDebug.InfoType.debug);
                            cmdData.Clear();
                            listLv1Code.Clear();

                            //处理主码重复问题
                            if (dataIntegrityVo != null)
                            {
                                DistinctQrCodeVo[] distinctQrCodeVo = JsonConvert.DeserializeObject<DistinctQrCodeVo[]>(dataIntegrityVo.ToString());
                                if (distinctQrCodeVo != null && distinctQrCodeVo.Length > 0)
                                {
                                    List<SC_SummaryTable> managementList = new List<SC_SummaryTable>();
                                    List<string> listLv2Code = new List<string>();
                                    foreach (var item in distinctQrCodeVo)
                                    {
                                        managementList.Add(new SC_SummaryTable
                                        {
                                            OrderSN = "",
                                            OrderNo = item.distinct_orderno,
                                            BatchNo = item.distinct_batchno,
                                            CodeDate = DateTime.Now,
                                            ProduceDate = DateTime.Now,
                                            ExpiredDate = DateTime.Now,
                                            Lv1Code = item.qrcode,                  //盒码
                                            Lv2Code = item.parent_qrcode,           // 数据库中的箱码
                                            Lv3Code = item.distinct_parent_qrcode,  // 数据库中父码
                                            ProductCode = item.distinct_product_code,
                                            HandleState = false,
                                            UpLoadState = false,
                                            OtherAttribute = ""
                                        });
                                        if (!listLv2Code.Contains(item.parent_qrcode))
                                        {
                                            listLv2Code.Add(item.parent_qrcode);
                                        }
                                    }
                                    BulkDataHandle.AddSC_SummaryTableByList(managementList, DBType.Sqlite);
                                    new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).UpdateHandleStateByLv2Code(true, listLv2Code);
                                }

                                this.Invoke(new Action(() =>
                                {
                                    if (dTabControlCameraData.TabPages.Contains(dTabPageUpload))
                                    {
                                        dTabControlCameraData.SelectedTab = dTabPageUpload;
                                    }
                                }));
                            }

                        }
                    }
                }
                // All box entries go out in one request after the unit batches, including boxes
                // whose unit batch failed; the result is only logged and no row state changes
                // either way.
                if (boxCmdData.Count > 0)
                {
                    //上传箱数据
                    bool upLoadResult = InterfaceDockingWelteno.UpLoadProduction(Program.ParSettings.WebserviceUrl, boxCmdData.ToArray(), out object dataIntegrityVo, out string faultReason, 5 * 1000);
                    if (upLoadResult)
                    {
                        RecordDebug.RecordLog($"箱码数据上传成功..", RecordDebug.InfoType.debug);
                    }
                    else
                    {
                        RecordDebug.RecordLog($"箱码数据上传失败,原因为：{faultReason}", RecordDebug.InfoType.debug);
                    }
                }
            }
        }

        /// <summary>
        /// 数据上传（连续）
        /// </summary>
        private void UpLoadRelationData()
        {
            // Same row selection and ordering as the per-box upload; here each box becomes one
            // completeness command.
            Traceability.Model.SC_Lv1Lv2Table[] lv1Lv2Table = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetModelList_FromStrWhere($" OrderSN='{Controller.OrderInfo.OrderSN?.Replace("'", "''")}' and UpLoadState!=1 and HandleState!=1 order by Lv2Code");
            if (lv1Lv2Table != null && lv1Lv2Table.Length > 0)
            {
                // Seeding lastBoxCode with the first row's box means the box-change test cannot
                // fire at index 0, so lv1Lv2Table[index - 1] below always exists.
                string lastBoxCode = lv1Lv2Table[0].Lv2Code;
                // boxProperty collects the current box's unit entries, listLv1Code the unit codes
                // already in it, and listLv2Code the boxes whose upload succeeded.
                List<QrCodeProperty> boxProperty = new List<QrCodeProperty>();
                List<string> listLv1Code = new List<string>();
                List<string> listLv2Code = new List<string>();

                for (int index = 0; index < lv1Lv2Table.Length; index++)
                {
                    Traceability.Model.SC_Lv1Lv2Table model = lv1Lv2Table[index];

                    //上传箱级数据
                    if (lastBoxCode != model.Lv2Code)
                    {
                        // The box has changed, so the previous box is complete; its order, batch,
                        // product, time and user come from the previous row, which is that box's
                        // last unit.
                        UploadQrCodeintegralityCmd cmd = new UploadQrCodeintegralityCmd();
                        cmd.orderno = lv1Lv2Table[index - 1].OrderNo;
                        cmd.batchno = lv1Lv2Table[index - 1].BatchNo;
                        cmd.product_code = lv1Lv2Table[index - 1].ProductCode;
                        cmd.qrcode = lastBoxCode;
                        cmd.packing_unit_levle = 2; //包装单位等级（箱：2）
                        cmd.status = 1; //完整性上传才填
                        cmd.produce_time = lv1Lv2Table[index-1].CodeDate.ToString("yyyy-MM-dd HH:mm:ss");
                        cmd.create_user = lv1Lv2Table[index - 1].OtherAttribute;
                        // The command refers to the boxProperty list itself, which is cleared
                        // after the call and reused for the next box.
                        cmd.qrcode_property_list = boxProperty;
                        try
                        {
                            // One request per box carrying the box code and all its units; no
                            // timeout argument is passed here, unlike the array uploads.
                            if (InterfaceDockingWelteno.UpLoadProduction(Program.ParSettings.WebserviceUrl, cmd, out object dataIntegrityVo, out string faultReason))
                            {
                                // Only successful boxes are remembered, for the single UpLoadState
                                // update after the loop.
                                listLv2Code.Add(lastBoxCode);
                                DebugHelper.WriteLine($"箱码:{lastBoxCode} 关联数据上传成功.");
                            }
                            else
                            {
                                DebugHelper.WriteLine($"箱码:{lastBoxCode} 关联数据上传失败,原因为：{faultReason}");
                                // Duplicate details are only logged here: no summary rows are
                                // written and no HandleState is set, so a failed box is selected
                                // again on the next run.
                                if (dataIntegrityVo != null)
                                {
                                    DistinctQrCodeVo[] distinctQrCodeVo = JsonConvert.DeserializeObject<DistinctQrCodeVo[]>(dataIntegrityVo.ToString());
                                    if (distinctQrCodeVo != null && distinctQrCodeVo.Length > 0)
                                    {
                                        foreach (var item in distinctQrCodeVo)
                                        {
                                            DebugHelper.WriteLine($"箱[{item.parent_qrcode}]中的盒[{item.qrcode}]出现重复,服务器上此盒已关联的箱码为:{item.distinct_parent_qrcode}");
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception from the call or from parsing is logged and the loop
                            // goes on with the next box instead of stopping the whole upload.
                            RecordDebug.RecordLog($"箱码:{lastBoxCode} 关联数据上传异常，{ex.Message}", RecordDebug.InfoType.debug);
                        }
                        // Cleared whether the upload succeeded, failed or threw, so the next box
                        // starts with no units.
                        listLv1Code.Clear();
                        boxProperty.Clear();
                    }

                    //累计箱的属性值
                    if (!listLv1Code.Contains(model.Lv1Code))
                    {
                        // A unit code seen twice within one box is sent once; the check spans only
                        // the current box because the list is cleared at each box change.
                        listLv1Code.Add(model.Lv1Code);
                        boxProperty.Add(new QrCodeProperty
                        {
                            qrcode = model.Lv1Code,
                            status = 0,
                            produce_time = model.CodeDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            qrcode_property_list = null
                        });
                    }
                    // Holds the box of the row just added, for the box-change test on the next
                    // row.
                    lastBoxCode = model.Lv2Code;

                    //上传最后一组数据
                    if (index == lv1Lv2Table.Length - 1)
                    {
                        // The last row closes the final box, which no box change would ever send;
                        // here the fields come from the current row. A result with a single row
                        // reaches only this block.
                        UploadQrCodeintegralityCmd cmd = new UploadQrCodeintegralityCmd();
                        cmd.orderno = model.OrderNo;
                        cmd.batchno = model.BatchNo;
                        cmd.product_code = model.ProductCode;
                        cmd.qrcode = lastBoxCode;
                        cmd.packing_unit_levle = 2; //包装单位等级（箱：2）
                        cmd.status = 1; //完整性上传才填
                        cmd.produce_time = model.CodeDate.ToString("yyyy-MM-dd HH:mm:ss");
                        cmd.create_user = model.OtherAttribute;
                        cmd.qrcode_property_list = boxProperty;
                        try
                        {
                            if (InterfaceDockingWelteno.UpLoadProduction(Program.ParSettings.WebserviceUrl, cmd, out object dataIntegrityVo, out string faultReason))
                            {
                                listLv2Code.Add(lastBoxCode);
                                DebugHelper.WriteLine($"箱码:{lastBoxCode} 关联数据上传成功.");
                            }
                            else
                            {
                                DebugHelper.WriteLine($"箱码:{lastBoxCode} 关联数据上传失败,原因为：{faultReason}");
                                if (dataIntegrityVo != null)
                                {
                                    DistinctQrCodeVo[] distinctQrCodeVo = JsonConvert.DeserializeObject<DistinctQrCodeVo[]>(dataIntegrityVo.ToString());
                                    if (distinctQrCodeVo != null && distinctQrCodeVo.Length > 0)
                                    {
                                        foreach (var item in distinctQrCodeVo)
                                        {
                                            DebugHelper.WriteLine($"箱[{item.parent_qrcode}]中的盒[{item.qrcode}]出现重复,服务器上此盒已关联的箱码为:{item.distinct_parent_qrcode}");
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            RecordDebug.RecordLog($"箱码:{lastBoxCode} 关联数据上传异常，{ex.Message}", RecordDebug.InfoType.debug);
                        }
                        // Clearing here leaves both lists empty when the loop ends.
                        listLv1Code.Clear();
                        boxProperty.Clear();
                    }
                }

                //上箱码
                if (listLv2Code.Count > 0)
                {
                    RecordDebug.RecordLog($"盒箱关联数据上传结束，共上传:{listLv2Code.Count}箱.", RecordDebug.InfoType.debug);
                    // UpLoadState is set per box code, covering every unit row of each box the
                    // server accepted.
                    new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).UpdateUpLoadStateByLv2Code(true, listLv2Code);
                }
                else
                {
                    // Logged when no box succeeded, whether every call failed or threw.
                    RecordDebug.RecordLog($"盒箱关联数据上传异常，请查看上传记录确认失败原因.", RecordDebug.InfoType.debug);
                }
            }
        }

        /// <summary>
        /// 独立包装上传数据
        /// </summary>
        private void UpLoadSinglePack()
        {
            // Same row selection as the other routines, but box codes are not sent in this mode.
            Traceability.Model.SC_Lv1Lv2Table[] lv1Lv2Table = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetModelList_FromStrWhere(" OrderSN='" + Controller.OrderInfo.OrderSN?.Replace("'", "''") + "' and UpLoadState!=1 and HandleState!=1 order by Lv2Code");
            if (lv1Lv2Table != null && lv1Lv2Table.Length > 0)
            {
                List<UploadQrCodeCmd> welteno2ModelList = new List<UploadQrCodeCmd>();
                List<string> listLv1Code = new List<string>();
                int counter = 0;//计数器
                int relation = 0;

                for (int i = 0; i < lv1Lv2Table.Length; i++)
                {
                    Traceability.Model.SC_Lv1Lv2Table model = lv1Lv2Table[i];
                    // Each row becomes a unit-level entry with an empty parent code, so no box
                    // relation reaches the server.
                    welteno2ModelList.Add(new UploadQrCodeCmd
                    {
                        orderno = model.OrderNo,
                        batchno = model.BatchNo,
                        product_code = model.ProductCode,
                        qrcode = model.Lv1Code,
                        packing_unit_levle = 1, //包装单位等级（盒：1）
                        child_relation = 1,     //上传箱子关联关系时，传入1,一个一个上传。
                        parent_qrcode = "",
                        produce_time = model.CodeDate.ToString("yyyy-MM-dd HH:mm:ss"),
                        create_user = model.OtherAttribute
                    });
                    listLv1Code.Add(model.Lv1Code);
                    relation++;

                    // Everything is sent in a single request once the last row has been added,
                    // with the same 5000 timeout argument as the per-box batches.
                    if (i + 1 == lv1Lv2Table.Length)
                    {
                        bool uploadResult = InterfaceDockingWelteno.UpLoadProduction(Program.ParSettings.WebserviceUrl, welteno2ModelList.ToArray(), out object dataIntegrityVo, out string faultReason, 5 * 1000);
                        counter++;
                        // Success flags every selected Lv1 code as uploaded; on failure nothing is
                        // flagged and duplicate details are recorded as in the per-box upload.
                        if (uploadResult == true)
                        {
                            RecordDebug.RecordLog("数据上传成功..", RecordDebug.InfoType.debug);
                            welteno2ModelList.Clear();

                            if (listLv1Code.Count > 0)
                            {
                                //上传成功之后，再更改上传状态
                                new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).UpdateUpLoadStateByLv1Code(true, listLv1Code);
                                listLv1Code.Clear();
                            }
                        }
                        else
                        {
                            RecordDebug.RecordLog("数据上传失败,原因为：" + faultReason, RecordDebug.InfoType.debug);
                            welteno2ModelList.Clear();
                            listLv1Code.Clear();

                            //处理主码重复问题
                            if (dataIntegrityVo != null)
                            {
                                DistinctQrCodeVo[] distinctQrCodeVo = JsonConvert.DeserializeObject<DistinctQrCodeVo[]>(dataIntegrityVo.ToString());
                                if (distinctQrCodeVo != null && distinctQrCodeVo.Length > 0)
                                {
                                    List<SC_SummaryTable> managementList = new List<SC_SummaryTable>();
                                    List<string> listLv2Code = new List<string>();
                                    foreach (var item in distinctQrCodeVo)
                                    {
                                        managementList.Add(new SC_SummaryTable
                                        {
                                            OrderSN = "",
                                            OrderNo = item.distinct_orderno,
                                            BatchNo = item.distinct_batchno,
                                            CodeDate = DateTime.Now,
                                            ProduceDate = DateTime.Now,
                                            ExpiredDate = DateTime.Now,
                                            Lv1Code = item.qrcode,                  //盒码
                                            Lv2Code = item.parent_qrcode,           // 数据库中的箱码
                                            Lv3Code = item.distinct_parent_qrcode,  // 数据库中父码
                                            ProductCode = item.distinct_product_code,
                                            HandleState = false,
                                            UpLoadState = false,
                                            OtherAttribute = ""
                                        });
                                        if (!listLv2Code.Contains(item.parent_qrcode))
                                        {
                                            listLv2Code.Add(item.parent_qrcode);
                                        }
                                    }
                                    // Rows under the reported box codes get HandleState set, so
                                    // later runs skip them even though their units had no box in
                                    // this request.
                                    BulkDataHandle.AddSC_SummaryTableByList(managementList, DBType.Sqlite);
                                    new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).UpdateHandleStateByLv2Code(true, listLv2Code);
                                }

                                this.Invoke(new Action(() =>
                                {
                                    if (dTabControlCameraData.TabPages.Contains(dTabPageUpload))
                                    {
                                        dTabControlCameraData.SelectedTab = dTabPageUpload;
                                    }
                                }));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Intercepts only the first request to show the window, before its handle exists. In
        /// silent-run mode (from Program or from settings) with the tray icon enabled, the handle
        /// is created but the window stays hidden; once the handle exists, later show requests pass
        /// straight through unchanged.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && !IsHandleCreated)
            {
                if (Program.SilentRun || Program.AppSettings.SilentRun)
                {
                    if (Program.AppSettings.ShowTray)
                    {
                        CreateHandle();
                        value = false;
                    }
                }
            }
            base.SetVisibleCore(value);
        }

        //加载与退出
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The slide-in runs only when the form opens in Normal state; minimized or maximized
            // starts skip it and keep full opacity.
            if (WindowState == FormWindowState.Normal)
            {
                // Starts fully transparent at the right edge of the primary working area,
                // vertically centred, and then moves toward the horizontal centre.
                Opacity = 0;

                Rectangle r = Screen.PrimaryScreen.WorkingArea;
                int screenHeight = (r.Height - Height) / 2;
                Location = new Point(r.Width - Width, screenHeight);

                int centerLeft = (r.Width - Width) / 2;

                // Each step moves the window a fifth of its remaining distance and sets opacity to
                // the share already travelled. Example: working width 1920, form width 800:
                // centerLeft 560, start Left 1120, total 560; step one gives opacity 0 and Left
                // 1008, step two opacity 0.2 and Left 919, since 448 / 5 is 89 in integer
                // division.
                DoEffect(() =>
                {
                    // The 4 px margin keeps the steps moving: a remaining distance above 4 is at
                    // least 5, so the integer step is at least 1 px. The lambda returns true while
                    // it still moves the window and false on the step that sets full opacity and
                    // the shadow.
                    if (Left > centerLeft + 4)
                    {
                        Opacity = 1 - ((1d * (Left - centerLeft)) / (r.Width - Width - centerLeft));
                        Left -= (Left - centerLeft) / 5;
                        return true;
                    }
                    else
                    {
                        Opacity = 1;
                        ShowShadow = true;
                        return false;
                    }
                });
            }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // With a tray icon, minimizing hides the window so it can be reached only from the
            // tray; otherwise the form is repainted at its new size.
            if (WindowState == FormWindowState.Minimized && Program.AppSettings.ShowTray)
            {
                //最小化且显示托盘图标——隐藏窗体
                Hide();
            }
            else
            {
                Refresh();
            }
        }

        private void MainForm_LocationChanged(object sender, EventArgs e)
        {
            // Bounds are saved only once ReadyState is true and only in Normal state, so minimized
            // or maximized bounds never overwrite the stored normal position.
            if (ReadyState && WindowState == FormWindowState.Normal)
            {
                Program.AppSettings.MainFormPosition = this.Location;
            }
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // Same gate as for the position, applied to the stored size.
            if (ReadyState && WindowState == FormWindowState.Normal)
            {
                Program.AppSettings.MainFormSize = this.Size;
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {

        }

        //软件关闭后，不能有线程在进行操作。
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With a tray icon, a user close that is not forced becomes hide-to-tray and saves all
            // settings; forced closes, other close reasons or no tray fall through to the checks
            // below.
            if ((e.CloseReason == CloseReason.UserClosing) && Program.AppSettings.ShowTray && !forceClose)
            {
                e.Cancel = true;
                Hide();
                SettingManager.SaveAllSettingsAsync();
            }
            else
            {
                // Checks run in order and the first that applies cancels the close: a running
                // line, then unsaved code buffers, then a Yes/No confirmation when NormallyState
                // is true.
                if (RunningState)
                {
                    MessageBoxTips.Show("请先停止,再退出...", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel = true;
                    return;
                }

                // Any of the three code buffers still holding entries means production data is not
                // yet saved, so closing is refused until all are empty.
                if (listLv1Lv2Code.Count > 0 || listLv2Lv3Code.Count > 0 || listBottleCode.Count > 0)
                {
                    MessageBoxTips.Show("请稍等，正在保存生产数据...", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel = true;
                    return;
                }

                if (NormallyState && MessageBoxTips.Show("确定要退出吗？", "退出", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void MainForm_SystemButtonMouseClick(object sender, SystemButtonMouseClickEventArgs e)
        {
            switch (e.Button.Name)
            {
                case "Logs":
                    // The form is obtained through GetFormInstance with DebugHelper.Logger; an
                    // empty UploadRequested handler is attached only when none is present, so
                    // repeated clicks don't stack handlers.
                    DebugForm df = SmartNet.DebugForm.GetFormInstance(DebugHelper.Logger);
                    if (!df.HasUploadRequested)
                    {
                        df.UploadRequested += (text) =>
                        {
                        };
                    }
                    df.ForceActivate();
                    break;
                case "Skin":
                    // Centres the colour panel horizontally under the clicked button, overlapping
                    // the button's bottom by 10 px; each click toggles its visibility.
                    dPanelColorOptions.Location = new Point(e.Button.Bounds.X - dPanelColorOptions.Width / 2 + e.Button.Bounds.Width / 2, e.Button.Bounds.Y + e.Button.Bounds.Height - 10);
                    dPanelColorOptions.Size = new Size(180, 160);
                    dPanelColorOptions.Visible = !dPanelColorOptions.Visible;
                    break;
                case "More":
                    // The three extra items are shown only while Shift is held at the click and
                    // are hidden again on any click without it.
                    bool showExtra = ((ModifierKeys & Keys.Shift) == Keys.Shift);
                    tsmiExportLv1Code.Visible = showExtra;
                    tsmiMorePrintBoxCode.Visible = showExtra;
                    tsmiMoreDeleteBoxCode.Visible = showExtra;
                    // Button bounds are relative to the form, so the form's Bounds are added to
                    // place the menu just under the button on screen.
                    cmsMore.Show(Bounds.X + e.Button.Bounds.X, Bounds.Y + e.Button.Bounds.Y + e.Button.Bounds.Height);
                    break;
            }
        }

        private void DListBoxColorOptions_ItemClick(object sender, DSkin.Controls.ItemClickEventArgs e)
        {
            // Applies the picked item's colour and image, then stores them; FromArgb with 255
            // makes the saved colour fully opaque.
            ChangeBackColor(e.Control.BackColor, e.Control.BackgroundImage);
            Program.AppSettings.UseBackgroundImage = e.Control.BackgroundImage != null;
            Program.AppSettings.BackgroundColor = Color.FromArgb(255, e.Control.BackColor);
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the handler runs and restarted at the end, so the next
            // interval counts from when this one finishes, including any ping wait.
            timer.Enabled = false;
            // Copies the shared counters into the list group on every tick, whether or not the
            // network check runs.
            listGroup.SetSubItems("Lv1_Counter", MasterRoutine.SpaceRelation.CounterInfo.Lv1_Counter);
            listGroup.SetSubItems("Lv2_Counter", MasterRoutine.SpaceRelation.CounterInfo.Lv2_Counter);
            listGroup.SetSubItems("GoodCounter", MasterRoutine.SpaceRelation.CounterInfo.GoodsCounter);
            listGroup.SetSubItems("Scanner_OKCounter", MasterRoutine.SpaceRelation.CounterInfo.Scan12Lv1_OKCounter);
            listGroup.SetSubItems("Scanner_NGCounter", MasterRoutine.SpaceRelation.CounterInfo.Scan12Lv1_NGCounter);
            listGroup.SetSubItems("Printer_Counter", MasterRoutine.SpaceRelation.CounterInfo.Printer_Counter);
            listGroup.SetSubItems("Lv2Lv1_Counter", MasterRoutine.SpaceRelation.CounterInfo.Lv2Lv1_Counter);

            //每5分钟刷新一次，断网检测。
            if (Program.ParSettings.CheckCloudFlag || Program.ParSettings.AutoUploadFlag)
            {
                // The stopwatch acts as a gate. The host is pinged only when the stopwatch is
                // stopped, and resetting it (stopped, back to 0) after 300000 ms (5 minutes) lets
                // the next tick ping again and start the next 5 minutes.
                if (stopwatch.IsRunning == false)
                {
                    // A null reply and a reply that is not connected both leave Connected false.
                    var reply = PingHelper.PingHost(Program.ParSettings.PingAddress, 1000, 4, 100);
                    if (reply != null && reply.Connected == true)
                    {
                        Connected = reply.Connected;
                    }
                    else
                    {
                        Connected = false;
                    }
                    // Starting the stopwatch closes the gate, so the following ticks skip the ping
                    // until the reset below.
                    stopwatch.Start();
                }
                //大于5分钟重新检测断网情况。
                if (stopwatch.ElapsedMilliseconds > 300000)
                {
                    stopwatch.Reset();
                }
            }

            timer.Enabled = true;
        }

        private void TsmiMoreUpdates_Click(object sender, EventArgs args)
        {
            // Starts the update check through the updater's shared instance.
            Updater.Instance.BeginCheckUpdateInProcess();
        }

        private void TsmiTraySettings_Click(object sender, EventArgs e)
        {
            OpenApplicationSetting();
        }

        private void TsmiTrayShowDebugLog_Click(object sender, EventArgs e)
        {
            DebugHelper.OpenDebugLog();
        }

        #region 补印箱码流程
        /// <summary>
        /// Reprints box labels from a backup Sqlite database chosen by the user.
        /// </summary>
        private void TsmiMorePrintBoxCode_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "请选择需要补印的工单备份数据库";
                openFileDialog.Filter = "Sqlite (*.db)|*.db";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = openFileDialog.FileName;
                    // The backup file name must be "<OrderNo>-<BatchNo>.db". A name with no '-'
                    // makes nameParts[1] throw.
                    string[] nameParts = Path.GetFileName(fileName).Replace(".db", "").Split('-');
                    // The two name parts, as order number and batch number, select the rows from
                    // the chosen file; Replace removes every ".db" in the name, not only the
                    // extension.
                    DataTable dt = BulkDataHandle.SelectLv1Lv2TableByOrderNoAndBatchNo(fileName, nameParts[0], nameParts[1]);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // One label is printed per returned row, in row order.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            //补印箱码
                            var values = PrinterDataHelper.GetPrintDatas(Program.ParSettings.PrinterVariables, dt.Rows[i]["Lv2Code"].ToString(), dt.Rows[i]["OtherAttribute"].ToString(),
                                                                        dt.Rows[i]["OrderNo"].ToString(), dt.Rows[i]["BatchNo"].ToString(), dt.Rows[i]["ProductCode"].ToString(), dt.Rows[i]["ProductCode"].ToString(), 
                                                                        Convert.ToDateTime(dt.Rows[i]["ProduceDate"]),Convert.ToDateTime(dt.Rows[i]["ExpiredDate"]));
                            // The print values come from the row's box code, attribute, order,
                            // batch, product code passed twice, and the produce and expiry dates.
                            Controller.PrintLevelCodeData(values, 1);

                            // The 500 ms pause spaces the print jobs, and DoEvents keeps the form
                            // repainting while this loop blocks the UI thread.
                            Thread.Sleep(500);
                            Application.DoEvents();

                            DebugHelper.WriteLine("补印箱码:" + dt.Rows[i]["Lv2Code"].ToString());
                        }
                    }
                }
            }
        }
        #endregion

        #region 导出主码

        private void TsmiExportLv1Code_Click(object sender, EventArgs e)
        {
            // An empty filter takes every Lv1Code from the Sqlite table, and all of them are
            // passed to checkRepeat1.InsertCode; nothing is written to a file here.
            string[] lv1Codes = new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).Get_Lv1Code_FromStrWhere("");
            checkRepeat1.InsertCode(lv1Codes);
        }
        #endregion
    }
}
