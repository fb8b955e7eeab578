/*
 * Two Oracle detail classes are property bags whose Category, DisplayName and ReadOnly attributes
 * set how a TypeDescriptor-based grid shows them. RowWrapper shows one DataRow's columns as
 * properties: it finds the row's DataRowView, and its type converter turns each column descriptor
 * of that view into a RowWrapperDescriptor, skipping names listed in Exclude. Each descriptor
 * forwards reads, writes and resets to the inner column descriptor against the wrapped
 * DataRowView. Exclude is read each time properties are requested, so names added after
 * construction take effect on the next request.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.ComponentModel;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        public partial class DBObjectDetails
        {
            public partial class ORACLEObjectDetails
            {
                public partial class AllOtherObjectDetails : IObjectDetails
                {
                    /// <summary>
                    /// Display names differ from property names: Type shows as "Reference Type"
                    /// while Referenced_Type shows as "Type". ReadOnly(true) stops editing in a
                    /// property grid.
                    /// </summary>
                    [Category("General"), DisplayName("Reference Type"), ReadOnly(true)]
                    public string Type { get; set; }

                    [Category("General"), DisplayName("Owner"), ReadOnly(true)]
                    public string Referenced_Owner { get; set; }

                    [Category("General"), DisplayName("Name"), ReadOnly(true)]
                    public string Referenced_Name { get; set; }

                    [Category("General"), DisplayName("Type"), ReadOnly(true)]
                    public string Referenced_Type{get;set;}

                    [Category("General"), DisplayName("Link Name"), ReadOnly(true)]
                    public string Referenced_link_Name { get; set; }

                    [Category("General"), DisplayName("Schema ID"), ReadOnly(true)]
                    public string SchemaID { get; set; }

                    [Category("General"), DisplayName("Dependency Type"), ReadOnly(true)]
                    public string Dependency_Type { get; set; }

                }

                /// <summary>
                /// Follows the same pattern: read-only string properties grouped under "General".
                /// </summary>
                public class AllTableViewObjectDetails : IObjectDetails
                {
                    [Category("General"), DisplayName("Referenced Table"), ReadOnly(true)]
                    public string Referenced_Table { get; set; }

                    [Category("General"), DisplayName("Referenced Owner"), ReadOnly(true)]
                    public string Referenced_Owner { get; set; }

                    [Category("General"), DisplayName("Referenced By"), ReadOnly(true)]
                    public string Referenced_By { get; set; }

                    [Category("General"), DisplayName("Referenced By Owner"), ReadOnly(true)]
                    public string Referenced_By_Owner { get; set; }

                    [Category("General"), DisplayName("Foreign Key"), ReadOnly(true)]
                    public string Foreign_Key { get; set; }

                    [Category("General"), DisplayName("Status"), ReadOnly(true)]
                    public string Status { get; set; }

                    [Category("General"), DisplayName("Last Change"), ReadOnly(true)]
                    public string Last_Change { get; set; }

                    
                }
            }
        }

        /// <summary>
        /// Code that asks the type converter for properties, as PropertyGrid does, gets the row's
        /// columns instead of RowWrapper's own members.
        /// </summary>
        [TypeConverter(typeof(RowWrapperConverter))]
        public class RowWrapper
        {
            /// <summary>
            /// Stays null if the row is not among the view's rows, for example a deleted row, which
            /// a new DataView's default CurrentRows filter leaves out. Every descriptor then passes
            /// null to the inner descriptor.
            /// </summary>
            private readonly DataRowView rowView;

            public List<string> Exclude
            {
                get { return exclude; }
            }
            /// <summary>
            /// Names are compared to DataRowView property names, which are the column names.
            /// List.Contains matches case-sensitively.
            /// </summary>
            private readonly List<string> exclude = new List<string>();

            /// <summary>
            /// Searches the table's rows one by one for the same DataRow reference, so building a
            /// wrapper takes time in proportion to the row count.
            /// </summary>
            public RowWrapper(DataRow row)
            {
                foreach (DataRowView view in new DataView(row.Table))
                {
                    if (view.Row == row)
                    {
                        rowView = view;
                        break;
                    }
                }
            }

            /// <summary>
            /// Throws InvalidCastException if the component is not a RowWrapper.
            /// </summary>
            public static DataRowView GetRowView(object component)
            {
                return ((RowWrapper)component).rowView;
            }


            public class RowWrapperConverter : TypeConverter
            {
                public override bool GetPropertiesSupported(ITypeDescriptorContext context)
                {
                    return true;
                }
                /// <summary>
                /// Gets one descriptor per column from the DataRowView, drops the excluded names
                /// and wraps the rest so that each one receives the RowWrapper as its component.
                /// </summary>
                public override
                PropertyDescriptorCollection
                    GetProperties(ITypeDescriptorContext context,
                                    object value, Attribute[] attributes)
                {
                    RowWrapper row = (RowWrapper)value;
                    PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(GetRowView(value), attributes);
                    var props = new List<PropertyDescriptor>(propertyDescriptorCollection.Count);
                    foreach (PropertyDescriptor originalProp in propertyDescriptorCollection)
                    {
                        if (!row.Exclude.Contains(originalProp.Name))
                        {
                            props.Add(new RowWrapperDescriptor(originalProp));
                        }
                    }
                    return new PropertyDescriptorCollection(props.ToArray());
                }
            }

            public class RowWrapperDescriptor : PropertyDescriptor
            {
                private readonly PropertyDescriptor innerProp;

                /// <summary>
                /// Copies the inner descriptor's attributes into an array so the wrapper keeps the
                /// same category, display and other attributes. It gives null for null input.
                /// </summary>
                private static Attribute[] GetAttribs(AttributeCollection value)
                {
                    if (value == null) return null;
                    Attribute[] attribs = new Attribute[value.Count];
                    value.CopyTo(attribs, 0);
                    return attribs;
                }

                /// <summary>
                /// Uses the column name as its own name, which is what Exclude is matched against.
                /// </summary>
                public RowWrapperDescriptor(PropertyDescriptor innerProperty) : base(innerProperty.Name, GetAttribs(innerProperty.Attributes))
                {
                    innerProp = innerProperty;
                }

                public override bool ShouldSerializeValue(object component)
                {
                    return innerProp.ShouldSerializeValue(GetRowView(component));
                }

                public override void ResetValue(object component)
                {
                    innerProp.ResetValue(GetRowView(component));
                }

                public override bool CanResetValue(object component)
                {
                    return innerProp.CanResetValue(GetRowView(component));
                }

                /// <summary>
                /// Writes go through the DataRowView into the underlying DataRow.
                /// </summary>
                public override void SetValue(object component, object value)
                {
                    innerProp.SetValue(GetRowView(component), value);
                }

                public override object GetValue(object component)
                {
                    return innerProp.GetValue(GetRowView(component));
                }

                public override Type PropertyType
                {
                    get { return innerProp.PropertyType; }
                }

                /// <summary>
                /// Reports RowWrapper, the object these descriptors are handed, rather than
                /// DataRowView.
                /// </summary>
                public override Type ComponentType
                {
                    get { return typeof(RowWrapper); }
                }

                /// <summary>
                /// Reports false whatever the inner column descriptor says, so every shown column
                /// is offered as editable.
                /// </summary>
                public override bool IsReadOnly
                {
                    get { return false; }
                }
            }
        }
    }
}
