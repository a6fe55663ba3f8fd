/*
 * Date field with a calendar; the calendar design is project-wide (DataModel.CalendarDesign_*).
 */
namespace FormMakerLogic.Model
{
    public class CalendarData : AFormFieldData
    {
        public string Groesse { get; set; } = "";
        public string Vorgabewert { get; set; } = "";
        public bool Vorgabeloeschen { get; set; }
        public int StartYear { get; set; } = 1900;
        public int EndYear { get; set; } = 2100;
        // the first date offered is today plus RelativeDateDays
        public bool RelativeDateToday { get; set; }
        public int RelativeDateDays { get; set; }
    }
}
