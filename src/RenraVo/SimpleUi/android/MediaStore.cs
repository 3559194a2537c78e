/*
 * Mirrors names from Android's MediaStore: the image-capture action string, and a property that
 * fetches EXTERNAL_CONTENT_URI through JNI on every access.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.android
{
	public class MediaStore
	{
		public const string ACTION_IMAGE_CAPTURE = "android.media.action.IMAGE_CAPTURE";

		public class Images
		{
			public class Media
			{
				public static AndroidJavaObject EXTERNAL_CONTENT_URI =>
					new AndroidJavaClass("android.provider.MediaStore$Images$Media")
					   .GetStatic<AndroidJavaObject>("EXTERNAL_CONTENT_URI");
			}
		}
	}
}
