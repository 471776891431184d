// Stand-in for the ad network (UnityEngine.Advertisements). No ad network is here and none is rebuilt: Show prints
// the placement and its result and calls back at once. With no network the result is Failed; only a test may set
// another.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo ("Game.Tests")]

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static ShowResult result = ShowResult.Failed;

		public static void Show (string placementId, ShowOptions showOptions = null)
		{
			Engine.Print ("ad " + placementId + " " + result);
			if (showOptions != null && showOptions.resultCallback != null)
				showOptions.resultCallback (result);
		}
	}
}
