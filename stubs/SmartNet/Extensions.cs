// Stand-in for SmartNet.Extensions (the maker's extension methods): only the members the program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace SmartNet
{
    public static class Extensions
    {
        /// <summary>
        /// Sets every property that carries a DefaultValue attribute to that value.
        /// </summary>
        public static void ApplyDefaultPropertyValues(object self)
        {
            foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(self))
            {
                if (prop.Attributes[typeof(DefaultValueAttribute)] is DefaultValueAttribute attr && !prop.IsReadOnly)
                {
                    prop.SetValue(self, attr.Value);
                }
            }
        }

        public static bool IsValidIndex<T>(this IList<T> list, int index)
        {
            return list != null && index >= 0 && index < list.Count;
        }

        /// <summary>
        /// The Description attribute of an enum member, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi != null && fi.GetCustomAttribute(typeof(DescriptionAttribute)) is DescriptionAttribute attr)
            {
                return attr.Description;
            }
            return value.ToString();
        }

        /// <summary>
        /// Shows, restores and brings the form to the front.
        /// </summary>
        public static void ForceActivate(this Form form)
        {
            if (!form.IsDisposed)
            {
                if (!form.Visible)
                {
                    form.Show();
                }
                if (form.WindowState == FormWindowState.Minimized)
                {
                    form.WindowState = FormWindowState.Normal;
                }
                form.BringToFront();
                form.Activate();
            }
        }
    }
}
