// Stand-in for the UI.Dates date picker asset (not served): the date format its pickers show
// and parse, written from the program's callers.
namespace UI.Dates
{
    public static class DatePickerUtilities
    {
        public static string DateFormat = "dd/MM/yyyy";

        public static string ToDateString(SerializableDate date)
        {
            return date == null ? "" : date.Date.ToString(DateFormat);
        }
    }
}
