/*
 * Holds process-wide production counters in public static fields that any code may read or change
 * directly. There is no instance state. Clear resets the scan, box, case and goods counts as a
 * group.
 */
namespace MasterRoutine.SpaceRelation
{
    public class CounterInfo
    {
        public static int GoodsCounter = 0;
        public static int Lv1_Counter = 0;
        public static int Lv2_Counter = 0;
        public static int Lv2Lv1_Counter = 0;
 
        /// <summary>
        /// 原小箱码扫码数量,总数量
        /// </summary>
        public static int Scan12Lv1AllCounter = 0;

        /// <summary>
        /// 原小箱码扫码数量,OK数量
        /// </summary>
        public static int Scan12Lv1_OKCounter = 0;

        /// <summary>
        /// 原小箱码扫码数量,NG数量
        /// </summary>
        public static int Scan12Lv1_NGCounter = 0;

        /// <summary>
        /// 打印机计数器
        /// </summary>
        public static int Printer_Counter = 0;

        /// <summary>
        /// Printer switch flag. Clear does not touch it, so it keeps its value across a counter
        /// reset.
        /// </summary>
        public static bool PrinterEnable = true;

        /// <summary>
        /// 原大箱码扫码数量,总数量
        /// </summary>
        public static int Scan12Lv2AllCounter = 0;

        /// <summary>
        /// 原大箱码扫码数量,NG数量
        /// </summary>
        public static int Scan12Lv2_NGCounter = 0;

        /// <summary>
        /// 清零
        /// </summary>
        public static void Clear()
        {
            // Printer_Counter and PrinterEnable are not reset here, so the printer count and
            // printer switch outlive a reset.
            GoodsCounter = 0;
            CounterInfo.Scan12Lv1AllCounter = 0;
            CounterInfo.Scan12Lv1_OKCounter = 0;
            CounterInfo.Scan12Lv1_NGCounter = 0;
            CounterInfo.Lv1_Counter = 0;
            CounterInfo.Lv2_Counter = 0;
            CounterInfo.Lv2Lv1_Counter = 0;
            CounterInfo.Scan12Lv1AllCounter = 0;
            CounterInfo.Scan12Lv1_NGCounter = 0;
            CounterInfo.Scan12Lv2AllCounter = 0;
            CounterInfo.Scan12Lv2_NGCounter = 0;
        }
    }
}
