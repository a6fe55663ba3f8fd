/*
 * Helpers over the tree of form fields: find the list or the multi-column field that holds a field,
 * move a field within its list, derive a field name from a label, and find the mail-text
 * placeholders of a field.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using FormMakerLogic.Model;
using FormMakerLogic.Resources;

namespace FormMakerLogic
{
    public static class ModelHelper
    {
        /// <summary>
        /// The placeholders of field and its sub-fields that mailText contains, one per line; "" when none.
        /// </summary>
        public static string CheckInMailText(AFormFieldData field, string mailText)
        {
            var sb = new StringBuilder();
            foreach (var f in new[] { field }.Concat(AllFields(field.SubFields)))
            {
                string placeholder = MailTextPlaceholder.Token(f.Name);
                if (!string.IsNullOrEmpty(f.Name) && mailText.Contains(placeholder))
                {
                    sb.AppendLine(placeholder);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// root or the SubFields list that holds field directly; null when field is in none of them.
        /// </summary>
        public static ObservableCollection<AFormFieldData> GetListContainingField(AFormFieldData field, ObservableCollection<AFormFieldData> root)
        {
            if (root.Contains(field))
            {
                return root;
            }
            return root.Select(f => GetListContainingField(field, f.SubFields)).FirstOrDefault(l => l != null);
        }

        /// <summary>
        /// The field whose SubFields hold field; null for a top-level field.
        /// </summary>
        public static AFormFieldData GetParentField(AFormFieldData field, ObservableCollection<AFormFieldData> root)
        {
            foreach (var f in root)
            {
                if (f.SubFields.Contains(field))
                {
                    return f;
                }
                var parent = GetParentField(field, f.SubFields);
                if (parent != null)
                {
                    return parent;
                }
            }
            return null;
        }

        public static void MoveUpFieldItem(AFormFieldData field, ObservableCollection<AFormFieldData> list)
        {
            int index = list.IndexOf(field);
            if (index > 0)
            {
                list.Move(index, index - 1);
            }
        }

        public static void MoveDownFieldItem(AFormFieldData field, ObservableCollection<AFormFieldData> list)
        {
            int index = list.IndexOf(field);
            if (index >= 0 && index < list.Count - 1)
            {
                list.Move(index, index + 1);
            }
        }

        /// <summary>
        /// A field name made from a label (HTML and line breaks allowed) by the input rules of the
        /// name box: umlauts and ß spelt out, '^' becomes '_', every other character that is no
        /// letter, digit or '_' is dropped, and the name starts with a letter or '_'.
        /// </summary>
        public static string CleanNameField(string label)
        {
            string text = DALogic.Web.WebStringUtils.StripHtml(label).Trim();
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                switch (c)
                {
                    case 'ä': sb.Append("ae"); break;
                    case 'ö': sb.Append("oe"); break;
                    case 'ü': sb.Append("ue"); break;
                    case 'Ä': sb.Append("Ae"); break;
                    case 'Ö': sb.Append("Oe"); break;
                    case 'Ü': sb.Append("Ue"); break;
                    case 'ß': sb.Append("sz"); break;
                    default:
                        if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_')
                        {
                            sb.Append(c);
                        }
                        else if (c == '^')
                        {
                            sb.Append('_');
                        }
                        break;
                }
            }
            return sb.ToString().TrimStart('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
        }

        /// <summary>
        /// Every field of the list, sub-fields included (depth first).
        /// </summary>
        public static System.Collections.Generic.IEnumerable<AFormFieldData> AllFields(ObservableCollection<AFormFieldData> list)
        {
            foreach (var f in list)
            {
                yield return f;
                foreach (var sub in AllFields(f.SubFields))
                {
                    yield return sub;
                }
            }
        }
    }
}
