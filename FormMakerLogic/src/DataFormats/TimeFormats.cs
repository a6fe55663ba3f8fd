/*
 * Display formats of the times a time field offers.
 */
namespace FormMakerLogic.DataFormats
{
    public static class TimeFormats
    {
        public const string H24 = "HH:mm";
        public const string AMPM = "hh:mm tt";
    }
}
