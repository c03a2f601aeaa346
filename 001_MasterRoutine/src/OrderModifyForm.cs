/*
 * Edits one existing work order in a modal dialog. The constructor loads the product and team
 * lists and copies the given order into the fields. Saving checks the input in a fixed order and
 * stops at the first failure with a message, leaving the dialog open. If every check passes, it
 * builds a new order record from the fields plus values kept from the original and updates the
 * stored row matched by OrderSN. Save and Cancel both finish by setting DialogResult.
 */
using DSkin.Forms;
using SmartNet;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MasterRoutine
{
    /// <summary>
    /// 工单编辑界面
    /// </summary>
    public partial class OrderModifyForm : FormBase
    {
        /// <summary>
        /// Original order passed in; on save it supplies the values the form does not show:
        /// creation date, produce type, state and handle count.
        /// </summary>
        private readonly Traceability.Model.GD_WorkOrder editedOrder;

        public OrderModifyForm(Traceability.Model.GD_WorkOrder workOrder)
        {
            InitializeComponent();
            editedOrder = workOrder;

            // The lists are loaded before any Text is set below. The text "id name" written here
            // is the format the save handler splits on its first space.
            Traceability.Reference.ProductManager.LoadIdName(dComboBoxProductInfo);
            Traceability.Reference.WorkTeamManager.LoadIdName(dComboBoxTeamInfo);

            // The line code shown comes from the settings, not from the order being edited.
            dTextBoxLineCode.Text = Program.ParSettings.LineCode;
            dTextBoxOrderSN.Text = workOrder.OrderSN;
            dTextBoxOrderNo.Text = workOrder.OrderNo;
            dTextBoxBatchNo.Text = workOrder.BatchNo;
            dComboBoxProductInfo.Text = workOrder.ProductCode + " " + workOrder.ProductName;
            dDtpProduceDate.Value = workOrder.ProduceDate;
            dDtpExpiredDate.Value = workOrder.ExpiredDate;
            dNudPlanNumber.Value = workOrder.PlanNumber;
            // The team text is set only when the order's team code is found. Otherwise the box
            // keeps its default text, and save rejects it until a team is picked.
            Traceability.Reference.WorkTeamInfo workTeam = Traceability.Reference.WorkTeamManager.SelectDataById(workOrder.TeamCode);
            if (workTeam != null && workTeam.Id != null)
            {
                dComboBoxTeamInfo.Text = workTeam.Id + " " + workTeam.Name;
            }
        }

        /// <summary>
        /// When there is an owner, the form copies the owner's background image and colour, made
        /// fully opaque by alpha 255. Without an owner it uses a fixed green.
        /// </summary>
        private void OrderModifyForm_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                BackColor = Color.FromArgb(255, Owner.BackColor);
                BackgroundImage = Owner.BackgroundImage;
            }
            else
            {
                BackColor = Color.FromArgb(48, 166, 106);
            }
        }

        #region 按钮事件

        private void DButtonSave_Click(object sender, EventArgs e)
        {
            #region 参数检查
            string orderSN = dTextBoxOrderSN.Text;
            string orderNo = dTextBoxOrderNo.Text;
            string batchNo = dTextBoxBatchNo.Text;
            // Split on spaces: "P001 Milk Powder" gives ["P001","Milk","Powder"]. Only element 0
            // is used, as the id. Text with no space gives one element and is rejected below.
            string[] productInfos = dComboBoxProductInfo.Text.Split(' ');
            string lineCode = dTextBoxLineCode.Text;
            DateTime produceDate = dDtpProduceDate.Value;
            DateTime expiredDate = dDtpExpiredDate.Value;
            string[] teamInfos = dComboBoxTeamInfo.Text.Split(' ');
            if (orderSN == "" || batchNo == "" || lineCode == "" || dComboBoxProductInfo.Text == "")
            {
                MessageBoxTips.Show("请填写正确的工单信息！");
                return;
            }
            if (productInfos.Length <= 1)
            {
                MessageBoxTips.Show("请选择正确的产品信息！");
                return;
            }
            Traceability.Reference.ProductInfo productInfo = Traceability.Reference.ProductManager.SelectDataById(productInfos[0]);
            if (productInfo == null || productInfo.Id == null)
            {
                MessageBoxTips.Show("选择的产品信息未找到数据！");
                return;
            }
            // Only the date parts are compared, so two values on the same day with different times
            // still count as equal.
            if (produceDate.Date == expiredDate.Date)
            {
                MessageBoxTips.Show("生产日期与有效日期不能为同一天！");
                return;
            }
            if (teamInfos.Length <= 1)
            {
                MessageBoxTips.Show("请选择正确的班组信息！");
                return;
            }
            Traceability.Reference.WorkTeamInfo teamInfo = Traceability.Reference.WorkTeamManager.SelectDataById(teamInfos[0]);
            if (teamInfo == null || teamInfo.Id == null)
            {
                MessageBoxTips.Show("选择的班组信息未找到数据！");
                return;
            }
            #endregion

            Traceability.BLL.GD_WorkOrder workOrderBLL = new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType);
            // The record is built from the form, while OrderState, HandleCount, ProduceType and
            // CreationDate keep the stored order's values. The line code is taken from the
            // settings, not from the text box.
            Traceability.Model.GD_WorkOrder workOrder = new Traceability.Model.GD_WorkOrder
            {
                OrderSN = orderSN,
                OrderNo = orderNo,
                BatchNo = batchNo,
                ProductCode = productInfo.Id,
                ProductName = productInfo.Name,
                PackingRatio = productInfo.RelationPackages,
                CreationDate = editedOrder.CreationDate,
                ProduceDate = produceDate,
                ExpiredDate = expiredDate,
                ProduceType = editedOrder.ProduceType,
                PlanNumber = Convert.ToInt32(dNudPlanNumber.Value),
                OrderState = editedOrder.OrderState,
                HandleCount = editedOrder.HandleCount,
                CompanyCode = Program.ParSettings.CompanyCode,
                FactoryCode = Program.ParSettings.FactoryCode,
                ShopCode = Program.ParSettings.ShopCode,
                LineCode = Program.ParSettings.LineCode,
                TeamCode = teamInfo.Id,
                OtherAttribute = ""
            };
            // The row is matched by OrderSN. The designer disables that text box, so the key stays
            // the one loaded from the original order.
            if (!workOrderBLL.UpdateModelByField(workOrder, new[] { "OrderSN" }))
            {
                MessageBoxTips.Show("更改工单信息失败！");
                return;
            }

            // With the form shown by ShowDialog, setting DialogResult closes it and hands the
            // result to the caller.
            DialogResult = DialogResult.OK;
        }

        private void DButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
