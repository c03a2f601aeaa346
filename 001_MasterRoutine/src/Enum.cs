/*
 * Defines enums that choose how box and case data are queried, deleted or updated, name the fields
 * a print layout can fill, and report startup state. Each member carries a Chinese Description
 * attribute as display text. Members take implicit values from 0 in declaration order, so
 * inserting or reordering members changes their numbers.
 */
using System.ComponentModel;

namespace MasterRoutine
{
    /// <summary>
    /// 数据查询格式
    /// </summary>
    public enum ESelectDataType
    {
        /// <summary>
        /// Three lookup keys for the same box and case records: box code (0), case code (1) or work
        /// order number (2).
        /// </summary>
        [Description("依据盒码查询盒箱数据")]
        SelectLv1Lv2DataByLv1Code,

        [Description("依据箱码查询盒箱数据")]
        SelectLv1Lv2DataByLv2Code,

        [Description("依据工单编号查询盒箱数据")]
        SelectLv1Lv2DataByOrderNo,
    }

    /// <summary>
    /// 数据删除格式
    /// </summary>
    public enum EDeleteDataType
    {
        [Description("在盒箱表中按盒码删除")]
        DeleteLv1Lv2TableByLv1Code,

        [Description("在盒箱表中按箱码删除")]
        DeleteLv1Lv2TableByLv2Code,

        /// <summary>
        /// A third key beside box and case codes: the single-item code.
        /// </summary>
        [Description("在盒箱表中按单只码删除")]
        DeleteLv1Lv2TableByBarCode,
    }

    /// <summary>
    /// 数据修改格式
    /// </summary>
    public enum EUpdateDataType
    {
        /// <summary>
        /// Only the box code or the case code can be replaced; there is no update by order number.
        /// </summary>
        [Description("从盒箱表中替换盒码")]
        UpdateLv1CodeFormLv1Lv2Table,

        [Description("从盒箱表中替换箱码")]
        UpdateLv2CodeFormLv1Lv2Table,
    }

    /// <summary>
    /// 打印空间数据格式
    /// </summary>
    public enum EPrinterDataType
    {
        [Description("箱码")]
        Lv2Code,

        [Description("带URL的箱码")]
        Lv2Code_URL,

        [Description("箱号")]
        Lv2Number,

        [Description("工单编号")]
        OrderNo,

        [Description("批次编号")]
        BatchNo,

        [Description("产品代码")]
        ProductCode,

        [Description("产品名称")]
        ProductName,

        [Description("生产日期")]
        ProductDate,

        [Description("有效日期")]
        ExpiredDate,

        [Description("公司代码")]
        CompanyCode,

        [Description("工厂代码")]
        FactoryCode,

        [Description("车间代码")]
        ShopCode,

        [Description("产线代码")]
        LineCode,

        /// <summary>
        /// TeamCode, value 13, has no counterpart in PrinterDataType.
        /// </summary>
        [Description("")]
        TeamCode,
    }
    /// <summary>
    /// 打印数据格式
    /// </summary>
    public enum PrinterDataType
    {
        /// <summary>
        /// Lines up with EPrinterDataType value for value from Lv2Code (0) to LineCode (12), but
        /// the date member here is named ProduceDate, so only number-based conversion matches it.
        /// </summary>
        [Description("箱码")]
        Lv2Code,

        [Description("带URL的箱码")]
        Lv2Code_URL,

        [Description("箱号")]
        Lv2Number,

        [Description("工单编号")]
        OrderNo,

        [Description("批次编号")]
        BatchNo,

        [Description("产品代码")]
        ProductCode,

        [Description("产品名称")]
        ProductName,

        [Description("生产日期")]
        ProduceDate,

        [Description("有效日期")]
        ExpiredDate,

        [Description("公司代码")]
        CompanyCode,

        [Description("工厂代码")]
        FactoryCode,

        [Description("车间代码")]
        ShopCode,

        [Description("产线代码")]
        LineCode,
    }
    
    /// <summary>
    /// 开机自启动状态枚举
    /// </summary>
    public enum StartupState
    {
        /// <summary>
        /// Values 0 to 2 are user-level states and values 3 and 4 come from group policy.
        /// </summary>
        Disabled,//被禁用
        DisabledByUser,//被用户手动禁用
        Enabled,//被用户手动启用
        DisabledByPolicy,//因为群体组策略被禁用
        EnabledByPolicy//因为群体组策略被启用
    }
}
