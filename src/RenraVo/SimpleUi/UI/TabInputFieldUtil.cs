/*
 * Moves UI focus with Tab to the Selectable below the current one, or to the one above while Shift
 * is held, and wraps to the first registered Selectable when there is no neighbour.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.UI
{
    public class TabInputFieldUtil : MonoBehaviour
    {
        EventSystem system;

        // Use this for initialization
        void Start()
        {
            // Caches the EventSystem active at start; Update reads its selection on each Tab
            // press.
            system = EventSystem.current;
        }

        // Update is called once per frame
        void Update()
        {
            if (!Input.GetKeyDown(KeyCode.Tab))
            {
                return;
            }

            // Nothing happens when nothing is selected or when the selection is not a Selectable.
            if (system.currentSelectedGameObject == null)
            {
            }
            else if (system.currentSelectedGameObject.GetComponent<Selectable>() == null)
            {
            }
            else
            {
                var next = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)
                    ? system.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnUp()
                    : system.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnDown();

                if (next != null)
                {
                    var inputfield = next.GetComponent<InputField>();
                    if (inputfield != null)
                    {
                        inputfield.OnPointerClick(new PointerEventData(system));
                    }

                    system.SetSelectedGameObject(next.gameObject);
                }
                else
                {
                    // Wraps around using the first entry of Unity's list of active Selectables.
                    next = Selectable.allSelectables[0];

                    system.SetSelectedGameObject(next.gameObject);
                }
            }
        }
    }
}
