/*
 * Typed access to Properties/Resources.resx: program name, trial note and payment texts of the order form.
 */
namespace OrderFormLogic.Properties
{
    public class Resources
    {
        private static System.Resources.ResourceManager _resourceManager;

        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new System.Resources.ResourceManager("OrderFormLogic.Properties.Resources", typeof(Resources).Assembly);
                }
                return _resourceManager;
            }
        }

        public static System.Globalization.CultureInfo Culture { get; set; }

        public static string AppName => ResourceManager.GetString("AppName", Culture);
        public static string CreatedWidthTestVersion => ResourceManager.GetString("CreatedWidthTestVersion", Culture);
        public static string edtPayment => ResourceManager.GetString("edtPayment", Culture);
        public static string edtPrepayment => ResourceManager.GetString("edtPrepayment", Culture);
        public static string edtPrepaymentLabel => ResourceManager.GetString("edtPrepaymentLabel", Culture);
        public static string edtDebit => ResourceManager.GetString("edtDebit", Culture);
        public static string edtDebitLabel => ResourceManager.GetString("edtDebitLabel", Culture);
        public static string edtAccountHolder => ResourceManager.GetString("edtAccountHolder", Culture);
        public static string edtIban => ResourceManager.GetString("edtIban", Culture);
        public static string edtBic => ResourceManager.GetString("edtBic", Culture);
        public static string edtPaypal => ResourceManager.GetString("edtPaypal", Culture);
        public static string edtPaypalLabel => ResourceManager.GetString("edtPaypalLabel", Culture);
    }
}
