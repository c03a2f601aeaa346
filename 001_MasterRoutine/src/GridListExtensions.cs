using System;
using System.Drawing;
using DSkin.Controls;

namespace MasterRoutine
{
    /// <summary>
    /// 表格数据显示
    /// </summary>
    public static class GridListExtensions
    {
        /// <summary>
        /// Adds one row holding datas (one value a column) in foreColor, on the grid's UI thread, so
        /// the device threads can call it.
        /// </summary>
        public static void InvokeData(this DSkinGridList grid, string[] datas, Color foreColor)
        {
            if (grid.InvokeRequired)
            {
                grid.Invoke((Action)delegate
                {
                    InvokeData(grid, datas, foreColor);
                });
                return;
            }
            grid.Rows.Add(datas).ForeColor = foreColor;
        }
    }
}
