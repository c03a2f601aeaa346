// Stand-in for SmartNet.ObjectExtensions (the maker's shared library): an entity's properties as form fields.
namespace SmartNet
{
    using System.Collections.Generic;

    public static partial class ObjectExtensions
    {
        /// <summary>
        /// Public readable properties by name, their values as text; null values are left out.
        /// </summary>
        public static Dictionary<string, string> EntityToDictionary(this object entity)
        {
            var dictionary = new Dictionary<string, string>();
            foreach (var property in entity.GetType().GetProperties())
            {
                var value = property.CanRead && property.GetIndexParameters().Length == 0 ? property.GetValue(entity, null) : null;
                if (value != null)
                    dictionary[property.Name] = value.ToString();
            }
            return dictionary;
        }
    }
}
