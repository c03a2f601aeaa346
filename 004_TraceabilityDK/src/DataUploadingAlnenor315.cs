/*
 * Uploads the relation codes of one work order that are not yet marked uploaded to a remote
 * packing-relation service on a background thread, and reports progress through two static events.
 * StartHandle copies its arguments into static fields and starts Job on a new thread. Job checks
 * the product and its package ratio, then calls UpLoadLv1Lv2DataToService. That method reads the
 * pending Lv1 codes from the local table, posts them in comma-joined batches and marks each
 * accepted batch as uploaded. Every field and event is static, so all jobs share them.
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
    public class DataUploadingAlnenor315
    {
        public delegate void MessageEventHandler(string info);

        public delegate void CompleteEventHandler(string info);

        /// <summary>
        /// Both events are raised on the worker thread that runs Job; CompleteEvent fires once at
        /// the end of each normal path through Job.
        /// </summary>
        public static event MessageEventHandler MessageEvent;

        public static event CompleteEventHandler CompleteEvent;

        /// <summary>
        /// Job sets this to true on the worker thread and back to false on each normal exit, so it
        /// can still read false for a moment after StartHandle returns.
        /// </summary>
        public static bool jobRunning = false;

        /// <summary>
        /// Job overwrites Lv1GradePackageNumbers with the quotient of the product's package ratio,
        /// so the initial value only holds until a job has passed the ratio check.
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
            // Single quotes are doubled because orderSN is pasted inside quoted literals of the
            // SQL where clauses in UpLoadLv1Lv2DataToService; a null argument stays null.
            orderSN = orderSn?.Replace("'", "''");
            orderNO = orderNo;
            batchNO = batchNo;
            productID = productId;
            webserviceUrl = webserviceurl;
            // Each call starts a new thread and replaces the reference in thread; the job reads
            // its inputs from the static fields set just above.
            thread = new Thread(Job);
            thread.Start();
        }

        //线程回调事件，主界面调用开始的事件。
        private static void Job()
        {

            jobRunning = true;
            var _product = ProductManager.SelectDataById(productID);
            // A missing product, or one whose Id is null, takes the else branch and ends with the
            // failure completion message.
            if (_product != null && _product.Id != null)
            {
                // RelationPackages is read as "a:b"; fewer than two parts, a part that is not a
                // number or a zero second part ends the job with the failure completion message.
                var packageArr = (_product.RelationPackages ?? "").Split(new char[] { ':' });
                if (packageArr.Length < 2 || !int.TryParse(packageArr[0], out int lv1) || !int.TryParse(packageArr[1], out int lv2) || lv2 == 0)
                {
                    MessageEvent?.Invoke("产品包装比例不对." + _product.RelationPackages);
                    CompleteEvent?.Invoke("数据上传异常结束..");
                    jobRunning = false;
                    return;
                }
                // Integer division, e.g. "12:2" gives 6 and "5:2" gives 2.
                Lv1GradePackageNumbers = lv1 / lv2;

                MessageEvent?.Invoke("正在上传关联数据..");
                UpLoadLv1Lv2DataToService();

                MessageEvent?.Invoke("关联数据上传完成..");

                //执行索引整理
                new GD_WorkOrder(DBType).VacuumDB();

                // Reached even when batches were rejected or no pending codes were found; only the
                // product and ratio checks lead to the failure completion message.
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


        //箱码和盒码的关系数据

        private static void UpLoadLv1Lv2DataToService()
        {
            //将Service中不存在的数据写入.
            var orderModel = new GD_WorkOrder(DBType).GetCodeModels_FromStrWhere(" OrderSN='" + orderSN + "'");
            // The work order row supplies TeamCode and ProductCode for every request; codes whose
            // UpLoadState is 1 are skipped, so a rerun sends only codes that were not accepted
            // before.
            var Lv1CodeList = new SC_Lv1Lv2Table(DBType).Get_Lv1Code_FromStrWhere(" OrderSN='" + orderSN + "' and UpLoadState!=1");
            if (Lv1CodeList != null && Lv1CodeList.Length > 0 && orderModel != null)
            {
                // _list holds the codes of the current batch for the state update, and joinedCodes
                // holds the same codes as one comma-separated string for the request.
                var _list = new List<string>();
                bool boolLv1FirstLine = true;
                int count = 0;
                StringBuilder joinedCodes = new StringBuilder();
                // One entity instance is reused for every request, and each of its fields is
                // reassigned before sending.
                var entity = new InterfaceDockingAlnenor315.PackingRelationEntity();
                for (int i = 0; i < Lv1CodeList.Length; i++)
                {
                    _list.Add(Lv1CodeList[i]);
                    if (boolLv1FirstLine)
                    {
                        joinedCodes.Append(Lv1CodeList[i]);
                        boolLv1FirstLine = false;
                    }
                    else
                    {
                        joinedCodes.AppendFormat(",{0}", Lv1CodeList[i]);
                    }

                    // A batch is sent once it holds 50 codes; e.g. 120 pending codes go out as 50
                    // and 50 here, then 20 in the tail request after the loop.
                    if (_list.Count >= 50 && _list.Count > 0)
                    {
                       
                        string result;
                        entity.ddno = orderNO;
                        entity.num = _list.Count.ToString();
                        entity.shdlid = orderModel.TeamCode;
                        entity.proid = orderModel.ProductCode;
                        entity.code = joinedCodes.ToString();
                        var IsOk = InterfaceDockingAlnenor315.PackingRelation(webserviceUrl, entity, out result);
                        // count numbers every request for the progress messages, failed ones
                        // included.
                        count += 1;
                        if (IsOk)
                        {
                            MessageEvent?.Invoke(string.Format("第{0}数据上传成功..", count));
                            //UpdateState:0/1 (0代表未上传1代表已经上传) 
                            if (_list.Count > 0)
                            {
                                // Only an accepted batch gets state 1; a rejected batch leaves its
                                // codes pending for the next run.
                                new SC_Lv1Lv2Table(DBType).UpdateUpLoadStateByLv1Code(true, _list);
                            }
                        }
                        else
                        {
                            MessageEvent?.Invoke(string.Format("第{0}数据上传失败,原因为：", count) + result);
                        }
                        // Resetting the flag makes the next batch start without a leading comma.
                        _list.Clear();
                        joinedCodes.Clear();
                        boolLv1FirstLine = true;
                    }
                }
                entity.ddno = orderNO;
                entity.num = _list.Count.ToString();
                entity.shdlid = orderModel.TeamCode;
                entity.proid = orderModel.ProductCode;
                entity.code = joinedCodes.ToString();
                // Sends the codes left after the last full batch; when the code count is a
                // multiple of 50, nothing remains and no request is made.
                if (_list.Count > 0)
                {
                    string result;
                    
                    var IsOk = InterfaceDockingAlnenor315.PackingRelation(webserviceUrl, entity, out result);
                    count += 1;
                    if (IsOk)
                    {
                        MessageEvent?.Invoke(string.Format("第{0}数据上传成功..", count));
                        //UpdateState:0/1 (0代表未上传1代表已经上传) 
                        if (_list.Count > 0)
                        {
                            new SC_Lv1Lv2Table(DBType).UpdateUpLoadStateByLv1Code(true, _list);
                        }
                    }
                    else
                    {
                        MessageEvent?.Invoke(string.Format("第{0}数据上传失败,原因为：", count) + result);
                    }
                    _list.Clear();
                    joinedCodes.Clear();
                    boolLv1FirstLine = true;
                }
            }
            else
            {
                // Also reached when the work order row is missing, even if pending codes exist.
                MessageEvent?.Invoke("本地未查询到工单:" + orderNO + "的未上传数据！");
            }
        }
        
    }
}
