/*
 * Polls the AR background texture on a timer and decodes QR codes from its pixels with ZXing on a
 * worker thread. A found result is broadcast on the main thread under QR_MARKER_FOUND. Disabling
 * or a texture change clears the cached texture so the next tick fetches it again.
 */
using UcCamera;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using ZXing;
using System.Threading;
using System;

[System.Obsolete("Uses old UserHead logic, likely not working anymore")]
[RequireComponent(typeof(ARBackground))]
public class QrCodeScanner : MonoBehaviour {
	public float updateRateInSeconds = .1f;
	private Func<bool> onTimerRestart = TimerCountdown.newTimeCounter(.1f);
	public const string QR_MARKER_FOUND = "qrMarkerFound";
	public bool tryInverted, tryRotated;

	private ZXing.BarcodeReader breader;
	
	
	/// <summary>
	/// With createIfNull the scanner is added to the background if absent; otherwise it returns
	/// null while no background exists.
	/// </summary>
	public static QrCodeScanner instance(bool createIfNull) {
		if (createIfNull) return UserHead.arBackground.aEx_GetOrAddComponent<QrCodeScanner>();
		else return UserHead.hasArBackgroundCreated()? UserHead.arBackground.GetComponent<QrCodeScanner>() : null;
	}
	
	void Awake(){
		breader = new ZXing.BarcodeReader();
	}
	
	public void OnEnable(){
		EventBus.AddEventListener(this, "onArBackgroundTextureChanged", reset);
	}
	
	Texture cameraTexture;
	public void OnDisable() {
		cameraTexture = null;
	}

	public void reset(){
		cameraTexture = null;
	}
	
	/// <summary>
	/// Set before a worker starts and cleared by it, so ticks are skipped while a decode is in
	/// flight.
	/// </summary>
	bool scannerIsBusy;
	
	float timeSum;
	void Update(){
		if(!onTimerRestart()) {
			return;
		}
		startQrScannerThread();
	}

	void startQrScannerThread(){
		// If no background exists, the component disables itself, which stops further Updates.
		if (cameraTexture == null) {
			ARBackground ar = ARBackground.instance(true);
			if (ar == null) {
				enabled = false;
				return;
			}
			cameraTexture = ar.getBackgroundTexture();
		}
		if(cameraTexture != null && !scannerIsBusy) {
			if(cameraTexture is WebCamTexture) {
				WebCamTexture webcamTexture = cameraTexture as WebCamTexture;
				// Skips frames the camera has not refreshed, so one image is not decoded twice.
				if(!webcamTexture.didUpdateThisFrame) {
					return;
				}
				// Pixels are copied here on the main thread; the worker only receives the array.
				startScanning(webcamTexture.GetPixels32(), cameraTexture.width, cameraTexture.height);
			} else if(cameraTexture is Texture2D) {
				startScanning((cameraTexture as Texture2D).GetPixels32(), cameraTexture.width, cameraTexture.height);
			} else {
				UnityEngine.Debug.LogWarning("cameraTexture=" + cameraTexture + " has no usable type for QR scanner");
			}
		}
	}

	void startScanning(Color32[] frame, int frameWidth, int frameHeight) {
		scannerIsBusy = true;
		new Thread(delegate (){
			breader.TryInverted = tryInverted; 
			breader.AutoRotate = tryRotated; 
			ZXing.Result res = breader.Decode(frame, frameWidth, frameHeight);
			if(res != null) {
				// Delivered on the main thread and dropped if the scanner was disabled meanwhile.
				MainThread.InvokeAsync(()=> {
					if(enabled) {
						EventBus.Broadcast<ZXing.Result, QrCodeScanner>(QR_MARKER_FOUND, res, this);
					}
				}, false);
			}
			// Cleared whether or not a code was found.
			scannerIsBusy = false; 
		}).Start();
	}
	
}
