/*
 * Namespace DALogic.PDF, imported by the order form exports; the PDF helpers live in the host programs.
 */
namespace DALogic.PDF
{
    public static class PdfNamespace
    {
    }
}
