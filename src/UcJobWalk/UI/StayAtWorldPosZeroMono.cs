using UnityEngine;
using System;

namespace UcJobWalk.UI {
  /// <summary>
	/// this component makes a GameObject stay at a specific world position by periodically
  /// resetting its position to worldPosToStayAt.
  /// this is handy when you need to fix issues with objets shifting positions behind the scenes due
  /// to scripting issues and so.
  /// </summary>
  public class StayAtWorldPosZeroMono : MonoBehaviour {
  	public Vector3 worldPosToStayAt = Vector3.zero;
    /// <summary>
    /// The countdown gates the reset, so the position is forced back roughly once per timer period
    /// rather than every frame.
    /// </summary>
    private Func<bool> timer = TimerCountdown.newTimeCounter(1);

    void Update() {
      if (!timer())
        return;

      // This sets the world position, not the local one, so parent movement between resets is
      // undone.
      transform.position = worldPosToStayAt;
    }
  }
}
