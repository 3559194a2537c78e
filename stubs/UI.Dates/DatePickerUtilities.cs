// Stand-in for UI.Dates' DatePickerUtilities, written from its callers (markup data, markup
// dialog): the date format the picker shows and writes.
namespace UI.Dates
{
    public static class DatePickerUtilities
    {
        public static string DateFormat = "yyyy-MM-dd";

        public static string ToDateString(SerializableDate date)
        {
            return date == null ? "" : date.Date.ToString(DateFormat);
        }
    }
}
