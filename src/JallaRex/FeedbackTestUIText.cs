// Own code of the program, written from its caller (DogWalkTest's map list): one row of the robot
// test scene's list, a waypoint or an edge, that reports a click with its row.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JallaRex
{
    public class FeedbackTestUIText : MonoBehaviour
    {
        public string id;
        public bool isEdge;
        public Action<FeedbackTestUIText> onClick;

        public void setID(string id, string name, bool isEdge = false)
        {
            this.id = id;
            this.isEdge = isEdge;
            GetComponentInChildren<Text>().text = name;
            GetComponent<Button>().onClick.AddListener(() => onClick?.Invoke(this));
        }
    }
}
