/*
 * Lets an operator delete code-link records, reprint a box label, and look up linked codes, each
 * through a button handler on this form. Every handler first chooses between the remote web
 * service (InterfaceDockingWelteno) and the local SC_Lv1Lv2Table store, then validates input,
 * queries, and either deletes, prints through Controller.PrintLevelCodeData, or lists the results.
 * Delete and reprint each pair a check handler, which only reports whether linked data exists,
 * with an execute handler that repeats the same lookup before acting. The scan-box click handlers
 * share the form's ScannerDataEvent, calling ClearScannerDataFinished before attaching their own
 * handler. Printer variables are loaded into Program.ParSettings on first use and reused
 * afterwards.
 */
using MasterRoutine.Properties;
using SmartKey;
using SmartNet;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Traceability;
using Traceability.BLL;
using Traceability.DK;
using Traceability.Model;
using Traceability.Reference;


namespace MasterRoutine
{
    public partial class MainForm : DSkin.Forms.DSkinForm
    {
        #region 删除验证发送功能
        /// <summary>
        /// Dry run of the delete: it confirms that the entered code has linked records in the
        /// source the execute button would use, without deleting anything. An empty type or an
        /// empty code stops with a prompt before any lookup.
        /// </summary>
        private void DButtonDeleteCheck_Click(object sender, EventArgs e)
        {
            // Both fields are checked by Length only, so a code made of spaces passes and is sent
            // as typed.
            if (dComboBoxDeleteType.Text.Length == 0)
            {
                MessageBoxTips.Show("请选择删除类型！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
                if (dTextBoxDeleteCode.Text.Length == 0)
                {
                    MessageBoxTips.Show("请输入删除内容！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

            string inputData = dTextBoxDeleteCode.Text;

            // The combo's SelectedIndex is parsed as the enum's numeric value, so the item order
            // in dComboBoxDeleteType must match EDeleteDataType's values; index 0 maps to the
            // member whose value is 0.
            EDeleteDataType dataType = (EDeleteDataType)Enum.Parse(typeof(EDeleteDataType), dComboBoxDeleteType.SelectedIndex.ToString());

            int count = 0;

            switch (dataType)
            {
                #region 删除级数据
                case EDeleteDataType.DeleteLv1Lv2TableByLv1Code:  //一级
                    // && binds tighter than ||, so the remote service is used when auto-upload is
                    // on and the form is connected, or whenever the online-delete box is ticked;
                    // for example AutoUploadFlag true, Connected false and the box unticked goes
                    // to the local table.
                    if (Program.ParSettings.AutoUploadFlag && Connected || dCheckBoxOnlineDelete.Checked)
                    {
                        string msg;
                        // The last argument picks the remote lookup kind. Check and execute by
                        // unit code both pass 3, so they agree about whether links exist.
                        var result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 3, out msg);
                        // A null result leaves count at 0, which the check below reports as no
                        // linked data, the same as an empty array.
                        if (result != null)
                            count = result.Length;
                    }
                    else
                        count = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv1Code(inputData);
                    // Zero or negative counts both stop here, so the pass message at the end is
                    // shown only after a positive count.
                    if (count <= 0)
                    {
                        MessageBoxTips.Show("需要删除的码不存在关联数据！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    break;
                // The remote lookup for a second-level code passes 2, in both this check and the
                // matching execute case.
                case EDeleteDataType.DeleteLv1Lv2TableByLv2Code:  //二级
                    if (Program.ParSettings.AutoUploadFlag && Connected || dCheckBoxOnlineDelete.Checked)
                    {
                        string msg;
                        var result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 2, out msg);
                        if (result != null)
                            count = result.Length;
                    }
                    else
                        count = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv2Code(inputData);
                    if (count <= 0)
                    {
                        MessageBoxTips.Show("需要删除的码不存在关联数据！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    break;
                // The box-code case queries the remote service with 1 but, offline, counts with
                // the same GetNumByLv2Code call as the second-level case.
                case EDeleteDataType.DeleteLv1Lv2TableByBarCode:  //箱码
                    if (Program.ParSettings.AutoUploadFlag && Connected || dCheckBoxOnlineDelete.Checked)
                    {
                        string msg;
                        var result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 1, out msg);
                        if (result != null)
                            count = result.Length;
                    }
                    else
                        count = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv2Code(inputData);
                    if (count <= 0)
                    {
                        MessageBoxTips.Show("需要删除的码不存在关联数据！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    break;
                    #endregion
            }
            // Reached after any case passes, and also when the parsed type matches none of the
            // cases, since the switch then does nothing.
            MessageBoxTips.Show("验证通过！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Performs the delete chosen by type: it recounts linked records exactly as the check
        /// handler does, aborts on zero, deletes remotely or locally, and on success passes the
        /// affected first-level codes to checkRepeat1 before logging and reporting. It can run
        /// without the check button, because the count is repeated here.
        /// </summary>
        private void DButtonDeleteExecute_Click(object sender, EventArgs e)
        {
            if (dComboBoxDeleteType.Text.Length == 0)
            {
                MessageBoxTips.Show("请选择删除类型！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
                if (dTextBoxDeleteCode.Text.Length == 0)
                {
                    MessageBoxTips.Show("请输入删除内容！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

            // msg is shared by every remote call in this handler and only receives their out text;
            // nothing here reads it.
            string inputData = dTextBoxDeleteCode.Text,
                msg = null;

            EDeleteDataType dataType = (EDeleteDataType)Enum.Parse(typeof(EDeleteDataType), dComboBoxDeleteType.SelectedIndex.ToString());

            int count = 0;
            bool deleted;
            switch (dataType)
            {
                #region 删除级数据
                case EDeleteDataType.DeleteLv1Lv2TableByLv1Code:  //一级
                    if (Program.ParSettings.AutoUploadFlag && Connected || dCheckBoxOnlineDelete.Checked)
                    {
                        var result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 3, out msg);
                        if (result != null)
                            count = result.Length;
                    }
                    else
                        count = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv1Code(inputData);
                    if (count <= 0)
                    {
                        MessageBoxTips.Show("需要删除的码不存在关联数据！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The delete uses the same online/offline condition as the count, evaluated
                    // again here; the remote delete passes 5 and the production line code, a
                    // different value from the 3 used for the lookup.
                    if (Program.ParSettings.AutoUploadFlag && Connected || dCheckBoxOnlineDelete.Checked)
                        deleted = InterfaceDockingWelteno.Deleteqrcode(Program.ParSettings.WebserviceUrl, inputData, 5, Program.ParSettings.LineCode, out msg);
                    else
                        deleted = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).DeleteByLv1Code(inputData);
                    // deleted is assigned on both branches before use, which is why the
                    // declaration above can leave it unassigned.
                    if (deleted)
                    {
                        // For a first-level delete the entered code itself is the only code handed
                        // to checkRepeat1.DeleteCode, and only when the delete reported success.
                        checkRepeat1.DeleteCode(new string[] { inputData });
                        DebugHelper.WriteLine(dataType.GetDescription() + "成功;内容:" + inputData + ".");
                        MessageBoxTips.Show("删除成功！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        DebugHelper.WriteLine(dataType.GetDescription() + "失败;内容:" + inputData + ".");
                        MessageBoxTips.Show("删除失败！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
                case EDeleteDataType.DeleteLv1Lv2TableByLv2Code:  //二级
                    if (Program.ParSettings.AutoUploadFlag && Connected || dCheckBoxOnlineDelete.Checked)
                    {
                        var result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 2, out msg);
                        if (result != null)
                            count = result.Length;
                    }
                    else
                        count = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv2Code(inputData);
                    if (count <= 0)
                    {
                        MessageBoxTips.Show("需要删除的码不存在关联数据！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The first-level codes linked to this code are read from the local table
                    // before the delete runs, so they reflect the links as they stood, and they
                    // are read even on the remote path.
                    var lv1_Codes = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).Get_Lv1Code_FromLv2Code(inputData);
                    if (Program.ParSettings.AutoUploadFlag && Connected || dCheckBoxOnlineDelete.Checked)
                        deleted = InterfaceDockingWelteno.Deleteqrcode(Program.ParSettings.WebserviceUrl, inputData, 2, Program.ParSettings.LineCode, out msg);
                    else
                        deleted = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).DeleteByLv2Code(inputData);
                    if (deleted)
                    {
                        // Passes the pre-delete list rather than the input, since a second-level
                        // delete affects the first-level codes linked under it.
                        checkRepeat1.DeleteCode(lv1_Codes);
                        DebugHelper.WriteLine(dataType.GetDescription() + "成功;内容:" + inputData + ".");
                        MessageBoxTips.Show("删除成功！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        DebugHelper.WriteLine(dataType.GetDescription() + "失败;内容:" + inputData + ".");
                        MessageBoxTips.Show("删除失败！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
                case EDeleteDataType.DeleteLv1Lv2TableByBarCode:  //箱码
                    if (Program.ParSettings.AutoUploadFlag && Connected || dCheckBoxOnlineDelete.Checked)
                    {
                        var result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 1, out msg);
                        if (result != null)
                            count = result.Length;
                    }
                    else
                        count = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv2Code(inputData);
                    if (count <= 0)
                    {
                        MessageBoxTips.Show("需要删除的码不存在关联数据！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Same pre-delete read as in the second-level case, kept under a new name
                    // because lv1_Codes is already declared in this switch block's shared scope.
                    var lv1_Codes2 = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).Get_Lv1Code_FromLv2Code(inputData);
                    if (Program.ParSettings.AutoUploadFlag && Connected || dCheckBoxOnlineDelete.Checked)
                        deleted = InterfaceDockingWelteno.Deleteqrcode(Program.ParSettings.WebserviceUrl, inputData, 1, Program.ParSettings.LineCode, out msg);
                    else
                        deleted = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).DeleteByLv2Code(inputData);
                    if (deleted)
                    {
                        checkRepeat1.DeleteCode(lv1_Codes2);
                        DebugHelper.WriteLine(dataType.GetDescription() + "成功;内容:" + inputData + ".");
                        MessageBoxTips.Show("删除成功！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        DebugHelper.WriteLine(dataType.GetDescription() + "失败;内容:" + inputData + ".");
                        MessageBoxTips.Show("删除失败！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
                    #endregion
            }
        }
        #endregion

        #region 补印操作
        /// <summary>
        /// 扫描框鼠标点击事件
        /// </summary>
        private void DTextBoxReprint_MouseClick(object sender, MouseEventArgs e)
        {
            // The clear runs before the subscription; without it each click would add another
            // Reprint_ScannerDataFinished subscription and one scan would run it once per click.
            ClearScannerDataFinished();
            ScannerDataEvent += Reprint_ScannerDataFinished;
        }

        /// <summary>
        /// Reports whether a box code has linked records, using the reprint tab's own online
        /// checkbox rather than the delete tab's.
        /// </summary>
        private void DButtonReprintCheck_Click(object sender, EventArgs e)
        {
            if (dTextBoxReprint.Text.Length == 0)
            {
                MessageBoxTips.Show("请输入查询内容！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string inputData = dTextBoxReprint.Text,
                msg;
            int count = 0;
            // Online means auto-upload with a live connection, or the online box ticked; the
            // remote lookup passes 1.
            if (Program.ParSettings.AutoUploadFlag && Connected || dCheckBoxOnline.Checked)
            {
                var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 1, out msg);
                if (result != null && result.Length > 0)
                    count = result.Length;
            }
            else
            {
                // Offline, the local table is tried first and the remote service is queried only
                // when it returns null or no rows, so an offline check can still reach the web
                // service.
                Traceability.Model.SC_Lv1Lv2Table[] lv1Lv2Table = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetModelList_FromLv2Code(inputData);
                if (lv1Lv2Table != null && lv1Lv2Table.Length > 0)
                    count = lv1Lv2Table.Length;
                else
                {
                    var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 1, out msg);
                    if (result != null && result.Length > 0)
                        count = result.Length;
                }
            }
            // count stays 0 when both sources return nothing; the entered code is echoed in either
            // message.
            if (count > 0)
            {
                MessageBoxTips.Show("验证通过！" + inputData, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBoxTips.Show("未查询到关联数据！" + inputData, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reprints one box label: it requires input and a ready device, finds the code's record
        /// remotely or locally, gathers order data, builds print data and sends it to the
        /// controller. A missing record shows a message, while a missing remote order or a
        /// cancelled dialog ends silently without printing.
        /// </summary>
        private void DButtonReprintExecute_Click(object sender, EventArgs e)
        {
            if (dTextBoxReprint.Text.Length == 0)
            {
                MessageBoxTips.Show("请输入查询内容！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //启动前置条件检查
            if (!DeviceReady)
            {
                // Not-ready is reported three ways, as a dialog with the controller's message, a
                // log entry and a soft alarm; then nothing is looked up or printed.
                MessageBoxTips.Show("设备未准备就绪！" + Controller.MessageInfo, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                RecordDebug.RecordLog("设备未准备就绪！" + Controller.MessageInfo, 0);
                SoftAlarmMethod("设备未准备就绪，请检查！", 2);
                return;
            }

            string inputData = dTextBoxReprint.Text,
                msg;
            if (Program.ParSettings.AutoUploadFlag && Connected || dCheckBoxOnline.Checked)
            {
                var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 1, out msg);
                if (result != null && result.Length > 0)
                {
                    // Order details are fetched with the first returned record's order number,
                    // batch number and product code; any further records are ignored.
                    var productOrderInfo = Traceability.DK.InterfaceDockingWelteno.SelectOrderInfo(Program.ParSettings.WebserviceUrl, result[0].orderno, result[0].batchno, result[0].product_code, out msg);
                    // A null order lookup ends the handler with no message and no print.
                    if (productOrderInfo != null)
                    {
                        ICRSystem.frmMessage frmMsg = new ICRSystem.frmMessage();
                        try
                        {
                            // The dialog's Index is preset from the record's create_user; any
                            // exception from the conversion, such as a non-numeric value, falls
                            // back to 0.
                            frmMsg.Index = Convert.ToInt32(result[0].create_user);
                        }
                        catch (Exception)
                        {
                            frmMsg.Index = 0;
                        }
                        // Printing happens only when the operator confirms; the value left in
                        // Index becomes the station index, so Index 4 is passed as "4".
                        if (frmMsg.ShowDialog() == DialogResult.OK)
                        {
                            string stationIndex = frmMsg.Index.ToString();
                            // Printer variables are loaded from presets once and cached in
                            // Program.ParSettings, so later prints reuse the same object.
                            if (Program.ParSettings.PrinterVariables == null)
                                Program.ParSettings.PrinterVariables = PrinterDataHelper.GetPresets();
                            var printData = PrinterDataHelper.GetPrintDatas(Program.ParSettings.PrinterVariables, inputData, stationIndex, result[0].orderno, result[0].batchno, result[0].product_code, result[0].product_name, productOrderInfo.plan_date, productOrderInfo.period_date);
                            // Every print call in this file passes 1 as the second argument.
                            Controller.PrintLevelCodeData(printData, 1);
                            DebugHelper.WriteLine("补印箱码:" + inputData);
                        }
                    }
                }
                else
                {
                    MessageBoxTips.Show("未查询到关联数据！" + inputData, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                // Offline, the local record for the box code is preferred; its OrderSN selects the
                // work order whose fields build the label.
                Traceability.Model.SC_Lv1Lv2Table[] lv1Lv2TableModels = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetModelList_FromLv2Code(inputData);
                if (lv1Lv2TableModels != null && lv1Lv2TableModels.Length > 0)
                {
                    // Single quotes in OrderSN are doubled before being placed inside the quoted
                    // SQL literal, so A'1 becomes 'A''1'.
                    var modelOrder = new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType).GetCodeModels_FromStrWhere($" OrderSN='{lv1Lv2TableModels[0].OrderSN?.Replace("'", "''")}'");
                    // A work order with no OrderSN counts as not found and shows a message instead
                    // of printing.
                    if (modelOrder != null && modelOrder.OrderSN != null)
                    {
                        if (Program.ParSettings.PrinterVariables == null)
                            Program.ParSettings.PrinterVariables = PrinterDataHelper.GetPresets();
                        // The local print data takes the work-order model and the first record's
                        // OtherAttribute, a different GetPrintDatas overload from the remote path.
                        var printData = PrinterDataHelper.GetPrintDatas(Program.ParSettings.PrinterVariables, modelOrder, inputData, lv1Lv2TableModels[0].OtherAttribute);
                        Controller.PrintLevelCodeData(printData, 1);
                        DebugHelper.WriteLine("补印箱码:" + inputData);
                    }
                    else
                        MessageBoxTips.Show("未查询到相关工单数据！" + inputData, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
                else
                {
                    // Falls back to the remote service when the local table has nothing, then
                    // follows the same dialog-and-print steps as the online branch above.
                    var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 1, out msg);
                    if (result != null && result.Length > 0)
                    {
                        var productOrderInfo = Traceability.DK.InterfaceDockingWelteno.SelectOrderInfo(Program.ParSettings.WebserviceUrl, result[0].orderno, result[0].batchno, result[0].product_code, out msg);
                        if (productOrderInfo != null)
                        {
                            ICRSystem.frmMessage frmMsg = new ICRSystem.frmMessage();
                            try
                            {
                                frmMsg.Index = Convert.ToInt32(result[0].create_user);
                            }
                            catch (Exception)
                            {
                                frmMsg.Index = 0;
                            }
                            if (frmMsg.ShowDialog() == DialogResult.OK)
                            {
                                string stationIndex = frmMsg.Index.ToString();
                                if (Program.ParSettings.PrinterVariables == null)
                                    Program.ParSettings.PrinterVariables = PrinterDataHelper.GetPresets();
                                var printData = PrinterDataHelper.GetPrintDatas(Program.ParSettings.PrinterVariables, inputData, stationIndex, result[0].orderno, result[0].batchno, result[0].product_code, result[0].product_name, productOrderInfo.plan_date, productOrderInfo.period_date);
                                Controller.PrintLevelCodeData(printData, 1);
                                DebugHelper.WriteLine("补印箱码:" + inputData);
                            }
                        }
                    }
                    else
                    {
                        MessageBoxTips.Show("未查询到关联数据！" + inputData, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }
        }
        #endregion

        #region 查询操作
        /// <summary>
        /// Same clear-then-subscribe step as the reprint box, routing scans to
        /// CheckData_ScannerDataFinished.
        /// </summary>
        private void DTextBoxCheckData_MouseClick(object sender, MouseEventArgs e)
        {
            ClearScannerDataFinished();
            ScannerDataEvent += CheckData_ScannerDataFinished;
        }

        /// <summary>
        /// Lists the codes linked to the entered code, in the direction chosen by the query type,
        /// and passes them to listResult.AddSubItems.
        /// </summary>
        private void DButtonSelectOperation_Click(object sender, EventArgs e)
        {
            if (dComboBoxCheckType.Text.Length == 0)
            {
                MessageBoxTips.Show("请选择查询类型！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
                if (dTextBoxCheckData.Text.Length == 0)
                {
                    MessageBoxTips.Show("请输入查询内容！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

            string[] show = null;

            string inputData = dTextBoxCheckData.Text;
            // As with deletion, the combo index must line up with ECheckDataType's numeric values.
            ECheckDataType dataType = (ECheckDataType)Enum.Parse(typeof(ECheckDataType), dComboBoxCheckType.SelectedIndex.ToString());
            switch (dataType)
            {
                case ECheckDataType.SelectLv2CodeDataByLv1Code:
                    // Unlike delete and reprint, the remote path here depends only on auto-upload
                    // and connection; no checkbox overrides it.
                    if (Program.ParSettings.AutoUploadFlag && Connected)
                    {
                        string msg;
                        var result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 3, out msg);
                        // Only the qrcode field of each remote record is shown, in the order
                        // returned.
                        if (result != null && result.Length > 0)
                            show = result.Select(x => x.qrcode).ToArray();
                    }
                    else
                        show = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).Get_Lv2Code_FromLv1Code(inputData);
                    break;
                case ECheckDataType.SelectLv1CodeDataByLv2Code:
                    if (Program.ParSettings.AutoUploadFlag && Connected)
                    {
                        string msg;
                        var result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 2, out msg);
                        if (result != null && result.Length > 0)
                            show = result.Select(x => x.qrcode).ToArray();
                    }
                    else
                        show = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).Get_Lv1Code_FromLv2Code(inputData);
                    break;
                // Any other query type leaves show null and ends in the no-data message.
                default:
                    break;
            }
            // Null and empty results are treated alike; the list is updated only when at least one
            // code was found.
            if (show != null && show.Length > 0)
            {
                listResult.AddSubItems(show);
            }
            else
            {
                MessageBoxTips.Show("未查询到数据！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }
        private void DButtonCheckOperation_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Reprints a label from the query tab, reading the input according to the query type: for
        /// a first-level code a linked second-level code is printed, for a second-level code the
        /// entered code is printed. Unlike the reprint tab, it does not check that a query type was
        /// chosen and shows no station dialog.
        /// </summary>
        private void DButtonSelectReprint_Click(object sender, EventArgs e)
        {
            if (dTextBoxCheckData.Text.Length == 0)
            {
                MessageBoxTips.Show("请输入查询内容！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //启动前置条件检查
            if (!DeviceReady)
            {
                MessageBoxTips.Show("设备未准备就绪！" + Controller.MessageInfo, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                RecordDebug.RecordLog("设备未准备就绪！" + Controller.MessageInfo, 0);
                SoftAlarmMethod("设备未准备就绪，请检查！", 2);
                return;
            }

            Traceability.Model.SC_Lv1Lv2Table[] lv1Lv2TableModels = null;
            string inputData = dTextBoxCheckData.Text;
            // Parsed without any check of the combo text, so the type comes straight from
            // SelectedIndex.
            ECheckDataType dataType = (ECheckDataType)Enum.Parse(typeof(ECheckDataType), dComboBoxCheckType.SelectedIndex.ToString());

            // Online here requires auto-upload and a connection only.
            if (Program.ParSettings.AutoUploadFlag && Connected)
            {
                Traceability.DK.InterfaceDockingWelteno.QueryQrCodeVo[] result = null;
                string msg = null;
                switch (dataType)
                {
                    case ECheckDataType.SelectLv2CodeDataByLv1Code:
                        result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 3, out msg);
                        // For a first-level code, inputData is replaced by the first linked code
                        // returned, so that code is printed and logged; entering L1 with results
                        // B7 and B8 prints B7.
                        if (result != null && result.Length > 0)
                            inputData = result[0].qrcode;
                        break;
                    case ECheckDataType.SelectLv1CodeDataByLv2Code:
                        result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 2, out msg);
                        break;
                }

                // A null or empty result is reported as no data.
                if (result != null && result.Length > 0)
                {
                    // Order data comes from the first returned record, whichever lookup ran.
                    var productOrderInfo = Traceability.DK.InterfaceDockingWelteno.SelectOrderInfo(Program.ParSettings.WebserviceUrl, result[0].orderno, result[0].batchno, result[0].product_code, out msg);
                    if (productOrderInfo != null)
                    {
                        if (Program.ParSettings.PrinterVariables == null)
                            Program.ParSettings.PrinterVariables = PrinterDataHelper.GetPresets();
                        // The record's create_user is passed as the station argument directly,
                        // without the operator dialog the reprint tab uses.
                        var printData = PrinterDataHelper.GetPrintDatas(Program.ParSettings.PrinterVariables, inputData, result[0].create_user, result[0].orderno, result[0].batchno, result[0].product_code, result[0].product_name, productOrderInfo.plan_date, productOrderInfo.period_date);
                        Controller.PrintLevelCodeData(printData, 1);
                        DebugHelper.WriteLine("补印箱码:" + inputData);
                    }
                }
                else
                {
                    MessageBoxTips.Show("未查询到关联数据！" + inputData, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                // The local lookup mirrors the remote one: records by first-level code, or by
                // second-level code.
                switch (dataType)
                {
                    case ECheckDataType.SelectLv2CodeDataByLv1Code:
                        lv1Lv2TableModels = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetModelList_FromLv1Code(inputData);
                        break;
                    case ECheckDataType.SelectLv1CodeDataByLv2Code:
                        lv1Lv2TableModels = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetModelList_FromLv2Code(inputData);
                        break;
                }
                if (lv1Lv2TableModels != null && lv1Lv2TableModels.Length > 0)
                {
                    var modelOrder = new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType).GetCodeModels_FromStrWhere($" OrderSN='{lv1Lv2TableModels[0].OrderSN?.Replace("'", "''")}'");
                    if (modelOrder != null && modelOrder.OrderSN != null)
                    {
                        if (Program.ParSettings.PrinterVariables == null)
                            Program.ParSettings.PrinterVariables = PrinterDataHelper.GetPresets();
                        // operationCode defaults to the entered code and is what gets printed and
                        // logged.
                        string operationCode = inputData;
                        switch (dataType)
                        {
                            case ECheckDataType.SelectLv2CodeDataByLv1Code:
                                // For a first-level code the first record's Lv2Code is printed, as
                                // in the online branch where the first returned code replaces the
                                // input.
                                operationCode = lv1Lv2TableModels[0].Lv2Code;
                                // The records are fetched again with the same first-level query;
                                // OtherAttribute below is then read from the first row of this new
                                // list.
                                lv1Lv2TableModels = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetModelList_FromLv1Code(inputData);
                                break;
                            case ECheckDataType.SelectLv1CodeDataByLv2Code:
                                operationCode = inputData;
                                break;
                        }
                        // Builds print data from the work order, the chosen code and the first
                        // record's OtherAttribute, the same overload as the reprint tab's local
                        // path.
                        var printData = PrinterDataHelper.GetPrintDatas(Program.ParSettings.PrinterVariables, modelOrder, operationCode, lv1Lv2TableModels[0].OtherAttribute);
                        Controller.PrintLevelCodeData(printData, 1);
                        DebugHelper.WriteLine("补印箱码:" + operationCode);
                    }
                    else
                        MessageBoxTips.Show("未查询到相关工单数据！" + inputData, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
                else
                {
                    // When the local table has no records, the online branch's remote lookups run
                    // as a fallback, including replacing a first-level code with its first linked
                    // code.
                    Traceability.DK.InterfaceDockingWelteno.QueryQrCodeVo[] result = null;
                    string msg = null;
                    switch (dataType)
                    {
                        case ECheckDataType.SelectLv2CodeDataByLv1Code:
                            result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 3, out msg);
                            if (result != null && result.Length > 0)
                                inputData = result[0].qrcode;
                            break;
                        case ECheckDataType.SelectLv1CodeDataByLv2Code:
                            result = InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, inputData, 2, out msg);
                            break;
                    }
                    // Only an empty remote fallback shows the no-data message; a null order lookup
                    // ends without one.
                    if (result != null && result.Length > 0)
                    {
                        var productOrderInfo = Traceability.DK.InterfaceDockingWelteno.SelectOrderInfo(Program.ParSettings.WebserviceUrl, result[0].orderno, result[0].batchno, result[0].product_code, out msg);
                        if (productOrderInfo != null)
                        {
                            if (Program.ParSettings.PrinterVariables == null)
                                Program.ParSettings.PrinterVariables = PrinterDataHelper.GetPresets();
                            var printData = PrinterDataHelper.GetPrintDatas(Program.ParSettings.PrinterVariables, inputData, result[0].create_user, result[0].orderno, result[0].batchno, result[0].product_code, result[0].product_name, productOrderInfo.plan_date, productOrderInfo.period_date);
                            Controller.PrintLevelCodeData(printData, 1);
                            DebugHelper.WriteLine("补印箱码:" + inputData);
                        }
                    }
                    else
                    {
                        MessageBoxTips.Show("未查询到关联数据！" + inputData, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Attaches ResultData_ScannerDataFinished on mouse-down, with the same
        /// clear-then-subscribe step as the other scan boxes.
        /// </summary>
        private void DListBoxResult_MouseDown(object sender, MouseEventArgs e)
        {
            ClearScannerDataFinished();
            ScannerDataEvent += ResultData_ScannerDataFinished;
        }
        #endregion
    }
}
