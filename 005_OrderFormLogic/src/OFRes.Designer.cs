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

        public static System.Globalization.CultureInfo Culture { get; set; }

        public static string AddLabelDefault => ResourceManager.GetString("AddLabelDefault", Culture);
        public static string EdtGesamtSumme => ResourceManager.GetString("EdtGesamtSumme", Culture);
        public static string CheckZeroErrorMessage => ResourceManager.GetString("CheckZeroErrorMessage", Culture);
        public static string CustomDecimalSeperator => ResourceManager.GetString("CustomDecimalSeperator", Culture);
        public static string Text_article => ResourceManager.GetString("Text_article", Culture);
        public static string Text_artno => ResourceManager.GetString("Text_artno", Culture);
        public static string Text_amount => ResourceManager.GetString("Text_amount", Culture);
        public static string Text_vat => ResourceManager.GetString("Text_vat", Culture);
        public static string Text_options => ResourceManager.GetString("Text_options", Culture);
        public static string Text_single_price => ResourceManager.GetString("Text_single_price", Culture);
        public static string Text_price => ResourceManager.GetString("Text_price", Culture);
        public static string Text_total_price => ResourceManager.GetString("Text_total_price", Culture);
        public static string Text_date => ResourceManager.GetString("Text_date", Culture);
        public static string Text_time => ResourceManager.GetString("Text_time", Culture);
        public static string Text_orderdata => ResourceManager.GetString("Text_orderdata", Culture);
        public static string Text_custdata => ResourceManager.GetString("Text_custdata", Culture);
        public static string Text_order => ResourceManager.GetString("Text_order", Culture);
        public static string Text_ip_info => ResourceManager.GetString("Text_ip_info", Culture);
        public static string Text_ip_adresse => ResourceManager.GetString("Text_ip_adresse", Culture);
        public static string Text_ip_agent => ResourceManager.GetString("Text_ip_agent", Culture);
    }
}
