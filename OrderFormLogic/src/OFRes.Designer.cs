/*
 * Typed access to OFRes.resx: default texts of the order form (labels and order-mail wording).
 */
namespace OrderFormLogic
{
    public class OFRes
    {
        private static System.Resources.ResourceManager _resourceManager;

        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new System.Resources.ResourceManager("OrderFormLogic.OFRes", typeof(OFRes).Assembly);
                }
                return _resourceManager;
            }
        }

        public static string AddLabelDefault => ResourceManager.GetString("AddLabelDefault");
        public static string EdtGesamtSumme => ResourceManager.GetString("EdtGesamtSumme");
        public static string CheckZeroErrorMessage => ResourceManager.GetString("CheckZeroErrorMessage");
        public static string CustomDecimalSeperator => ResourceManager.GetString("CustomDecimalSeperator");
        public static string Text_article => ResourceManager.GetString("Text_article");
        public static string Text_artno => ResourceManager.GetString("Text_artno");
        public static string Text_amount => ResourceManager.GetString("Text_amount");
        public static string Text_vat => ResourceManager.GetString("Text_vat");
        public static string Text_options => ResourceManager.GetString("Text_options");
        public static string Text_single_price => ResourceManager.GetString("Text_single_price");
        public static string Text_price => ResourceManager.GetString("Text_price");
        public static string Text_total_price => ResourceManager.GetString("Text_total_price");
        public static string Text_date => ResourceManager.GetString("Text_date");
        public static string Text_time => ResourceManager.GetString("Text_time");
        public static string Text_orderdata => ResourceManager.GetString("Text_orderdata");
        public static string Text_custdata => ResourceManager.GetString("Text_custdata");
        public static string Text_order => ResourceManager.GetString("Text_order");
        public static string Text_ip_info => ResourceManager.GetString("Text_ip_info");
        public static string Text_ip_adresse => ResourceManager.GetString("Text_ip_adresse");
        public static string Text_ip_agent => ResourceManager.GetString("Text_ip_agent");
    }
}
