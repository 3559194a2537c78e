using UnityEngine;
using System;                   // Console
using System.Collections;		// Coroutine
using UnityEngine.UI;           // Unity UI Elements
using RenraVo;              // Unity Simple UI

using Elraria.Api;               // Data Acquisition API

/** JallaRex namespace */
namespace JallaRex {

  public class NewBehaviourScript : MonoBehaviour {
    //---------------- Private Public attributes
    //---------------- Public class attributes (public)
    UcButton _bu_colorRed = null;
    UcButton _bu_colorGreen = null;
    UcButton _bu_colorBlue = null;

    //---------------- Public class attributes (readonly)
    //---------------- Protected attributes
    //... Cache prefab resources
    //... Cache objects
    //---------------- Event functions
    //---------------- Other functions
    IEnumerator setColorRed() {
      UcWidget.SetColorRed();      // Set overlay to red
      // The color is applied before this single yield, so it takes effect on the coroutine's first
      // step.
      yield return null;
    }

    IEnumerator setColorGreen() {
      UcWidget.SetColorGreen();    // Set overlay to green
      yield return null;
    }

    IEnumerator setColorBlue() {
      UcWidget.SetColorBlue();     // Set overlay to blue
      yield return null;
    }

    //---------------- Overrides
    void Awake() {
      //-- Initialize resources, called before OnEnable

      //-- 2D User Interface

      {
        // All three buttons are created on this one widget.
        var wid = UcWidget.Create("Prefabs/Background");

        // Each button is given this behaviour and a coroutine method as its handler. The button's
        // own color set next matches the overlay color that handler applies.
        _bu_colorRed = UcButton.Create("ColorRed", this, wid, setColorRed);
        _bu_colorRed.SetColorRed();

        _bu_colorGreen = UcButton.Create("ColorGreen", this, wid, setColorGreen);
        _bu_colorGreen.SetColorGreen();

        _bu_colorBlue = UcButton.Create("ColorBlue", this, wid, setColorBlue);
        _bu_colorBlue.SetColorBlue();
      }
    }

    void OnEnable() {
    }
    void Update() {
    }
    void OnDisable() {
    }
    void OnDestroy() {
    }
  }
}
