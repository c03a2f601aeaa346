/*
 * Uploads the Lv2 codes of one work order that are not yet marked uploaded to a remote gather
 * service on a background thread, and reports progress through static events. StartHandle stores
 * its arguments in static fields and starts Job, which calls UpLoadLv1Lv2DataToElladex and then
 * compacts the local database. The upload runs two passes over the same query. The first pass
 * sends comma-joined batches, and the second sends one code per request for whatever is still
 * pending, so codes from a rejected batch are retried one by one. Accepted codes are marked
 * uploaded by Lv2 code in the local table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Traceability.BLL;
using Traceability.Reference;

namespace Traceability.DK
{
    public class DataUploadingElladex
    {
        public delegate void MessageEventHandler(string info);

        public delegate void CompleteEventHandler(string info);

        /// <summary>
        /// Both events are raised on the worker thread; CompleteEvent fires after the database
        /// compaction, once the upload has returned.
        /// </summary>
        public static event MessageEventHandler MessageEvent;

        public static event CompleteEventHandler CompleteEvent;

        /// <summary>
        /// Set true at the start of Job and false after the completion event.
        /// </summary>
        public static bool jobRunning = false;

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
            // Quotes are doubled because orderSN is placed inside quoted SQL literals in both
            // queries of the upload.
            orderSN = orderSn?.Replace("'", "''");
            orderNO = orderNo;
            batchNO = batchNo;
            productID = productId;
            webserviceUrl = webserviceurl;
            thread = new Thread(Job);
            thread.Start();
        }

        //线程回调事件，主界面调用开始的事件。
        private static void Job()
        {

            // Nothing is checked before uploading, and the completion message is the normal one
            // whenever the upload returns without throwing.
            jobRunning = true;
            MessageEvent?.Invoke("正在上传关联数据..");
            UpLoadLv1Lv2DataToElladex();
            MessageEvent?.Invoke("关联数据上传完成..");
            //执行索引整理
            new GD_WorkOrder(DBType).VacuumDB();
            CompleteEvent?.Invoke("数据上传正常结束..");
            jobRunning = false;
        }



        /// <summary>
        /// 上传数据
        /// </summary>
        private static void UpLoadLv1Lv2DataToElladex()
        {
            MessageEvent?.Invoke("进行批量上传.查询本地未上传的数据");
            //批量上传
            var arr = new SC_Lv1Lv2Table(DBType).Get_Lv2Code_FromStrWhere(" OrderSN='" + orderSN + "' and UpLoadState!=1 ");
            // Batch pass: successList and joinedCodes hold the same codes, the first for the state
            // update and the second as the request text.
            if (arr != null && arr.Length > 0)
            {
                var successList = new List<string>();
                StringBuilder joinedCodes = new StringBuilder();
                int count = 0;
                for (int i = 0; i < arr.Length; i++)
                {
                    // An empty builder marks the first code of a batch, so no leading comma is
                    // written.
                    if (joinedCodes.Length == 0)
                    {
                        joinedCodes.Append(arr[i]);
                    }
                    else
                    {
                        joinedCodes.Append("," + arr[i]);
                    }
                    successList.Add(arr[i]);

                    // A batch is sent once it holds 51 codes; e.g. 120 pending codes go out as 51
                    // and 51 here, then a tail of 18 after the loop.
                    if (successList.Count > 50)
                    {
                        count++;
                        MessageEvent?.Invoke("第" + count.ToString() + "次数据上传开始.");
                        InterfaceDockingElladex.NewGatherEntity entity = new InterfaceDockingElladex.NewGatherEntity
                        {
                            fwmS = joinedCodes.ToString(),
                            productSku = productID,
                            WMSPurchase = orderNO
                        };
                        if (InterfaceDockingElladex.NewGather(webserviceUrl, entity, out string result))
                        {
                            MessageEvent?.Invoke("第" + count.ToString() + "次数据上传成功.");
                            // Only accepted codes get state 1; rejected ones stay pending and are
                            // picked up again by the per-code pass below.
                            new SC_Lv1Lv2Table(DBType).UpdateUpLoadStateByLv2Code(true, successList);
                        }
                        else
                        {
                            MessageEvent?.Invoke("第" + count.ToString() + "次数据上传失败." + result);
                        }
                        successList.Clear();
                        joinedCodes.Clear();
                    }
                }
                // The tail batch; nothing remains when the code count is a multiple of 51.
                if (successList.Count > 0)
                {
                    count++;
                    MessageEvent?.Invoke("第" + count.ToString() + "次数据上传开始.");
                    InterfaceDockingElladex.NewGatherEntity entity = new InterfaceDockingElladex.NewGatherEntity
                    {
                        fwmS = joinedCodes.ToString(),
                        productSku = productID,
                        WMSPurchase = orderNO
                    };
                    if (InterfaceDockingElladex.NewGather(webserviceUrl, entity, out string result))
                    {
                        MessageEvent?.Invoke("第" + count.ToString() + "次数据上传成功.");
                        new SC_Lv1Lv2Table(DBType).UpdateUpLoadStateByLv2Code(true, successList);
                    }
                    else
                    {
                        MessageEvent?.Invoke("第" + count.ToString() + "次数据上传失败." + result);
                    }
                    successList.Clear();
                }
            }
            else
            {
                // An empty result is only reported; the per-code pass below still runs.
                MessageEvent?.Invoke("本地未找到待上传的数据，采购订单:" + orderNO + ";产品SKU:" + productID + ";");
            }
            MessageEvent?.Invoke("批量上传结束.");


            MessageEvent?.Invoke("进行逐个上传.");
            // The table is queried again, so only codes the batch pass did not get accepted are
            // sent one at a time.
            arr = new SC_Lv1Lv2Table(DBType).Get_Lv2Code_FromStrWhere(" OrderSN='" + orderSN + "' and UpLoadState!=1 ");
            if (arr != null && arr.Length > 0)
            {
                List<string> successList = new List<string>();
                for (int i = 0; i < arr.Length; i++)
                {
                    MessageEvent?.Invoke("追溯码 " + arr[i] + "上传开始.");
                    InterfaceDockingElladex.NewGatherEntity entity = new InterfaceDockingElladex.NewGatherEntity
                    {
                        fwmS = arr[i],
                        productSku = productID,
                        WMSPurchase = orderNO
                    };
                    if (InterfaceDockingElladex.NewGather(webserviceUrl, entity, out string result))
                    {
                        MessageEvent?.Invoke("追溯码 " + arr[i] + "上传成功.");
                        successList.Add(arr[i]);
                    }
                    else
                    {
                        MessageEvent?.Invoke("追溯码 " + arr[i] + "上传失败." + result);
                    }
                    // Accepted codes are written to the table whenever more than 100 have
                    // gathered, that is in groups of 101, and the rest after the loop; failed
                    // codes are never added and stay pending.
                    if (successList.Count > 100)
                    {
                        new SC_Lv1Lv2Table(DBType).UpdateUpLoadStateByLv2Code(true, successList);
                        successList.Clear();
                    }
                }
                if (successList.Count > 0)
                {
                    new SC_Lv1Lv2Table(DBType).UpdateUpLoadStateByLv2Code(true, successList);
                    successList.Clear();
                }
            }
            else
            {
                MessageEvent?.Invoke("本地未找到待上传的数据，采购订单:" + orderNO + ";产品SKU:" + productID + ";");
            }
            MessageEvent?.Invoke("逐个上传结束.");
        }
    }
}
