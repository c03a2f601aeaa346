/*
 * Lists the two lookup directions for checking code data: box code to case code, and case code to
 * box code.
 */
namespace MasterRoutine
{
    /// <summary>
    /// 数据验证方法
    /// </summary>
    public enum ECheckDataType
    {

        [System.ComponentModel.Description("依据盒码查询箱码")]
        SelectLv2CodeDataByLv1Code = 0,
        [System.ComponentModel.Description("依据箱码查询盒码")]
        SelectLv1CodeDataByLv2Code = 1
    }

}
