/*
 * Gives a gaze "click": when the head stops over something clickable, a ring fills and then a
 * click is simulated at the screen centre. Awake builds a world-space crosshair canvas as a child
 * of this object, OnEnable connects to a CameraMovementDetector's no-movement start and end events
 * and to EventBus, and Start creates the InputHelper that every hit test and click goes through,
 * so no dwell can start before Start has run. A no-movement start picks the target and starts a
 * coroutine that fills the ring over noMovementFinishTime and then calls triggerClick. A mouse
 * button release or a "GearVrClick" event clicks at once.
 */
using System;
using System.Collections;
using RenraVo.SimpleUi.Commands;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.XR;
using CanvasGroup = UnityEngine.CanvasGroup;
using Image = UnityEngine.UI.Image;

namespace UcInput
{
   /// <summary>
   /// THis add a hands free 'click mechanic' to the VR scene - i.e. flying in cardboard app series etc.
   /// </summary>
   public class HandsfreeClick : MonoBehaviour
   {
      /// <summary>
      /// How long there has to be no movement to trigger the click (in seconds)
      /// </summary>
      [Tooltip("How long there has to be no movement to trigger the click (in seconds)")]
      public float noMovementFinishTime = 1.5f;

      /// <summary>
      /// How often the progress bar status is updated (5 means every 5 percent)
      /// </summary>
      [Tooltip("How often the progress bar status is updated (5 means every 5 percent)")]
      [Range(0.1f,100)]
      public float noMovementStatusUpdateInterval = 5;

      /// <summary>
      /// maximal time between last update and new start event to count as the same new movement event
      /// </summary>
      [Tooltip( "maximal time between last update and new start event to count as the same new movement event" )]
      public float maxTimeDelta = 0.5f;

      const float sizeFactor = 25f;

      /// <summary>
      /// Sizes are in world units because the canvas is world space; the 0.06 ring and 0.036 dot
      /// sit inside the 0.08 square.
      /// </summary>
      float uiSize = 0.08f;
      float ringSize = 0.06f;
      float dotSize = 0.036f;
      /// <summary>
      /// Distance between the crosshair and the camera
      /// </summary>
      [Tooltip( "Distance between the crosshair and the camera" )]
      public float distanceToCamera = 0.5f;
      public string imageForDot = "RenraVo/SimpleUi/Icons/blueRing";
      public string imageForRing = "RenraVo/SimpleUi/Icons/orangeRing";


      //fields


      InputHelper inpHelper;

      /// <summary>
      /// The ring image; its fillAmount, 0 to 1, shows dwell progress.
      /// </summary>
      Image progressBar;

      CameraMovementDetector movementDetector;

      /// <summary>
      /// Time.time at which the current dwell began; triggerClick also resets it.
      /// </summary>
      float noMovementStart;

      /// <summary>
      /// Loop condition of runClickTimer; clearing it ends the timer at its next frame.
      /// </summary>
      bool noMovementActive;

      /// <summary>
      /// Time of the last ring redraw; noMoveStart also uses it to decide whether a new start
      /// continues the previous dwell.
      /// </summary>
      float noMovementLastUpdate;

      float curPercentage;

      /// <summary>
      /// Object of the current dwell; a different object under the cursor restarts the timer.
      /// </summary>
      GameObject toClick;

      GameObject crosshairUi;

      [Obsolete("Attach manually to the correct camera",true)]
      public static HandsfreeClick instance( bool createIfNull ) {
          var cam = Camera.main.gameObject;
          if( !createIfNull )
              return cam.GetComponent<HandsfreeClick>();
          var yourSelf = cam.aEx_GetOrAddComponent<HandsfreeClick>();
          cam.aEx_GetOrAddComponent<CameraMovementDetector>();
          return yourSelf;
      }

      internal void validateIfRunningCorrectly() {

      }


      [Obsolete( "Attach manually to the correct camera", true )]
      public static bool useAutoCursorClicker( bool enableAutoClicking ) {

         // Auto clicking is forced on for an external camera or an HMD, then turned off again when
         // external controllers are present, except on GearVR.
         if( VRHelper.IsExternalMainCam || VRHelper.IsHmd() ) {
            enableAutoClicking = true;
         }

         //gearvr has an "external controller", but is not detected as one as this sensor does NOT have the same mechanic as a daydream ie (i.e. it can click, thus is detected as an internal controller
         if( VRHelper.hasExternalControllersEnabled() ) {
            if( VRHelper.isGearVr() ) {
               Debug.LogError( "GearVR returns hasExternalControllersEnabled = true!" );
            } else {
               enableAutoClicking = false;
            }
         }
         return instance( enableAutoClicking ).aEx_setEnabled( enableAutoClicking );
      }

      void Awake() {
         createCrosshairUi();
         // The PhysicsRaycaster lets event-system raycasts hit 3D colliders, not only UI.
         if( GetComponent<PhysicsRaycaster>() == null )
            gameObject.AddComponent<PhysicsRaycaster>();
      }

      void OnEnable() {

         // Picks up a detector already on this object; the listener below catches one that starts
         // later.
         setCameraMovementDetectorRef( GetComponent<CameraMovementDetector>() );
         EventBus.AddEventListener<CameraMovementDetector>( this, "camera movement detector started",
                                                            setCameraMovementDetectorRef );

         EventBus.AddEventListener( this, "camera movement detector enabled",
                                    cameraMovementDetectorEnabled );

         EventBus.AddEventListener( this, "camera movement detector disabled",
                                    cameraMovementDetectorDisabled );

         crosshairUi.aEx_SetActive( true );

         EventBus.AddEventListener( this, "GearVrClick", triggerClick );

      }



      void OnDisable() {
         if( movementDetector != null && movementDetector.enabled ) {
            // These detector listeners are added again by setCameraMovementDetectorRef on the next
            // enable.
            movementDetector.OnNoMovementStart.RemoveListener( onNoMoveStartCallback );
            movementDetector.OnNoMovementEnd.RemoveListener( nomoveEnd );
         }
         // Also drops the "GearVrClick" listener, so that event clicks only while enabled.
         EventBus.RemoveAllEventListeners( this );
         crosshairUi.SetActive( false );
      }

      void Start() {
         inpHelper = new InputHelper();
      }

      void setCameraMovementDetectorRef( CameraMovementDetector reference ) {
         // A null reference is ignored and the previous detector is kept.
         if( reference == null )
            return;
         movementDetector = reference;

         movementDetector.OnNoMovementStart.AddListener( onNoMoveStartCallback );
         movementDetector.OnNoMovementEnd.AddListener( nomoveEnd );
      }

      private void cameraMovementDetectorEnabled() {

      }

      private void cameraMovementDetectorDisabled() {
         Debug.LogWarning( "CameraMovementDetector was disabled!" );
      }


      void createCrosshairUi() {
         // Guards against building a second crosshair if this runs again.
         if( crosshairUi != null ) return;

         crosshairUi = gameObject.aEx_addChild( new GameObject( "CrosshairUi" ), false, false );
         crosshairUi.layer = LayerMask.NameToLayer( "UI" );
         var crossHairCanvas = crosshairUi.aEx_GetOrAddComponent<Canvas>();
         // World space with a local Z of distanceToCamera keeps the crosshair in front of the
         // camera as it moves.
         crossHairCanvas.renderMode = RenderMode.WorldSpace;
         crossHairCanvas.sortingOrder = 10;

         var crosshairTransform = crosshairUi.aEx_GetOrAddComponent<RectTransform>();
         crosshairTransform.SetWidth( uiSize );
         crosshairTransform.SetHeight( uiSize );

         // distanceToCamera is read only here, so later changes do not move the crosshair.
         crosshairTransform.localPosition = new Vector3(0, 0, distanceToCamera);

         var crosshaircanvasGroup = crosshairUi.aEx_GetOrAddComponent<CanvasGroup>();
         crosshaircanvasGroup.interactable = false;
         // Without this the crosshair would sit in front of everything and could be hit by the
         // clickable-object lookup at the screen centre.
         crosshaircanvasGroup.blocksRaycasts = false;

         var crosshairDot = crosshairUi.aEx_addChild(new GameObject( "Dot" ),false,false);
         crosshairDot.layer = LayerMask.NameToLayer( "UI" );
         var dotTransform = crosshairDot.aEx_GetOrAddComponent<RectTransform>();
         dotTransform.sizeDelta = new Vector2( dotSize, dotSize );
         var imgDot = crosshairDot.aEx_GetOrAddComponent<Image>();
         imgDot.sprite = IO.loadAsset<Sprite>( imageForDot );

         var ring = crosshairUi.aEx_addChild(new GameObject( "Ring" ),false,false);
         ring.layer = LayerMask.NameToLayer( "UI" );
         var ringTransform = ring.aEx_GetOrAddComponent<RectTransform>();
         ringTransform.sizeDelta = new Vector2( ringSize, ringSize );
         progressBar = ring.aEx_GetOrAddComponent<Image>();
         var mat = IO.loadAsset<Sprite>(imageForRing) ;
         progressBar.sprite = mat;
         // Filled type makes fillAmount draw only part of the ring.
         progressBar.type = Image.Type.Filled;
         progressBar.fillAmount = 0f;
      }


      void onNoMoveStartCallback() {
         noMoveStart();
      }





      /// <summary>
      /// Returns false, clearing the ring, when Start has not run, nothing clickable is at the
      /// centre, or the object's OnClickCommand has triggerInStereoMode off. The same object seen
      /// again within maxTimeDelta of the last ring update keeps its start time, so a dwell 1.0 s
      /// in, broken for 0.3 s, resumes with 0.5 s left of 1.5.
      /// </summary>
      public bool noMoveStart() {
         if( inpHelper == null ) {
            return false;
         }

         Vector2 screenCenter = getScreenCenter();
         GameObject thingUnderCursor = inpHelper.getClickableObjectAt( screenCenter );

         if( thingUnderCursor == null || ( thingUnderCursor.GetComponent<OnClickCommand>() != null && !thingUnderCursor.GetComponent<OnClickCommand>().triggerInStereoMode ) ) {
            setProgressbar( 0 );
            return false;
         }

         if( !thingUnderCursor.Equals( toClick ) || Time.time - noMovementLastUpdate > maxTimeDelta ) {
            toClick = thingUnderCursor;
            noMovementStart = Time.time;
            setProgressbar( 0 );
         }

         noMovementActive = true;
         StartCoroutine( runClickTimer() );
         return true;
      }

      /// <summary>
      /// With XR on this is half the eye texture size, integer-divided; without it the width is
      /// scaled by the main camera's viewport width, so 1920 by 1080 with rect width 0.5 gives
      /// (480, 540).
      /// </summary>
      private static Vector2 getScreenCenter() {
         if( XRSettings.enabled ) {
            return new Vector2( XRSettings.eyeTextureWidth / 2, XRSettings.eyeTextureHeight / 2 );
         }
         return new Vector2(Screen.width / 2f * Camera.main.rect.width, Screen.height / 2f);
      }

      public void nomoveEnd() {
         StopCoroutine( runClickTimer() );
         // Clearing the flag is what ends the timer loop.
         noMovementActive = false;
      }

      IEnumerator runClickTimer() {
         while( noMovementActive ) {

            // A fraction, not a percentage: 0.75 s into a 1.5 s dwell gives 0.5.
            curPercentage = ( Time.time - noMovementStart ) / ( noMovementFinishTime );
            if( curPercentage >= 1 ) {
               // triggerClick clears noMovementActive, so the loop exits on its next pass.
               triggerClick();
            } else if( ( ( Time.time - noMovementLastUpdate ) / ( noMovementFinishTime ) ) >= ( noMovementStatusUpdateInterval / 100 ) ) {
               setProgressbar( curPercentage );
               noMovementLastUpdate = Time.time;
            }
            yield return null;
         }

      }

      public void Update() {
         // A release of the primary mouse button clicks at the screen centre straight away.
         if( Input.GetMouseButtonUp( 0 ) ) {
            triggerClick();
         }
      }

      void setProgressbar( float percentage ) {
         progressBar.fillAmount = percentage;
      }

      /// <summary>
      /// Clicks at the screen centre, empties the ring, stops the running timer and restarts the
      /// dwell clock so the next dwell begins from zero.
      /// </summary>
      void triggerClick() {

         inpHelper.simulateClick( getScreenCenter() );
         setProgressbar( 0 );
         noMovementActive = false;
         noMovementStart = Time.time;
      }

   }
}
