using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// Writes an object graph to XML by reflection: public read/write properties and public
    /// fields (less [XmlIgnore] ones), lists and dictionaries. Every element carries its type, so
    /// XmlObjectDeserializer can rebuild the objects without being told the root type. Honours
    /// the attributes in clsXML.cs: XmlIgnoreBaseType (only members the class itself declares),
    /// XmlSerializeAsCustomType (written as one text value through the type's TypeConverter) and
    /// CustomXmlSerializationOptions on the root type (type cache, graph serialization).
    /// </summary>
    public class XmlObjectSerializer
    {
        #region "Options"

        public class SerializationOptions
        {
            /// <summary>
            /// Type names are written once in a &lt;TypeCache&gt; list and elements refer to them by
            /// number.
            /// </summary>
            public bool UseTypeCache { get; set; }
            /// <summary>
            /// An object met again is written as a reference to its first element, so shared
            /// objects stay shared and cycles are allowed.
            /// </summary>
            public bool UseGraphSerialization { get; set; }
        }

        #endregion

        private readonly SerializationOptions _Options;
        private readonly List<string> _TypeCache = new List<string>();
        private readonly Dictionary<object, int> _ObjectIds = new Dictionary<object, int>(new ReferenceComparer());
        private readonly HashSet<object> _Path = new HashSet<object>(new ReferenceComparer());

        private XmlObjectSerializer(SerializationOptions Options)
        {
            _Options = Options;
        }

        /// <summary>
        /// Serializes obj under an element named root; ver is written on the root and checked by
        /// the deserializer.
        /// </summary>
        public static XDocument Serialize(object obj, int ver, string root)
        {
            CustomXmlSerializationOptionsAttribute _Attr = obj == null ? null :
                (CustomXmlSerializationOptionsAttribute)Attribute.GetCustomAttribute(obj.GetType(), typeof(CustomXmlSerializationOptionsAttribute));
            XmlObjectSerializer _Serializer = new XmlObjectSerializer(_Attr != null ? _Attr.SerializationOptions : new SerializationOptions());

            XElement _Root = _Serializer.WriteValue(root, obj);
            _Root.SetAttributeValue("ver", ver);
            if (_Serializer._Options.UseTypeCache)
            {
                _Root.AddFirst(new XElement("TypeCache", _Serializer._TypeCache.Select((_Name, i) => new XElement("Type", new XAttribute("id", i), _Name))));
            }
            return new XDocument(_Root);
        }

        internal static string TypeName(Type type)
        {
            return type.Assembly == typeof(object).Assembly ? type.FullName : type.FullName + ", " + type.Assembly.GetName().Name;
        }

        internal static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(DateTimeOffset);
        }

        internal static string ToText(object value)
        {
            if (value is DateTime) return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            if (value is DateTimeOffset) return ((DateTimeOffset)value).ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Members written for a type: public instance read/write properties without indexer and
        /// public fields, skipping [XmlIgnore]; with [XmlIgnoreBaseType] only those declared by the
        /// type itself.
        /// </summary>
        internal static IEnumerable<MemberInfo> GetMembers(Type type)
        {
            BindingFlags _Flags = BindingFlags.Public | BindingFlags.Instance;
            if (Attribute.IsDefined(type, typeof(XmlIgnoreBaseTypeAttribute))) _Flags |= BindingFlags.DeclaredOnly;
            return type.GetProperties(_Flags).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).Cast<MemberInfo>()
                .Concat(type.GetFields(_Flags).Where(f => !f.IsInitOnly))
                .Where(m => !Attribute.IsDefined(m, typeof(XmlIgnoreAttribute)));
        }

        private void SetType(XElement element, Type type)
        {
            if (!_Options.UseTypeCache)
            {
                element.SetAttributeValue("type", TypeName(type));
                return;
            }
            string _Name = TypeName(type);
            int _Id = _TypeCache.IndexOf(_Name);
            if (_Id < 0)
            {
                _TypeCache.Add(_Name);
                _Id = _TypeCache.Count - 1;
            }
            element.SetAttributeValue("typeid", _Id);
        }

        private XElement WriteValue(string name, object value)
        {
            XElement _Element = new XElement(XmlConvert(name));
            if (value == null)
            {
                _Element.SetAttributeValue("null", "true");
                return _Element;
            }
            Type _Type = value.GetType();
            SetType(_Element, _Type);
            if (IsSimple(_Type))
            {
                // XML text drops whitespace-only content and turns "\r\n" into "\n"; an attribute keeps both.
                string _Text = ToText(value);
                if (_Text.Trim().Length == 0 || _Text.Contains("\r")) _Element.SetAttributeValue("value", _Text); else _Element.Value = _Text;
                return _Element;
            }
            if (Attribute.IsDefined(_Type, typeof(XmlSerializeAsCustomTypeAttribute)))
            {
                _Element.Value = TypeDescriptor.GetConverter(_Type).ConvertToInvariantString(value);
                return _Element;
            }

            if (_Options.UseGraphSerialization)
            {
                int _Id;
                if (_ObjectIds.TryGetValue(value, out _Id))
                {
                    _Element.RemoveAttributes();
                    _Element.SetAttributeValue("ref", _Id);
                    return _Element;
                }
                _ObjectIds.Add(value, _ObjectIds.Count);
                _Element.SetAttributeValue("id", _ObjectIds.Count - 1);
            }
            else if (!_Path.Add(value))
            {
                throw new InvalidOperationException(string.Format("An object of type {0} refers back to itself; only graph serialization can write it.", _Type.FullName));
            }

            if (value is IDictionary)
            {
                foreach (DictionaryEntry _Entry in (IDictionary)value)
                {
                    _Element.Add(new XElement("Entry", WriteValue("Key", _Entry.Key), WriteValue("Value", _Entry.Value)));
                }
            }
            else if (value is IList)
            {
                foreach (object _Item in (IList)value) _Element.Add(WriteValue("Item", _Item));
            }
            else
            {
                foreach (MemberInfo _Member in GetMembers(_Type))
                {
                    object _MemberValue = _Member is PropertyInfo ? ((PropertyInfo)_Member).GetValue(value, null) : ((FieldInfo)_Member).GetValue(value);
                    _Element.Add(WriteValue(_Member.Name, _MemberValue));
                }
            }
            _Path.Remove(value);
            return _Element;
        }

        /// <summary>
        /// Element names must be XML names; member names already are, a root given by the caller is
        /// encoded.
        /// </summary>
        private static string XmlConvert(string name)
        {
            return System.Xml.XmlConvert.EncodeLocalName(name);
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
        }
    }

    /// <summary>
    /// Rebuilds objects from the XML written by XmlObjectSerializer.
    /// </summary>
    public class XmlObjectDeserializer
    {
        /// <summary>
        /// Lets the caller turn the text of an XmlSerializeAsCustomType value (or of a type whose
        /// TypeConverter cannot read text) into the object; returning null falls back to the
        /// type's TypeConverter.
        /// </summary>
        public interface ITypeConverter
        {
            object ConvertFromString(Type type, string value);
        }

        private readonly ITypeConverter _Converter;
        private readonly List<string> _TypeCache = new List<string>();
        private readonly Dictionary<int, object> _Objects = new Dictionary<int, object>();

        private XmlObjectDeserializer(ITypeConverter Converter)
        {
            _Converter = Converter;
        }

        /// <summary>
        /// Reads the object back. A document written with a higher version than ver is refused.
        /// </summary>
        public static object Deserialize(string xml, int ver, ITypeConverter typeConverter)
        {
            XElement _Root = XDocument.Parse(xml).Root;
            int _FileVersion = (int?)_Root.Attribute("ver") ?? 1;
            if (_FileVersion > ver)
            {
                throw new NotSupportedException(string.Format("The data was written in version {0}; this reader knows up to version {1}.", _FileVersion, ver));
            }
            XmlObjectDeserializer _Reader = new XmlObjectDeserializer(typeConverter);
            XElement _Cache = _Root.Element("TypeCache");
            if (_Cache != null)
            {
                _Reader._TypeCache.AddRange(_Cache.Elements("Type").Select(_T => _T.Value));
                _Cache.Remove();
            }
            return _Reader.ReadValue(_Root);
        }

        private Type GetElementType(XElement element)
        {
            string _Name = element.Attribute("typeid") != null ? _TypeCache[(int)element.Attribute("typeid")] : (string)element.Attribute("type");
            Type _Type = Type.GetType(_Name, false);
            if (_Type == null)
            {
                throw new TypeLoadException(string.Format("Type '{0}' of element <{1}> cannot be found.", _Name, element.Name.LocalName));
            }
            return _Type;
        }

        private object ReadValue(XElement element)
        {
            if ((string)element.Attribute("null") == "true") return null;
            if (element.Attribute("ref") != null) return _Objects[(int)element.Attribute("ref")];

            Type _Type = GetElementType(element);
            if (XmlObjectSerializer.IsSimple(_Type)) return ReadSimple(_Type, (string)element.Attribute("value") ?? element.Value);
            if (Attribute.IsDefined(_Type, typeof(XmlSerializeAsCustomTypeAttribute)))
            {
                object _Custom = _Converter != null ? _Converter.ConvertFromString(_Type, element.Value) : null;
                return _Custom ?? TypeDescriptor.GetConverter(_Type).ConvertFromInvariantString(element.Value);
            }

            object _Object;
            if (_Type.IsArray)
            {
                List<XElement> _Items = element.Elements("Item").ToList();
                Array _Array = Array.CreateInstance(_Type.GetElementType(), _Items.Count);
                Remember(element, _Array);
                for (int i = 0; i < _Items.Count; i++) _Array.SetValue(ReadValue(_Items[i]), i);
                return _Array;
            }

            _Object = Activator.CreateInstance(_Type, true);
            Remember(element, _Object);
            if (_Object is IDictionary)
            {
                foreach (XElement _Entry in element.Elements("Entry"))
                {
                    ((IDictionary)_Object).Add(ReadValue(_Entry.Element("Key")), ReadValue(_Entry.Element("Value")));
                }
            }
            else if (_Object is IList)
            {
                foreach (XElement _Item in element.Elements("Item")) ((IList)_Object).Add(ReadValue(_Item));
            }
            else
            {
                foreach (MemberInfo _Member in XmlObjectSerializer.GetMembers(_Type))
                {
                    XElement _Child = element.Element(_Member.Name);
                    if (_Child == null) continue;
                    object _Value = ReadValue(_Child);
                    if (_Member is PropertyInfo) ((PropertyInfo)_Member).SetValue(_Object, _Value, null);
                    else ((FieldInfo)_Member).SetValue(_Object, _Value);
                }
            }
            return _Object;
        }

        private void Remember(XElement element, object value)
        {
            if (element.Attribute("id") != null) _Objects[(int)element.Attribute("id")] = value;
        }

        private object ReadSimple(Type type, string text)
        {
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type == typeof(DateTimeOffset)) return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(TimeSpan)) return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(Guid)) return new Guid(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
