/*
 * Tests of the FormMakerLogic model: project save/load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using FormMakerLogic;
using FormMakerLogic.Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Round-trips a model through LoadSaveLogic. SampleModel fills settings and nested fields,
    /// Save writes them to a temporary file and Load reads them into a new model. The two models
    /// are compared through the XML that SaveStandardToXml builds for each. Direct checks then
    /// cover nested fields, typed values, and the title's location in the saved file.
    /// </summary>
    public class FormMakerLogicModelTests
    {
        private static XmlDocument Doc(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        /// <summary>
        /// The sample covers a check box list inside a multi-column field, a popup with items, a
        /// DateTime, a list of extensions, a default value of a single space, a URL with an
        /// ampersand and a label with a tag.
        /// </summary>
        private static DataModel SampleModel()
        {
            var m = new DataModel
            {
                ComboFormType = 2,
                Encoding = "iso-8859-1",
                EdtFormTitel = "Kontakt",
                MemoMailtext = "Hallo {#name#}",
                LinkW3CSS = "https://w3.example/",
                TimeFieldDesign_AMPM = true,
                CalendarDesign_cboDateFormat = 3,
            };
            m.W3cssData.TextColor = "w3-red";
            m.ExportWizardData.StandardIFrame.FileName = "kontakt.html";
            m.FormFields.Add(new SingleLineData { Name = "name", Beschriftung = "Name <b>*</b>", Pflicht = true, Pflichttyp = 1, Vorgabewert = " " });
            var cbl = new CheckboxListData { Name = "wahl", SingleLine = true };
            cbl.Checkboxes.Add(new CheckboxData { Name = "a", Link = true, LinkUrl = "https://x.example/?a=1&b=2" });
            cbl.Checkboxes.Add(new CheckboxData { Name = "b" });
            var multi = new MultiColumnField();
            multi.SubFields.Add(cbl);
            var popup = new PopupSelectField { Name = "pop", ItemSelectCount = 2 };
            popup.Items.Add(new PopupSelectItem { Text = "eins", AlwaysSelected = true });
            multi.SubFields.Add(popup);
            m.FormFields.Add(multi);
            var time = new TimeFieldData { Name = "zeit", Interval = 15, Start = new DateTime(2020, 1, 2, 9, 30, 0) };
            m.FormFields.Add(time);
            var upload = new FileUploadData { Name = "datei" };
            upload.UploadFileExtensions.Add(".pdf");
            m.FormFields.Add(upload);
            return m;
        }

        /// <summary>
        /// Builds an xml root with one FileContent element from any model and returns its text, so
        /// two models can be compared as strings.
        /// </summary>
        private class OpenLoadSave : LoadSaveLogic
        {
            public string ToXml(DataModel m)
            {
                var doc = new XmlDocument();
                XmlElement root = doc.CreateElement("xml");
                doc.AppendChild(root);
                SaveStandardToXml(m, doc.CreateElement("FileContent"), doc, root);
                return doc.OuterXml;
            }
        }

        [Fact]
        public void SavedProjectLoadsBackEqual()
        {
            string file = Path.GetTempFileName();
            try
            {
                var logic = new OpenLoadSave();
                DataModel original = SampleModel();
                logic.Save(file, original);

                var loaded = new DataModel();
                var fields = loaded.FormFields;
                // The separator is added before Load. The count of 4 shows that Load clears the
                // fields already there, and Assert.Same shows that it fills the same collection
                // object.
                loaded.FormFields.Add(new SeparatorField());
                logic.Load(file, loaded);

                Assert.Equal(logic.ToXml(original), logic.ToXml(loaded));
                Assert.Same(fields, loaded.FormFields);
                Assert.Equal(4, loaded.FormFields.Count);
                // A single space as default value is kept, not trimmed.
                Assert.Equal(" ", ((SingleLineData)loaded.FormFields[0]).Vorgabewert);
                var multi = Assert.IsType<MultiColumnField>(loaded.FormFields[1]);
                var cbl = Assert.IsType<CheckboxListData>(multi.SubFields[0]);
                Assert.Equal("https://x.example/?a=1&b=2", cbl.Checkboxes[0].LinkUrl);
                Assert.Equal("eins", Assert.IsType<PopupSelectField>(multi.SubFields[1]).Items[0].Text);
                // The time of day, 9:30, survives along with the date.
                Assert.Equal(new DateTime(2020, 1, 2, 9, 30, 0), ((TimeFieldData)loaded.FormFields[2]).Start);
                Assert.Equal(new List<string> { ".pdf" }, ((FileUploadData)loaded.FormFields[3]).UploadFileExtensions);
                Assert.Equal("w3-red", loaded.W3cssData.TextColor);
                // Reads the saved file itself with an XPath, showing that the title is stored at
                // /xml/FileContent/edtFormTitel.
                Assert.Equal("Kontakt", LoadSaveLogic.GetNode(Doc(File.ReadAllText(file)), "/xml/FileContent/edtFormTitel", ""));
            }
            finally
            {
                // The temporary file is deleted even when an assertion fails.
                File.Delete(file);
            }
        }
    }
}
