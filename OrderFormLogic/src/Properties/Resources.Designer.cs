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

        public static string AppName => ResourceManager.GetString("AppName");
        public static string CreatedWidthTestVersion => ResourceManager.GetString("CreatedWidthTestVersion");
        public static string edtPayment => ResourceManager.GetString("edtPayment");
        public static string edtPrepayment => ResourceManager.GetString("edtPrepayment");
        public static string edtPrepaymentLabel => ResourceManager.GetString("edtPrepaymentLabel");
        public static string edtDebit => ResourceManager.GetString("edtDebit");
        public static string edtDebitLabel => ResourceManager.GetString("edtDebitLabel");
        public static string edtAccountHolder => ResourceManager.GetString("edtAccountHolder");
        public static string edtIban => ResourceManager.GetString("edtIban");
        public static string edtBic => ResourceManager.GetString("edtBic");
        public static string edtPaypal => ResourceManager.GetString("edtPaypal");
        public static string edtPaypalLabel => ResourceManager.GetString("edtPaypalLabel");
    }
}
