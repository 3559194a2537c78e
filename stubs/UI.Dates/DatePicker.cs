// Stand-in for the UI.Dates date picker component, written from its callers (admin dialogs,
// markup dialog): holds the selected date; a view sets it, the code reads it.
using UnityEngine;

namespace UI.Dates
{
    public class DatePicker : MonoBehaviour
    {
        public SerializableDate SelectedDate = new SerializableDate();
    }
}
