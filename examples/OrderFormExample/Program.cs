/*
 * Example host of the order form: creates a project through OfProjectLogic with two customer
 * fields, three articles and bank transfer and PayPal payment, exports the page in the three
 * layouts, saves the project as .dab and loads it back.
 * Usage: OrderFormExample.exe <standard.html> <bootstrap.html> <w3css.html> <project.dab>
 */
using System;
using FormMakerLogic.Export;
using FormMakerLogic.Model;
using OrderFormLogic;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;

namespace OrderFormExample
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.WriteLine("Usage: OrderFormExample.exe <standard.html> <bootstrap.html> <w3css.html> <project.dab>");
                return 1;
            }

            // settings of the order form (script and style links of new projects)
            OfAppSettings.Load();
            OfProjectLogic project = OfProjectLogic.Instance;
            project.New();
            FillProject(project.OFModel);
            FormMakerDialogs.AddCustomerFieldsAndPrintIframes(args[0]);

            for (int formType = 0; formType < 3; formType++)
            {
                project.OFModel.ComboFormType = formType;
                Exporter.Instance.ExportToFile(args[formType]);
                Console.WriteLine("Exported layout " + formType + " to " + args[formType]);
            }

            project.Save(args[3]);
            project.Load(args[3]);
            Console.WriteLine("Saved and loaded " + args[3] + ": " + project.OFModel.ItemFields.Count + " articles, payment "
                + (project.OFModel.PaymentData.Active ? "on" : "off") + ", licensed: " + project.OFModel.IsLicensed);
            return 0;
        }

        /// <summary>
        /// Three articles, bank transfer and PayPal (the customer fields come through FormMakerDialogs).
        /// </summary>
        public static void FillProject(OFDataModel m)
        {
            m.FormName = "bestellung";

            ItemField shirt = new ItemField { Name = "T-Shirt", Beschreibung = "Baumwolle", Preis = 19.90m, Mwst = 19, ArtikelNummer = "TS-1", ArtikelTyp = ItemField.ItemType.COUNT };
            SelectPriceOption print = new SelectPriceOption { NameLabel = "Druck" };
            print.Items.Add(new SelectPriceItem("einseitig", "0"));
            print.Items.Add(new SelectPriceItem("beidseitig", "4.5"));
            shirt.Optionen.Add(print);
            m.ItemFields.Add(shirt);
            m.ItemFields.Add(new ItemField { Name = "Geschenkverpackung", Preis = 3.50m, Mwst = 19, ArtikelNummer = "GV-1", ArtikelTyp = ItemField.ItemType.CHECKBOX });
            m.ItemFields.Add(new TextField { Heading = "Hinweis", Text = "Alle Preise inklusive MwSt." });

            m.PaymentData.Active = true;
            m.PaymentData.BankTransferData.Active = true;
            m.PaymentData.PaypalPaymentData.Active = true;
            m.PaymentData.PaypalPaymentData.Address = "shop@example.com";
        }
    }
}
