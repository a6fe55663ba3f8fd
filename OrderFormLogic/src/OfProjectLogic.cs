/*
 * The open order-form project (singleton): it is also FormMakerLogic's ProjectLogic.Instance and
 * puts OfExporter.Instance into FormMakerLogic's Exporter.Instance, so the form maker's export
 * pages produce the order form. It creates, loads and saves .dab projects in the one model it keeps
 * and gives the model the licensing data of the order-form product.
 */
using System.Collections;
using System.IO;
using System.Reflection;
using DALogic;
using FormMakerLogic;
using FormMakerLogic.Export;
using OrderFormLogic.Export;
using OrderFormLogic.Model;
using ZenneLia.LicenceLogic;

namespace OrderFormLogic
{
    public class OfProjectLogic : ProjectLogic
    {
        private static OfProjectLogic _instance;

        /// <summary>
        /// Created on first use with a new project; assigned before the model is filled, because
        /// the payment setters mark Instance dirty.
        /// </summary>
        public static new OfProjectLogic Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new OfProjectLogic();
                    ProjectLogic.Instance = _instance;
                    Exporter.Instance = OfExporter.Instance;
                    _instance.New();
                }
                return _instance;
            }
        }

        public OFDataModel OFModel => (OFDataModel)Model;

        private OfProjectLogic() : base(new OFDataModel())
        {
        }

        /// <summary>
        /// A new project with default values; New and Load tell the listeners Populate, then
        /// ProjectModified, on which the placeholder lists refill.
        /// </summary>
        public void New()
        {
            CopyValues(CreateModel(), Model);
            Dirty = false;
            Update(NotificationType.Populate, null);
            Update(NotificationType.ProjectModified, null);
        }

        public void Load(string fileName)
        {
            OFDataModel m = CreateModel();
            new OfLoadSaveLogic().Load(fileName, m);
            CopyValues(m, Model);
            Dirty = false;
            Update(NotificationType.Populate, null);
            Update(NotificationType.ProjectModified, null);
        }

        public void Save(string fileName)
        {
            new OfLoadSaveLogic().Save(fileName, Model);
            Dirty = false;
        }

        private OFDataModel CreateModel()
        {
            OFDataModel m = new OFDataModel();
            m.PaymentData.Init();
            m.LinkJQuery = OfAppSettings.LinkJQuery;
            m.LinkJQueryUI = OfAppSettings.LinkJQueryUI;
            m.LinkW3CSS = OfAppSettings.LinkW3CSS;
            m.LinkBootstrap = OfAppSettings.LinkBootstrap;
            // licence of the order-form product; its activation file lies in the product's data folder
            m.LicensingAppData = new AppData(AppType.SolraFen)
            {
                AppName = OfConsts.APPNAME,
                AppVersion = OfConsts.VERSION,
                AppBuild = OfConsts.BUILD,
                PathOfActivationKey = GlobalFunctions.GetAppDataPath(OfConsts.APPNAME) + Path.DirectorySeparatorChar
            };
            return m;
        }

        /// <summary>
        /// Takes the values of source into target and keeps target's lists and data objects, since the
        /// panels hold on to the model, its form fields and its design data.
        /// </summary>
        private static void CopyValues(object source, object target)
        {
            foreach (PropertyInfo p in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = p.GetValue(source, null);
                if (p.GetValue(target, null) is IList list)
                {
                    list.Clear();
                    foreach (object item in (IList)value)
                    {
                        list.Add(item);
                    }
                }
                else if (p.CanWrite)
                {
                    p.SetValue(target, value, null);
                }
                else if (value != null && !p.PropertyType.IsValueType && p.PropertyType != typeof(string))
                {
                    CopyValues(value, p.GetValue(target, null));
                }
            }
        }
    }
}
