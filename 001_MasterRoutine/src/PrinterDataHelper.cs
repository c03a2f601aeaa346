/*
 * Builds the name-to-text map that fills print variables for one box code. GetPresets supplies the
 * default variable list. Each GetPrintDatas overload walks the enabled variables and chooses a
 * value by each variable's Type. It draws on the box code, its number, the order data, and the URL
 * prefix and site codes in Program.ParSettings. It stores each value under the variable's Name.
 * The three overloads differ only in where the order fields come from: a GD_WorkOrder, an
 * OrderModel or separate arguments.
 */
using SmartNet;
using System;
using System.Collections.Generic;
using System.Linq;
using Traceability;
using Traceability.Model;

namespace MasterRoutine
{
    public class PrinterDataHelper
    {
        /// <summary>
        /// Returns a new variable identical to the first entry of GetPresets: the plain box code,
        /// enabled and without a format.
        /// </summary>
        public static PrinterVariable GetPreset()
        {
            return new PrinterVariable()
            {
                Name = "Lv2Code",
                Type = PrinterDataType.Lv2Code,
                Enable = true,
                Format = "",
                Description = "箱码变量"
            };
        }
        /// <summary>
        /// Builds a new array on every call, so callers may edit the result without affecting later
        /// calls. It holds thirteen enabled variables, one per data type listed, each named after
        /// its Type. Only the two date entries have a format, yyyy-MM-dd.
        /// </summary>
        public static PrinterVariable[] GetPresets()
        {
            PrinterVariable[] presets = new PrinterVariable[]
            {
                new PrinterVariable()
                {
                    // This Name becomes the dictionary key in GetPrintDatas, so enabled names must
                    // be unique within one array.
                    Name = "Lv2Code",
                    Type = PrinterDataType.Lv2Code,
                    Enable = true,
                    Format = "",
                    Description = "箱码变量"
                },
                new PrinterVariable()
                {
                    Name = "Lv2Code_URL",
                    Type = PrinterDataType.Lv2Code_URL,
                    Enable = true,
                    Format = "",
                    Description = "带URL的箱码变量"
                },
                new PrinterVariable()
                {
                    Name = "Lv2Number",
                    Type = PrinterDataType.Lv2Number,
                    Enable = true,
                    Format = "",
                    Description = "此箱编号"
                },
                new PrinterVariable()
                {
                    Name = "OrderNo",
                    Type = PrinterDataType.OrderNo,
                    Enable = true,
                    Format = "",
                    Description = "工单编号"
                },
                new PrinterVariable()
                {
                    Name = "BatchNo",
                    Type = PrinterDataType.BatchNo,
                    Enable = true,
                    Format = "",
                    Description = "批次编号"
                },
                new PrinterVariable()
                {
                    Name = "ProductCode",
                    Type = PrinterDataType.ProductCode,
                    Enable = true,
                    Format = "",
                    Description = "产品代码"
                },
                new PrinterVariable()
                {
                    Name = "ProductName",
                    Type = PrinterDataType.ProductName,
                    Enable = true,
                    Format = "",
                    Description = "产品名称"
                },
                new PrinterVariable()
                {
                    Name = "ProduceDate",
                    Type = PrinterDataType.ProduceDate,
                    Enable = true,
                    Format = "yyyy-MM-dd",
                    Description = "生产日期"
                },
                new PrinterVariable()
                {
                    Name = "ExpiredDate",
                    Type = PrinterDataType.ExpiredDate,
                    Enable = true,
                    Format = "yyyy-MM-dd",
                    Description = "有效日期"
                },
                new PrinterVariable()
                {
                    Name = "CompanyCode",
                    Type = PrinterDataType.CompanyCode,
                    Enable = true,
                    Format = "",
                    Description = "公司代码"
                },
                new PrinterVariable()
                {
                    Name = "FactoryCode",
                    Type = PrinterDataType.FactoryCode,
                    Enable = true,
                    Format = "",
                    Description = "工厂代码"
                },
                new PrinterVariable()
                {
                    Name = "ShopCode",
                    Type = PrinterDataType.ShopCode,
                    Enable = true,
                    Format = "",
                    Description = "车间代码"
                },
                new PrinterVariable()
                {
                    Name = "LineCode",
                    Type = PrinterDataType.LineCode,
                    Enable = true,
                    Format = "",
                    Description = "产线代码"
                }
            };
            return presets;
        }

        /// <summary>
        /// Disabled variables are skipped and get no key in the result. A null variables array
        /// makes Where throw ArgumentNullException before anything is built.
        /// </summary>
        public static Dictionary<string, string> GetPrintDatas(PrinterVariable[] variables,
            GD_WorkOrder workOrder,string code,string number)
        {
            Dictionary<string, string> Result = new Dictionary<string, string>();
            foreach (var item in variables.Where(v => v.Enable))
            {
                // A Type with no matching case keeps this empty string, and the variable is still
                // added under its Name.
                string value = "";
                switch (item.Type)
                {
                    case PrinterDataType.Lv2Code:
                        value = code;
                        break;
                    case PrinterDataType.Lv2Code_URL:
                        value = Program.ParSettings.Lv2ReplaceURL + code;
                        break;
                    case PrinterDataType.Lv2Number:
                        // Pads to at least three characters with zeros: 7 gives 007, 42 gives 042,
                        // and 1234 stays 1234. number must not be null while a Lv2Number variable
                        // is enabled.
                        value = number.PadLeft(3, '0');
                        break;
                    case PrinterDataType.OrderNo:
                        value = workOrder.OrderNo;
                        break;
                    case PrinterDataType.BatchNo:
                        value = workOrder.BatchNo;
                        break;
                    case PrinterDataType.ProductCode:
                        value = workOrder.ProductCode;
                        break;
                    case PrinterDataType.ProductName:
                        value = workOrder.ProductName;
                        break;
                    case PrinterDataType.ProduceDate:
                        // A non-empty Format is passed to DateTime.ToString, so yyyy-MM-dd gives a
                        // four-digit year, month and day joined by hyphens. An empty Format uses
                        // the current culture's default date-and-time text. In both cases the
                        // production-date label comes first.
                        if (item.Format != "")
                        {
                            value = "生产日期:" + workOrder.ProduceDate.ToString(item.Format);
                        }
                        else
                        {
                            value = "生产日期:" + workOrder.ProduceDate.ToString();
                        }
                        break;
                    case PrinterDataType.ExpiredDate:
                        // Description works as a switch here. The exact text None prints the bare
                        // date. Any other description, including the preset's, puts the expiry
                        // label in front.
                        if (item.Description == "None")
                        {
                            if (item.Format != "")
                            {
                                value = workOrder.ExpiredDate.ToString(item.Format);
                            }
                            else
                            {
                                value = workOrder.ExpiredDate.ToString();
                            }
                            
                        }
                        else
                        {
                            if (item.Format != "")
                            {
                                value = "限期使用日期:" + workOrder.ExpiredDate.ToString(item.Format);
                            }
                            else
                            {
                                value = "限期使用日期:" + workOrder.ExpiredDate.ToString();
                            }
                        }
                        break;
                    case PrinterDataType.CompanyCode:
                        // The site codes are read from Program.ParSettings on each call, so a
                        // settings change takes effect the next time a map is built.
                        value = Program.ParSettings.CompanyCode;
                        break;
                    case PrinterDataType.FactoryCode:
                        value = Program.ParSettings.FactoryCode;
                        break;
                    case PrinterDataType.ShopCode:
                        value = Program.ParSettings.ShopCode;
                        break;
                    case PrinterDataType.LineCode:
                        value = Program.ParSettings.LineCode;
                        break;
                }
                // A second enabled variable with the same Name makes Dictionary.Add throw
                // ArgumentException, and no map is returned.
                Result.Add(item.Name, value);
            }
            return Result;
        }

        /// <summary>
        /// Same mapping as the GD_WorkOrder overload, except that ProductCode and ProductName take
        /// the order model's PRODUCT_ID and PRODUCT_NAME.
        /// </summary>
        public static Dictionary<string, string> GetPrintDatas(PrinterVariable[] variables, OrderModel orderInfo, string code, string number)
        {
            Dictionary<string, string> Result = new Dictionary<string, string>();
            // Only the Enable flag decides inclusion; Type and Format are not checked before the
            // switch.
            foreach (var item in variables.Where(v => v.Enable))
            {
                string value = "";
                switch (item.Type)
                {
                    case PrinterDataType.Lv2Code:
                        value = code;
                        break;
                    case PrinterDataType.Lv2Code_URL:
                        value = Program.ParSettings.Lv2ReplaceURL + code;
                        break;
                    case PrinterDataType.Lv2Number:
                        // The padding works on text, so a non-digit number is padded the same way:
                        // ab gives 0ab.
                        value = number.PadLeft(3, '0');
                        break;
                    case PrinterDataType.OrderNo:
                        value = orderInfo.OrderNo;
                        break;
                    case PrinterDataType.BatchNo:
                        value = orderInfo.BatchNo;
                        break;
                    case PrinterDataType.ProductCode:
                        // The order model's PRODUCT_ID, not a field named ProductCode, fills the
                        // ProductCode variable.
                        value = orderInfo.PRODUCT_ID;
                        break;
                    case PrinterDataType.ProductName:
                        value = orderInfo.PRODUCT_NAME;
                        break;
                    case PrinterDataType.ProduceDate:
                        if (item.Format != "")
                        {
                            value = "生产日期:" + orderInfo.ProduceDate.ToString(item.Format);
                        }
                        else
                        {
                            value = "生产日期:" + orderInfo.ProduceDate.ToString();
                        }
                        break;
                    case PrinterDataType.ExpiredDate:
                        // With Description None and Format yyyy-MM-dd, the value is only the
                        // formatted expiry date with no label.
                        if (item.Description == "None")
                        {
                            if (item.Format != "")
                            {
                                value = orderInfo.ExpiredDate.ToString(item.Format);
                            }
                            else
                            {
                                value = orderInfo.ExpiredDate.ToString();
                            }
                        }
                        else
                        {
                            if (item.Format != "")
                            {
                                value = "限期使用日期:" + orderInfo.ExpiredDate.ToString(item.Format);
                            }
                            else
                            {
                                value = "限期使用日期:" + orderInfo.ExpiredDate.ToString();
                            }
                        }
                        break;
                    case PrinterDataType.CompanyCode:
                        // The company code comes from settings, not from the order model, even
                        // though an order is passed in.
                        value = Program.ParSettings.CompanyCode;
                        break;
                    case PrinterDataType.FactoryCode:
                        value = Program.ParSettings.FactoryCode;
                        break;
                    case PrinterDataType.ShopCode:
                        value = Program.ParSettings.ShopCode;
                        break;
                    case PrinterDataType.LineCode:
                        value = Program.ParSettings.LineCode;
                        break;
                }
                // Returns an empty map when the array has no enabled variables.
                Result.Add(item.Name, value);
            }
            return Result;
        }


        /// <summary>
        /// Same mapping from loose values.
        /// </summary>
        public static Dictionary<string, string> GetPrintDatas(PrinterVariable[] variables,
            string code, string number, string orderNo, 
            string batchNo,string productId, string productName,
            DateTime produceDate, DateTime expiredDate)
        {
            // No order object is read here: every order value comes from the arguments, while the
            // URL prefix and the site codes still come from Program.ParSettings.
            Dictionary<string, string> Result = new Dictionary<string, string>();
            foreach (var item in variables.Where(v => v.Enable))
            {
                string value = "";
                switch (item.Type)
                {
                    case PrinterDataType.Lv2Code:
                        value = code;
                        break;
                    case PrinterDataType.Lv2Code_URL:
                        value = Program.ParSettings.Lv2ReplaceURL + code;
                        break;
                    case PrinterDataType.Lv2Number:
                        // As in the other overloads, number is padded to at least three
                        // characters.
                        value = number.PadLeft(3, '0');
                        break;
                    case PrinterDataType.OrderNo:
                        value = orderNo;
                        break;
                    case PrinterDataType.BatchNo:
                        value = batchNo;
                        break;
                    case PrinterDataType.ProductCode:
                        value = productId;
                        break;
                    case PrinterDataType.ProductName:
                        value = productName;
                        break;
                    case PrinterDataType.ProduceDate:
                        // The production date always carries its label; unlike the expiry date, no
                        // Description value removes it.
                        if (item.Format != "")
                        {
                            value = "生产日期:" + produceDate.ToString(item.Format);
                        }
                        else
                        {
                            value = "生产日期:" + produceDate.ToString();
                        }
                        break;
                    case PrinterDataType.ExpiredDate:
                        if (item.Description == "None")
                        {
                            // Only the exact Description text None gets here; any other text, even
                            // a null Description, takes the labelled branch.
                            if (item.Format != "")
                            {
                                value = expiredDate.ToString(item.Format);
                            }
                            else
                            {
                                value = expiredDate.ToString();
                            }
                        }
                        else
                        {
                            if (item.Format != "")
                            {
                                value = "限期使用日期:" + expiredDate.ToString(item.Format);
                            }
                            else
                            {
                                value = "限期使用日期:" + expiredDate.ToString();
                            }
                        }
                        break;
                    case PrinterDataType.CompanyCode:
                        // The four site-code cases read the same settings values in all three
                        // overloads, so one edit in settings changes every printed map.
                        value = Program.ParSettings.CompanyCode;
                        break;
                    case PrinterDataType.FactoryCode:
                        value = Program.ParSettings.FactoryCode;
                        break;
                    case PrinterDataType.ShopCode:
                        value = Program.ParSettings.ShopCode;
                        break;
                    case PrinterDataType.LineCode:
                        value = Program.ParSettings.LineCode;
                        break;
                }
                Result.Add(item.Name, value);
            }
            return Result;
        }
    }
}
