/*
 * One print variable: GetPrintDatas stores its value under Name, picks it by Type, skips it unless
 * Enable is set, and formats dates with Format.
 */
using SmartNet;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MasterRoutine
{
    public class PrinterVariable
    {
        [Description("名称")]
        public string Name { get; set; }
        [Description("类型")]
        public PrinterDataType Type { get; set; }
        [Description("状态")]
        public bool Enable { get; set; }
        [Description("格式")]
        public string Format { get; set; }
        [Description("描述")]
        public string Description { get; set; }
    }
}
