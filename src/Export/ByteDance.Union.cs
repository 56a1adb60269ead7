/*
 * Wraps an Android Java ad object so C# code can open its dislike dialog and register a listener,
 * which is wrapped in a DislikeInteractionCallback before being handed to Java.
 */
using UnityEngine;

namespace ByteDance.Union
{
	public sealed class AdDislike
	{
		private readonly AndroidJavaObject ad;

		internal AdDislike(AndroidJavaObject ad)
		{
			this.ad = ad;
		}

		public void ShowDislikeDialog()
		{
			ad.Call("showDislikeDialog");
		}

		public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
		{
			DislikeInteractionCallback dislikeInteractionCallback = new DislikeInteractionCallback(listener);
			ad.Call("setDislikeInteractionCallback", dislikeInteractionCallback);
		}
	}
}
