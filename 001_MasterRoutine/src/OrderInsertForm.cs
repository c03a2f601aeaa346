/*
 * Collects a new work order in a modal dialog. The constructor fills in default values and loads
 * the product and team lists. Load copies the owner's colours and preselects the first team. Save
 * runs its checks in a fixed order, and any failure shows a message and returns with the form
 * still open. It then resolves the chosen product and team and inserts a GD_WorkOrder, setting
 * DialogResult to OK only when the insert succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;
using SmartNet;
using Traceability.Model;
using Traceability.BLL;

namespace MasterRoutine
{
    public partial class OrderInsertForm : FormBase
    {
        public OrderInsertForm()
        {
            InitializeComponent();

            // The serial is a GUID in upper case with its dashes removed, so it is 32 hex
            // characters. It is made once per form instance, and the designer disables this box so
            // the user cannot edit it.
            this.dTextBoxOrderSN.Text = Guid.NewGuid().ToString().ToUpper().Replace("-", "");            //工单序列，默认值
            this.dTextBoxLineCode.Text = Program.ParSettings.LineCode;                                    //生产线号，默认值

            // The save handler treats the text before the first space of each selected item as the
            // record id, so entries loaded here must keep that id-first format.
            Traceability.Reference.ProductManager.LoadIdName(dComboBoxProductInfo, "", false);            //加载产品数据
            Traceability.Reference.WorkTeamManager.LoadIdName(dComboBoxTeamInfo, "", false);              //加载班组数据
        }

        private void OrderInsertForm_Load(object sender, EventArgs e)
        {
            if (this.Owner != null)
            {
                // Passing alpha 255 with the owner's colour keeps its RGB but forces full opacity,
                // so a translucent owner colour is not carried over.
                this.BackColor = Color.FromArgb(255, Owner.BackColor);
                this.BackgroundImage = Owner.BackgroundImage;
            }
            else
            {
                this.BackColor = Color.FromArgb(48, 166, 106);                   //设置窗口颜色  
            }

            //默认选择班组数据中的第一条数据
            if (dComboBoxTeamInfo.Items.Count > 0)
            {
                // The count guard matters because setting SelectedIndex to 0 on an empty list
                // throws ArgumentOutOfRangeException.
                dComboBoxTeamInfo.SelectedIndex = 0;
            }
        }

        //工单  --> 保存
        private void DButtonSave_Click(object sender, EventArgs e)
        {
            // Only exact empty strings are rejected here; the order number is not among the
            // required fields.
            if (dTextBoxOrderSN.Text == "" || dTextBoxBatchNo.Text == "" || dTextBoxLineCode.Text == "" || dComboBoxProductInfo.Text == "")
            {
                MessageBoxTips.Show("请填写正确的工单信息！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //工单序列检查是否已经存在
            if (new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType).GetNumByOrderSN(dTextBoxOrderSN.Text) > 0)
            {
                // The serial never changes during this form's lifetime, so saving again would hit
                // the same duplicate; reopening the form generates a new one.
                MessageBoxTips.Show("此工单序列已经存在工单表中,请退出此窗体重新进入！" + this.dTextBoxOrderSN.Text, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //产品选择检查
            string[] arr = dComboBoxProductInfo.Text.Split(' ');
            // For example, "P001 Widget" splits into ["P001", "Widget"] and passes, while "P001"
            // alone gives one element and is rejected.
            if (arr.Length <= 1)
            {
                MessageBoxTips.Show("请选择正确的产品信息！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //查找产品数据当前选择的数据
            Traceability.Reference.ProductInfo productInfo = Traceability.Reference.ProductManager.SelectDataById(arr[0]);
            // The lookup counts as a miss when either no object comes back or the object comes
            // back without an Id.
            if (productInfo == null || productInfo.Id == null)
            {
                MessageBoxTips.Show("选择的产品信息未找到数据！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //检查生产日期与有效日期是否相同
            if (dDtpProduceDate.Value.Date == dDtpExpiredDate.Value.Date)
            {
                // Only the date parts are compared, so the times of day chosen in the pickers do
                // not affect this check.
                MessageBoxTips.Show("生产日期与有效日期不能为同一天！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //班组选择检查
            arr = this.dComboBoxTeamInfo.Text.Split(' ');
            // The team text is checked in the same way as the product text, with its id before the
            // first space.
            if (arr.Length <= 1)
            {
                MessageBoxTips.Show("请选择正确的班组信息！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //查找班组数据当前选择的数据
            Traceability.Reference.WorkTeamInfo teamInfo = Traceability.Reference.WorkTeamManager.SelectDataById(arr[0]);
            if (teamInfo == null || teamInfo.Id == null)
            {
                MessageBoxTips.Show("选择的班组信息未找到数据！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //工单信息
            Traceability.Model.GD_WorkOrder workOrder = new Traceability.Model.GD_WorkOrder() {

                OrderSN = this.dTextBoxOrderSN.Text,                              //工单序列
                OrderNo = this.dTextBoxOrderNo.Text,                              //工单编号
                BatchNo = this.dTextBoxBatchNo.Text,                              //批次编号
                ProductCode = productInfo.Id,                                     //产品编码
                ProductName = productInfo.Name,                                   //产品名称
                PackingRatio = productInfo.RelationPackages,                      //打包系数
                CreationDate = DateTime.Now,                                      //创建日期
                ProduceDate = dDtpProduceDate.Value,                              //生产日期
                ExpiredDate = dDtpExpiredDate.Value,                              //有效日期
                ProduceType = 0,                                                  //生产类型：正常生产[0]，生产返工[1]
                PlanNumber = Convert.ToInt32(dNudPlanNumber.Value),               //计划数量
                OrderState = 0,                                                   //初始值为0 工单状态，1 解析工单，2读取序列，3检查序列，4 发送序列，5 上传信息，6下载信息，7完成 8暂停 -1异常
                HandleCount = 0,                                                  //处理数量
                CompanyCode = Program.ParSettings.CompanyCode,                    //公司编码
                FactoryCode = Program.ParSettings.FactoryCode,                    //工厂编码
                ShopCode = Program.ParSettings.ShopCode,                          //车间编码
                LineCode = Program.ParSettings.LineCode,                          //产线编码
                TeamCode = teamInfo.Id,                                           //班组编码               
                OtherAttribute = ""                                               //其他属性                                    
            };

            //新增数据库信息
            if (!new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType).Add(workOrder))
            {
                // When Add returns false the form stays open with all entered values intact, so
                // the user can retry.
                MessageBoxTips.Show("新增工单信息失败！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Assigning DialogResult on a modal form closes it, and ShowDialog returns this value
            // to the caller.
            this.DialogResult = DialogResult.OK;   //关闭窗体
        }

        //工单  --> 取消
        private void DButtonCancel_Click(object sender, EventArgs e)
        {
            // Returns Cancel to the caller without writing anything.
            this.DialogResult = DialogResult.Cancel;   //关闭窗体
        }
    }
}
