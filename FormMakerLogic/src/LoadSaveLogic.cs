/*
 * Loads and saves a project file (.dab): <xml><FileContent>...</FileContent></xml>.
 * The generic model is written property by property (element name = property name),
 * form fields as elements named after their class, nested lists inside.
 * Programs derive from it and add their own parts (Load/Save are virtual).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using FormMakerLogic.Model;

namespace FormMakerLogic
{
    /// <summary>
    /// All reading and writing goes by reflection over public properties, so a new settable string,
    /// int, bool or DateTime property, a list or a Model class property is stored and loaded
    /// without changes here; elements are named after the properties, so after a rename the element
    /// of a file written earlier is not found and the property keeps its value.
    /// </summary>
    public class LoadSaveLogic
    {
        #region xml helpers
        /// <summary>
        /// Text of the node at xpath; defaultValue when the node is missing (an empty node gives "").
        /// </summary>
        public static string GetNode(XmlNode node, string xpath, string defaultValue)
        {
            // SelectSingleNode takes the XPath relative to node, so a plain name such as
            // "FontSize" finds only a direct child element.
            XmlNode n = node.SelectSingleNode(xpath);
            return n == null ? defaultValue : n.InnerText;
        }

        public static int GetNode(XmlNode node, string xpath, int defaultValue)
        {
            // A missing node passes null to TryParse, which fails, so missing, empty and
            // non-numeric text all give defaultValue: "12" gives 12, "abc" gives the default.
            return int.TryParse(GetNode(node, xpath, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
        }

        public static bool GetNode(XmlNode node, string xpath, bool defaultValue)
        {
            // bool.TryParse accepts "True" or "false" in any case, with surrounding blanks;
            // anything else, or a missing node, gives defaultValue.
            return bool.TryParse(GetNode(node, xpath, null), out bool v) ? v : defaultValue;
        }

        public static void AddElement(XmlDocument doc, XmlNode parent, string name, string value)
        {
            XmlElement e = doc.CreateElement(name);
            // null and "" both write an empty element, which reads back as "", so a null string is
            // not restored as null.
            if (!string.IsNullOrEmpty(value))
            {
                if (value.Trim().Length == 0)
                {
                    // else loading drops a value of blanks only
                    e.SetAttribute("xml:space", "preserve");
                }
                e.InnerText = value;
            }
            parent.AppendChild(e);
        }

        public static void AddElement(XmlDocument doc, XmlNode parent, string name, int value)
        {
            AddElement(doc, parent, name, value.ToString(CultureInfo.InvariantCulture));
        }

        // "True"/"False", read back by bool.Parse
        public static void AddElement(XmlDocument doc, XmlNode parent, string name, bool value)
        {
            AddElement(doc, parent, name, value.ToString());
        }
        #endregion

        #region load / save
        public virtual void Load(string fileName, DataModel model)
        {
            XmlDocument doc = new XmlDocument();
            // A missing or malformed file makes doc.Load throw; the exception reaches the caller
            // before the model is touched.
            doc.Load(fileName);
            XmlNode fileContent = doc.SelectSingleNode("/xml/FileContent");
            if (fileContent != null)
            {
                // The model is filled in place: a property whose element is missing keeps the
                // value it had before Load, so loading into a used model mixes its old values with
                // the file's.
                ReadProperties(fileContent, model, typeof(DataModel));
            }
        }

        public virtual void Save(string fileName, DataModel model)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("xml");
            doc.AppendChild(root);
            XmlElement fileContent = doc.CreateElement("FileContent");
            // fileContent is attached to root here, before the title is added; the later child
            // still lands in the document because the same node is changed.
            SaveStandardToXml(model, fileContent, doc, root);
            // WriteProperties skips EdtFormTitel, so this is where the title gets written, last in
            // FileContent and under the lower-case name that ElementName looks up on load.
            AddElement(doc, fileContent, "edtFormTitel", model.EdtFormTitel);
            // doc.Save replaces an existing file of that name.
            doc.Save(fileName);
        }

        /// <summary>
        /// Writes the generic model, the title aside, into fileContent and appends fileContent to root.
        /// </summary>
        protected void SaveStandardToXml(DataModel model, XmlElement fileContent, XmlDocument doc, XmlElement root)
        {
            // Properties are taken from typeof(DataModel), not model.GetType(), so properties that
            // a derived model class adds are not written here.
            WriteProperties(doc, fileContent, model, typeof(DataModel));
            root.AppendChild(fileContent);
        }
        #endregion

        #region form fields
        /// <summary>
        /// Writes a form field as an element named after its class.
        /// </summary>
        public static void AddFormField(XmlDocument doc, XmlNode parent, AFormFieldData field)
        {
            // The class name without namespace is the element name; LoadFormField turns it back
            // into the type.
            XmlElement e = doc.CreateElement(field.GetType().Name);
            parent.AppendChild(e);
            WriteProperties(doc, e, field, field.GetType());
        }

        /// <summary>
        /// A new form field from an element written by AddFormField; null for an unknown element.
        /// </summary>
        public static AFormFieldData LoadFormField(XmlNode node)
        {
            // The lookup is limited to the assembly and namespace of AFormFieldData: an element
            // CheckboxData resolves to FormMakerLogic.Model.CheckboxData, any unknown name to
            // null.
            Type t = typeof(AFormFieldData).Assembly.GetType(typeof(AFormFieldData).Namespace + "." + node.Name);
            // Elements named after the abstract base or after Model classes that are no fields,
            // such as BootstrapData, give null instead of an object.
            if (t == null || !typeof(AFormFieldData).IsAssignableFrom(t) || t.IsAbstract)
            {
                return null;
            }
            // Activator.CreateInstance needs a public parameterless constructor; the initialisers
            // run first, so a new Guid is made and then replaced by the stored one when the
            // element holds a Guid.
            AFormFieldData field = (AFormFieldData)Activator.CreateInstance(t);
            ReadProperties(node, field, t);
            return field;
        }
        #endregion

        #region reflection
        // public instance properties of string, int, bool, DateTime, lists and the data classes of FormMakerLogic.Model
        private static IEnumerable<PropertyInfo> Properties(Type type)
        {
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only indexers and properties without a public getter are dropped; which types
                // get an element is decided in WriteProperties and ReadProperties.
                if (p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null)
                {
                    yield return p;
                }
            }
        }

        private static bool IsDataClass(Type t)
        {
            // Any class in the Model namespace matches, DataModel, BootstrapData and the field
            // classes included; ObservableCollection and string lie in other namespaces.
            return t.IsClass && t.Namespace == typeof(DataModel).Namespace;
        }

        private static string ElementName(PropertyInfo p)
        {
            // the name OfLoadSaveLogic writes the title under
            return p.Name == nameof(DataModel.EdtFormTitel) ? "edtFormTitel" : p.Name;
        }

        private static void WriteProperties(XmlDocument doc, XmlNode parent, object o, Type type)
        {
            foreach (PropertyInfo p in Properties(type))
            {
                bool writable = p.GetSetMethod() != null;
                // GetSetMethod returns only a public setter, so get-only or privately set lists
                // and Model objects such as FormFields, SubFields or BootstrapData are still
                // written; loading fills them in place.
                if (!writable && !typeof(IList).IsAssignableFrom(p.PropertyType) && !IsDataClass(p.PropertyType))
                {
                    // computed (IsLicensed) or not part of the file
                    continue;
                }
                // A null value matches none of the branches below: no element is written, and on
                // load the property keeps its value.
                object v = p.GetValue(o, null);
                // the title is written once, by Save or by OfLoadSaveLogic
                if (v is string s && writable && p.Name != nameof(DataModel.EdtFormTitel))
                {
                    AddElement(doc, parent, p.Name, s);
                }
                else if (v is int i && writable)
                {
                    AddElement(doc, parent, p.Name, i);
                }
                else if (v is bool b && writable)
                {
                    AddElement(doc, parent, p.Name, b);
                }
                else if (v is DateTime d && writable)
                {
                    AddElement(doc, parent, p.Name, d.ToString("o", CultureInfo.InvariantCulture));
                }
                else if (v is IList list)
                {
                    // One element named after the property holds one child per item; an empty list
                    // gives an empty element, which on load clears the list.
                    XmlElement e = doc.CreateElement(p.Name);
                    parent.AppendChild(e);
                    foreach (object item in list)
                    {
                        if (item is string str)
                        {
                            AddElement(doc, e, "item", str);
                        }
                        else if (item is AFormFieldData f)
                        {
                            AddFormField(doc, e, f);
                        }
                        else
                        {
                            // Other items get an element named after their runtime class, which
                            // ReadProperties accepts only when it equals the list's item type
                            // name.
                            XmlElement ie = doc.CreateElement(item.GetType().Name);
                            e.AppendChild(ie);
                            WriteProperties(doc, ie, item, item.GetType());
                        }
                    }
                }
                else if (v != null && IsDataClass(p.PropertyType))
                {
                    // A null Model object is skipped; otherwise its properties nest inside an
                    // element named after the property, not the class.
                    XmlElement e = doc.CreateElement(p.Name);
                    parent.AppendChild(e);
                    WriteProperties(doc, e, v, p.PropertyType);
                }
            }
        }

        private static void ReadProperties(XmlNode node, object o, Type type)
        {
            foreach (PropertyInfo p in Properties(type))
            {
                // ElementName maps EdtFormTitel to "edtFormTitel"; every other property is looked
                // up under its own name.
                XmlNode n = node.SelectSingleNode(ElementName(p));
                if (n == null)
                {
                    // A missing element leaves the property as it is; a list is not cleared then.
                    continue;
                }
                Type t = p.PropertyType;
                bool writable = p.GetSetMethod() != null;
                if (t == typeof(string) && writable)
                {
                    p.SetValue(o, n.InnerText, null);
                }
                else if (t == typeof(int) && writable)
                {
                    // The current value serves as default, so unparsable text such as "abc" keeps
                    // the value the object already had.
                    p.SetValue(o, GetNode(node, p.Name, (int)p.GetValue(o, null)), null);
                }
                else if (t == typeof(bool) && writable)
                {
                    p.SetValue(o, GetNode(node, p.Name, (bool)p.GetValue(o, null)), null);
                }
                else if (t == typeof(DateTime) && writable)
                {
                    // RoundtripKind keeps the DateTimeKind written by the "o" format; text that
                    // fails to parse leaves the property unchanged.
                    if (DateTime.TryParse(n.InnerText, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime d))
                    {
                        p.SetValue(o, d, null);
                    }
                }
                else if (p.GetValue(o, null) is IList list)
                {
                    // refill the same list: views keep hold of it
                    list.Clear();
                    // For ObservableCollection<CheckboxData> the item type is CheckboxData, which
                    // decides how each child element below is turned into an item.
                    Type itemType = t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);
                    foreach (XmlNode c in n.ChildNodes)
                    {
                        if (itemType == typeof(string))
                        {
                            list.Add(c.InnerText);
                        }
                        else if (typeof(AFormFieldData).IsAssignableFrom(itemType))
                        {
                            AFormFieldData f = LoadFormField(c);
                            // An unknown element, or a field of another type such as a
                            // CalendarData element inside Checkboxes, is dropped instead of added.
                            if (f != null && itemType.IsInstanceOfType(f))
                            {
                                list.Add(f);
                            }
                        }
                        else if (c.Name == itemType.Name)
                        {
                            object item = Activator.CreateInstance(itemType);
                            ReadProperties(c, item, itemType);
                            list.Add(item);
                        }
                    }
                }
                else if (IsDataClass(t) && p.GetValue(o, null) != null)
                {
                    // The nested object is filled in place, since get-only properties like
                    // BootstrapData cannot be replaced; a null one is skipped.
                    ReadProperties(n, p.GetValue(o, null), t);
                }
            }
        }
        #endregion
    }
}
