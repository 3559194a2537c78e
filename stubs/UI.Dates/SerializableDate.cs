// Stand-in for UI.Dates' SerializableDate, written from its callers: a date that converts to and
// from DateTime.
using System;

namespace UI.Dates
{
    [Serializable]
    public class SerializableDate
    {
        public DateTime Date;

        public SerializableDate()
        {
        }

        public SerializableDate(DateTime date)
        {
            Date = date;
        }

        public static implicit operator DateTime(SerializableDate serializableDate)
        {
            return serializableDate == null ? default(DateTime) : serializableDate.Date;
        }

        public static implicit operator SerializableDate(DateTime date)
        {
            return new SerializableDate(date);
        }

        public override string ToString()
        {
            return Date.ToString(DatePickerUtilities.DateFormat);
        }
    }
}
