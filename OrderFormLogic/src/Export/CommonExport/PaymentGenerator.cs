/*
 * Fills a payment template with the payment labels and removes the sections of disabled methods.
 * It then replaces the maxspan placeholder in the result. The template engine is created in the
 * constructor and filled by Generate.
 */
using FormMakerLogic.Export;
using FormMakerLogic.Export.Template;
using OrderFormLogic.Model;

namespace OrderFormLogic.Export.CommonExport
{
    public class PaymentGenerator
    {
        private TemplateEngine tp;
        private OFDataModel model;

        public PaymentGenerator(string templatePath, OFDataModel model)
        {
            tp = new TemplateEngine(templatePath, false);
            this.model = model;
        }

        public string Generate()
        {
            string pay = "";

            // When payments are inactive, pay stays empty and the maxspan replacement leaves it
            // empty, so the result is "".
            if (model.PaymentData.Active)
            {
                tp.Insert("bezahlung", model.PaymentData.PaymentLabelData.EdtPayment);

                tp.Insert("Vorkasse", model.PaymentData.PaymentLabelData.EdtPrepayment);
                tp.Insert("VorkasseLabel", model.PaymentData.PaymentLabelData.EdtPrepaymentLabel);

                tp.Insert("Vorkasse2", model.PaymentData.PaymentLabelData.EdtPrepayment2);
                tp.Insert("VorkasseLabel2", model.PaymentData.PaymentLabelData.EdtPrepaymentLabel2);

                tp.Insert("Lastschrift", model.PaymentData.PaymentLabelData.EdtDebit);
                tp.Insert("LastschriftLabel", model.PaymentData.PaymentLabelData.EdtDebitLabel);

                tp.Insert("Kontoinhaber", model.PaymentData.PaymentLabelData.EdtAccountHolder);
                tp.Insert("IBAN", model.PaymentData.PaymentLabelData.EdtIban);
                tp.Insert("BIC", model.PaymentData.PaymentLabelData.EdtBic);

                tp.Insert("paypal", model.PaymentData.PaymentLabelData.EdtPaypal);
                tp.Insert("PaypalLabel", model.PaymentData.PaymentLabelData.EdtPaypalLabel);

                // Each disabled payment method has its named template part removed, while active
                // methods keep their section.
                if (!model.PaymentData.BankTransferData.Active)
                {
                    tp.RemovePart("banktransfer");
                }

                if (!model.PaymentData.BankTransferData2.Active)
                {
                    tp.RemovePart("banktransfer2");
                }

                if (!model.PaymentData.SepaDebitData.Active)
                {
                    tp.RemovePart("directdebit");
                }

                if (!model.PaymentData.PaypalPaymentData.Active)
                {
                    tp.RemovePart("paypal");
                }

                // The content is read only after all inserts and removals have been applied to the
                // template.
                pay = tp.GetContent();

            }


            // The column span computed from the form fields replaces every maxspan placeholder,
            // letting the payment block stretch across the form's width.
            int maxSpan = ExportHelper.GetMaxSpan(model.FormFields);
            pay = pay.Replace("<!--maxspan-->", maxSpan.ToString());

            return pay;
        }

       
    }
}
