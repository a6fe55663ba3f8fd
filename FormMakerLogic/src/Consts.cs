/*
 * Constants of the form maker program.
 */
namespace FormMakerLogic
{
    public static class Consts
    {
        // Store edition (no activation or upgrade hints); not the Store build
        public const bool WINSTOREAPP = false;
    }
}
