/*
 * Holds the latest robot state, navigation feedback and speed, and turns them into multi-line
 * status text.
 */
using JallaRex;
using UnityEngine;

public class SpotModel
{
    public float speed;
    public Elraria.Api.GraphNav.NavigationFeedbackResponse navigationState;
    public Elraria.Api.RobotState state;

    /// <summary>
    /// state must be set before calling. Each fault section appears only when its list has entries,
    /// and only the first battery is reported.
    /// </summary>
    public string getStatusString()
    {
        string s = "";

        if (state.SystemFaultState != null && !state.SystemFaultState.Faults.isNullOrEmpty())
        {
            var faults = state.SystemFaultState.Faults;
            s += "System Faults:\n";
            for (int i = 0; i < faults.Count; i++)
            {
                var fault = faults[i];
                s += fault.Name + " - " + fault.ErrorMessage + "\n";
            }
        }

        if (state.BatteryStates.Count > 0)
        {
            var bat = state.BatteryStates[0].ChargePercentage.GetValueOrDefault();
            s += string.Format("Battery:{0}\n", bat);

        }

        if (state.BehaviorFaultState != null && !state.BehaviorFaultState.Faults.isNullOrEmpty())
        {
            var faults = state.BehaviorFaultState.Faults;

            s += "Behavior Faults:\n";
            for (int i = 0; i < faults.Count; i++)
            {
                var fault = faults[i];
                s += fault.Cause + " - " + fault.Status + "\n";
            }
        }

        // Missing navigation feedback prints Navigation Status:null instead of throwing.
        s += "Navigation Status:" + (this.navigationState?.Status.ToString() ?? "null") + "\n";

        return s;
    }
}
