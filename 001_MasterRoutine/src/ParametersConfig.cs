/*
 * Defines the application's settings object, with each option's default given by its initializer.
 * Properties carry Category and Description attributes so that a property grid can group and label
 * them. Public fields without attributes hold order, protocol, hardware and printer state that a
 * property grid does not list. Other code here reads these values through Program.ParSettings:
 * WebserviceUrl for the product lookup during import, and Lv2ReplaceURL plus the company, factory,
 * shop and line codes when filling print variables.
 */
using Newtonsoft.Json;
using SmartNet;
using SmartNet.Machine;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Traceability;

namespace MasterRoutine
{
    public class ParametersConfig:SettingsBase<ParametersConfig>
    {
        /// <summary>
        /// Each ratio is numbers joined by colons; both defaults run from the largest count down to
        /// 1.
        /// </summary>
        [Category("OrderInfo")]
        [Description("自定义产品包装比例。")]
        public string[] ProductScales { get; set; } = new string[] { "100:10:1", "10:1" };

        [Category("Devices")]
        [Description("保存设置后是否重启软件。")]
        public bool ReStartEnable { get; set; } = false;

        /// <summary>
        /// A plain field rather than a property, so a property grid shows no entry for it. It
        /// starts as a new OrderModel.
        /// </summary>
        public OrderModel OrderInfo = new OrderModel();

        [Category("ParaMeters")]
        [Description("默认参考参数。")]
        public HardwarePara DefaultPara { get; set; }

        [Category("Modules")]
        [Description("二级三级关联启用状态。")]
        public bool Lv2Lv3Enable { get; set; }

        [Category("Modules")]
        [Description("一级二级关联启用状态。")]
        public bool Lv1Lv2Enable { get; set; } = true;

        [Category("Modules")]
        [Description("三级四级关联启用状态。")]
        public bool Lv3Lv4Enable { get; set; }

        [Category("Modules")]
        [Description("四级五级关联启用状态。")]
        public bool Lv4Lv5Enable { get; set; } = true;

        [Category("Modules")]
        [Description("生产计数功能启用钻沟通。")]
        public bool QuantityEnable { get; set; } = false;

        /// <summary>
        /// The DefaultValue attribute matches the initializer, so both give true.
        /// </summary>
        [Category("Paths")]
        [DefaultValue(true)]        
        [Description("失败图片保存。")]
        public bool FailPictureEnable { get; set; } = true;

        [Category("Interface")]
        [Description("数据验证平台。")]
        public bool CheckCloudFlag { get; set; } = false;

        [Category("Interface")]
        [Description("数据自动上传。")]
        public bool AutoUploadFlag { get; set; } = false;

        public string ClearDataFlag = "";

        [Category("Information")]
        [Description("自动清理天数，自动备份清理数据第几天前的数据。")]
        public int ClearDataDays { get; set; } = 2;

        [Category("Information")]
        [Description("公司代码。")]
        public string CompanyCode { get; set; } = "C01";

        [Category("Information")]
        [Description("工厂代码。")]
        public string FactoryCode { get; set; } = "GC01";

        [Category("Information")]
        [Description("工厂名称。")]
        public string FactoryName { get; set; } = "示例工厂";

        [Category("Information")]
        [Description("车间代码。")]
        public string ShopCode { get; set; } = "CJ01";

        [Category("Information")]
        [Description("产线代码。")]
        public string LineCode { get; set; } = "CX01";

        /// <summary>
        /// Each of the six protocol fields is initialised by its own call to
        /// ProtocolModel.GetPresets.
        /// </summary>
        public ProtocolModel PmSBC = ProtocolModel.GetPresets();
        public ProtocolModel PmPLC = ProtocolModel.GetPresets();
        public ProtocolModel PmPPI = ProtocolModel.GetPresets();
        public ProtocolModel PmSCA = ProtocolModel.GetPresets();
        public ProtocolModel PmScanner = ProtocolModel.GetPresets();
        public ProtocolModel PmScanLv2 = ProtocolModel.GetPresets();
        /// <summary>
        /// Printer fields are plain fields, so a property grid does not show them; the name and
        /// mode start empty.
        /// </summary>
        public bool Printer12Lv2Enable = true;
        public string Printer12Lv2Name = "";
        public string Printer12Lv2Mode = "";

        /// <summary>
        /// The hardware list starts from HardwarePara.GetPresetsList, and SelectedData starts as
        /// Default.
        /// </summary>
        public List<HardwarePara> HardwareList=HardwarePara.GetPresetsList();
        public string SelectedData = "Default";

        /// <summary>
        /// The constructor body runs after every field and property initializer, so any value that
        /// ApplyDefaultPropertyValues assigns replaces the initializer's value.
        /// </summary>
        public ParametersConfig()
        {
            Extensions.ApplyDefaultPropertyValues(this);
        }

        /// <summary>
        /// ImportData passes this address to the product-code lookup for a code package.
        /// </summary>
        [Category("Interface")]
        [Description("数据上传地址。")]
        public string WebserviceUrl { get; set; } = "http://trace.example";

        [Category("Interface")]
        [Description("Ping服务地址。")]
        public string PingAddress { get; set; } = "www.baidu.com";

        [Category("Modules")]
        [Description("进行预关联的产品代码。")]
        public string[] LevelProducts { get; set; } = new string[] { "TZE019983-1K" };

        [Category("Sound")]
        [DefaultValue(false)]
        [Description("启用/禁用自定义提示声音。")]
        public bool UseCustomTipsSound { get; set; } = false;

        [Category("Sound")]
        [Description("自定义提示声音配置。")]
        public List<SoundSetting> UseCustomSoundSetting { get; set; } = SoundSetting.GetPresetsList();

        [Category("Validation Rules")]
        [Description("重码验证临时队列最大数量。")]
        public int CheckLinRecords { get; set; } = 100;

        /// <summary>
        /// The history limit sets the base of the memory limit below.
        /// </summary>
        [Category("Validation Rules")]
        [Description("重码验证历史队列最大数量。")]
        public int CheckMinRecords { get; set; } = 500000;

        /// <summary>
        /// The default memory limit is the history limit plus 1000: 500000 + 1000 = 501000.
        /// </summary>
        [Category("Validation Rules")]
        [Description("重码验证内存队列最大数量。")]
        public int CheckMaxRecords { get; set; } = 501000;

        [Category("Validation Rules")]
        [Description("启用一级码重码验证功能。")]
        public bool Lv1CheckEnable { get; set; } = true;

        [Category("Validation Rules")]
        [Description("一级码网址前缀。")]
        public string Lv1ReplaceURL { get; set; } = "127.0.0.1";

        [Category("Validation Rules")]
        [Description("一级码分割字符。")]
        public char Lv1SplitChar { get; set; } = '/';

        [Category("Validation Rules")]
        [Description("一级码长度。")]
        public int Lv1CodeLength { get; set; } = 20;

        [Category("Validation Rules")]
        [Description("启用二级码重码验证功能。")]
        public bool Lv2CheckEnable { get; set; } = true;

        [Category("Validation Rules")]
        [Description("二级码网址前缀。")]
        public string Lv2ReplaceURL { get; set; } = "127.0.0.1";

        [Category("Validation Rules")]
        [Description("二级码分割字符。")]
        public char Lv2SplitChar { get; set; } = '/';

        [Category("Validation Rules")]
        [Description("二级码长度。")]
        public int Lv2CodeLength { get; set; } = 20;

        /// <summary>
        /// Starts with the thirteen enabled presets that PrinterDataHelper.GetPresets builds.
        /// </summary>
        [Category("Printer")]
        [Description("打印机变量配置。")]
        public PrinterVariable[] PrinterVariables { get; set; } = PrinterDataHelper.GetPresets();

        [Category("Printer")]
        [Description("打印机模板配置。")]
        public List<ControlTemplate> Templates { get; set; } = new List<ControlTemplate>();
    }
}
