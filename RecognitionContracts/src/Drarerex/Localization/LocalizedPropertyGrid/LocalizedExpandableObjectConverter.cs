/*
 * Expands an object in a property grid and swaps each of its properties for a localized descriptor
 * from LocalizedPluginSetting where one exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Drarerex.Localization.LocalizedPropertyGrid
{
    public class LocalizedExpandableObjectConverter : ExpandableObjectConverter
    {
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            var properies = base.GetProperties(context, value, attributes);
            var descriptors = new List<PropertyDescriptor>(properies.Count);
            foreach (PropertyDescriptor prop in properies)
            {
                var descriptor = LocalizedPluginSetting.CreatePropertyDescriptor(prop);
                // A null result, from no reader being set up or no matching entry, keeps the
                // original descriptor.
                descriptors.Add(descriptor ?? prop);
            }

            return new PropertyDescriptorCollection(descriptors.ToArray(), true);
        }
    }
}
