/*
 * Tests of the FormMakerLogic model: GetNode, project save/load, deep Clone, ProjectLogic listeners, licence state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using FormMakerLogic;
using FormMakerLogic.Model;
using Xunit;
using ZenneLia.LicenceLogic;

namespace Tests
{
    public class FormMakerLogicModelTests
    {
        private static XmlDocument Doc(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        [Theory]
        [InlineData("/xml/a", "d", "x")]          // present
        [InlineData("/xml/e", "d", "")]           // present but empty: "" not the default
        [InlineData("/xml/missing", "d", "d")]    // missing: default
        [InlineData("/xml/[", "d", "d")]          // broken xpath: default
        public void GetNode_String(string xpath, string def, string expected)
        {
            Assert.Equal(expected, LoadSaveLogic.GetNode(Doc("<xml><a>x</a><e/></xml>"), xpath, def));
        }

        [Fact]
        public void GetNode_IntAndBool_FallBackOnMissingOrUnparsable()
        {
            var doc = Doc("<xml><n>42</n><bad>x</bad><b>False</b><e/></xml>");
            Assert.Equal(42, LoadSaveLogic.GetNode(doc, "/xml/n", 7));
            Assert.Equal(7, LoadSaveLogic.GetNode(doc, "/xml/bad", 7));
            Assert.Equal(7, LoadSaveLogic.GetNode(doc, "/xml/e", 7));
            Assert.False(LoadSaveLogic.GetNode(doc, "/xml/b", true));
            Assert.True(LoadSaveLogic.GetNode(doc, "/xml/bad", true));
            Assert.True(LoadSaveLogic.GetNode(doc.DocumentElement, "missing", true));
        }

        [Fact]
        public void AddElement_BoolIsReadBackByBoolParse()
        {
            var doc = Doc("<xml/>");
            LoadSaveLogic.AddElement(doc, doc.DocumentElement, "b", true);
            Assert.True(bool.Parse(doc.DocumentElement["b"].InnerText));
        }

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
                loaded.FormFields.Add(new SeparatorField());
                logic.Load(file, loaded);

                Assert.Equal(logic.ToXml(original), logic.ToXml(loaded));
                Assert.Same(fields, loaded.FormFields);
                Assert.Equal(4, loaded.FormFields.Count);
                Assert.Equal(" ", ((SingleLineData)loaded.FormFields[0]).Vorgabewert);
                var multi = Assert.IsType<MultiColumnField>(loaded.FormFields[1]);
                var cbl = Assert.IsType<CheckboxListData>(multi.SubFields[0]);
                Assert.Equal("https://x.example/?a=1&b=2", cbl.Checkboxes[0].LinkUrl);
                Assert.Equal("eins", Assert.IsType<PopupSelectField>(multi.SubFields[1]).Items[0].Text);
                Assert.Equal(new DateTime(2020, 1, 2, 9, 30, 0), ((TimeFieldData)loaded.FormFields[2]).Start);
                Assert.Equal(new List<string> { ".pdf" }, ((FileUploadData)loaded.FormFields[3]).UploadFileExtensions);
                Assert.Equal("w3-red", loaded.W3cssData.TextColor);
                Assert.Equal("Kontakt", LoadSaveLogic.GetNode(Doc(File.ReadAllText(file)), "/xml/FileContent/edtFormTitel", ""));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CloneOfMultiColumnField_IsIndependent()
        {
            var multi = (MultiColumnField)SampleModel().FormFields[1];
            var copy = (MultiColumnField)multi.Clone();
            var copyList = (CheckboxListData)copy.SubFields[0];
            copyList.Name = "neu";
            copyList.Checkboxes[0].LinkUrl = "";
            ((PopupSelectField)copy.SubFields[1]).Items[0].Text = "zwei";
            copy.SubFields.RemoveAt(1);

            var origList = (CheckboxListData)multi.SubFields[0];
            Assert.Equal(2, multi.SubFields.Count);
            Assert.Equal("wahl", origList.Name);
            Assert.Equal("https://x.example/?a=1&b=2", origList.Checkboxes[0].LinkUrl);
            Assert.Equal("eins", ((PopupSelectField)multi.SubFields[1]).Items[0].Text);
            Assert.NotEqual(multi.Guid, copy.Guid);
        }

        private class Listener : IModelListener
        {
            public readonly List<string> Calls = new List<string>();
            public Action OnUpdate;

            public void Update(ProjectLogic.NotificationType type, object obj)
            {
                Calls.Add(type + ":" + obj);
                OnUpdate?.Invoke();
            }
        }

        [Fact]
        public void Update_ReachesEveryListener()
        {
            var logic = new ProjectLogic();
            var a = new Listener();
            var b = new Listener();
            var late = new Listener();
            a.OnUpdate = () => { if (!logic.Listeners.Contains(late)) logic.Listeners.Add(late); };
            logic.Listeners.Add(a);
            logic.Listeners.Add(b);

            logic.Update(ProjectLogic.NotificationType.Populate, false);

            Assert.Equal(new[] { "Populate:False" }, a.Calls);
            Assert.Equal(new[] { "Populate:False" }, b.Calls);
            Assert.Empty(late.Calls);
        }

        [Fact]
        public void IsLicensed_FalseWithoutAppDataOrWithInvalidActivationFile()
        {
            var m = new DataModel();
            Assert.False(m.IsLicensed);

            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            try
            {
                m.LicensingAppData = new AppData(AppType.DranoRaStandard) { PathOfActivationKey = dir };
                Assert.False(m.IsLicensed);
                File.WriteAllText(dir + LicenceChecker.activationFileName, "bm90IGEga2V5");
                Assert.False(m.IsLicensed);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
