/*
 * Holds a handle to a Java class looked up by name; the referrer getter returns null, and two
 * static helpers attach the current thread to JNI and detach it.
 */
using UnityEngine;
using UnityEngine.UI;


namespace RenraVo.SimpleUi.Util
{
	public class AndroidReferrerReceiver
	{
		private const int PDF_RESOLUTION = 3000;
		private AndroidJavaClass javaClass;

		public AndroidReferrerReceiver()
		{
			javaClass = new AndroidJavaClass("com.torvanor.unity.intentfilter.InstallReferrerReceiver");
		}

		public string getAndroidPlaystoreReferrer()
		{
			return null;
		}

		static void connectToCurrentThread()
		{
			AndroidJNI.AttachCurrentThread();
		}

		static void disconnectFromCurrentThread()
		{
			AndroidJNI.DetachCurrentThread();
		}
	}
}
