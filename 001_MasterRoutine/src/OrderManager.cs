/*
 * Keeps one shared order model and two forms in static fields, and builds a summary text that puts
 * the configured line code before the order's own text.
 */
using System.Text;

namespace MasterRoutine
{
    public class OrderManager
    {
        /// <summary>
        /// Static, so every caller reads and changes the same order that the summary shows.
        /// </summary>
        public static Traceability.OrderModel OrderInfo = new Traceability.OrderModel();
        public static OrderCheckedForm orderCheckedForm = new OrderCheckedForm();
        public static OrderManagerForm orderManagerForm = new OrderManagerForm(true, true);
        public static string OrderInfo_Show()
        {
            StringBuilder sb=new StringBuilder();
            sb.AppendLine("产线信息："+Program.ParSettings.LineCode);
            sb.AppendLine(OrderInfo.ToString());
            return sb.ToString();
        }
    }

    
}
