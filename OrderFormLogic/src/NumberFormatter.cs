using System;
using System.Globalization;
using System.Threading;
using DALogic.Web;
using OrderFormLogic.Model;

namespace OrderFormLogic
{
    public class NumberFormatter
    {
        #region formats


        /// <summary>
        /// Formatiert eine Zahl als Geldbetrag plus Waehrung
        /// </summary>
        public static string FormatPriceWithCurrency(decimal price, bool applyCustomSeperator = true, bool htmlSpace = true, bool useHtmlCurrency = true)
        {            
            string c = OfProjectLogic.Instance.OFModel.EdtWaehrung;
            if (useHtmlCurrency)
            {
                c = WebStringUtils.ConvertCurrencyToHtml(c);
            }

            string s = price.ToString(GetFormatString());
            string sp = OfProjectLogic.Instance.OFModel.CurrencySpacer;
            if (!htmlSpace)
                sp = " ";            

            if (applyCustomSeperator)
                s = ApplyCustomSeperator(s);
            
            if (OfProjectLogic.Instance.OFModel.CurrencyPosition == 1)
                s = c + sp + s;
            if (OfProjectLogic.Instance.OFModel.CurrencyPosition == 0)
                s = s + sp + c;

            return s;
        }

        /// <summary>
        /// Get currency left or right formatted to html
        /// </summary>
        public static string FormatCurrencyLeftAndRight()
        {
            string c = "";
            string currentCurrency = OfProjectLogic.Instance.OFModel.EdtWaehrung;
            string sp = OfProjectLogic.Instance.OFModel.CurrencySpacer;
            currentCurrency = WebStringUtils.ConvertCurrencyToHtml(currentCurrency);
            if (OfProjectLogic.Instance.OFModel.CurrencyPosition == 1)
            {
                c = currentCurrency + sp;
            }
            if (OfProjectLogic.Instance.OFModel.CurrencyPosition == 0)
            {
                c = sp + currentCurrency;
            }

            return c;
        }


        /// <summary>
        /// Fügt den Currency-Wert vor oder nach den Code im HTML Text ein  
        /// </summary>
        public static string AddCurrency(string html, OFDataModel m)
        {
            string c = "";
            string sp = OfProjectLogic.Instance.OFModel.CurrencySpacer;
            if (m.CurrencyPosition == 1)
            {
                c = c + WebStringUtils.ConvertCurrencyToHtml(m.EdtWaehrung) + sp;
            }
            c = c + html;
            if (m.CurrencyPosition == 0)
            {
                c = c + sp + WebStringUtils.ConvertCurrencyToHtml(m.EdtWaehrung);
            }
            return c;
        }

        /// <summary>
        /// Ausgangs-Trennzeichen mit groster Wahrscheinlichkeit gemaess Regionale Einstellungen  
        /// </summary>
        public static string ApplyCustomSeperator(string s)
        {
            string sep = GetCurrentSeperator();
            OFDataModel m = OfProjectLogic.Instance.OFModel;
            if (m.CustomDecimalSeperator.Trim() != "")
            {
                if (sep != m.CustomDecimalSeperator)
                {
                    s = s.Replace(sep, m.CustomDecimalSeperator);
                }
            }
            return s;
        }

        /// <summary>
        /// Eingang: ersetzt das eigene Trennzeichen durch das Trennzeichen der Regionaleinstellungen
        /// </summary>
        public static string RemoveCustomSeperator(string s)
        {
            OFDataModel m = OfProjectLogic.Instance.OFModel;
            if (!string.IsNullOrEmpty(m.CustomDecimalSeperator))
            {
                s = s.Replace(m.CustomDecimalSeperator, GetCurrentSeperator());
            }
            return s;
        }


        /// <summary>
        /// Gets the ForamtString for 0.00 , 0.000
        /// </summary>
        public static string GetFormatString()
        {
            OFDataModel m = OfProjectLogic.Instance.OFModel;
            string sReturn = "";
            sReturn = "0.";
            int decimalPlaces = m.DecimalPlace;
            for (int i = 0; i < decimalPlaces; i++)
            {
                sReturn += "0";
            }
            return sReturn;
        }

        public static string GetCurrentSeperator()
        {
            return Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        public static string FormatPrice(decimal price)
        {
            string s = price.ToString(GetFormatString());
            s = ApplyCustomSeperator(s);            
            return s;
        }

        /// <summary>        
        /// de Beschreibung: 
        /// Konvertiert einen Preisstring gemaess der Spracheinstellungen 
        /// in einem Preiswert mit dem aber von Überspracheinstellungen gleich  ist
        /// z.B. benutzer gibt an: 12,23 wird umgewandelt nach 12.23
        /// Es werden verschiedene Szenarien unterstuetzt.
        /// </summary>
        public static decimal ConvertFromPriceStr(string price)
        {
            string c = OfProjectLogic.Instance.OFModel.EdtWaehrung;
            if (c != null && c != "")
                price = price.Replace(c, "");

            price = price.Trim();

            price = price.Replace(",", ".");   // no matter which option - the input always comes in comma format                                 

            decimal ret = Convert.ToDecimal(price, GetStandardCulture()); 

            return ret;
        }

        public static string ConvertPriceToString(decimal price)
        {
            return price.ToString(GetStandardCulture());
        }


        /// <summary>
        /// Formatiert einen Mehrwertsteuersatz
        /// </summary>
        public static string FormatVAT(decimal mwst, bool applyCustomSeperator = true)
        {
            string sp = " %";
            string s = mwst.ToString(GetFormatString());
            if (applyCustomSeperator)
                s = ApplyCustomSeperator(s);
            
            return s + sp;
        }
        #endregion format

        #region culture

        /// <summary>
        /// Angloamerikanisch, die  Englische Sprache als Basis für die Konvertierungen benutzen
        /// </summary>        
        public static CultureInfo GetStandardCulture()
        {
            return new CultureInfo("en-US");            
        }
        #endregion culture

    }
}
