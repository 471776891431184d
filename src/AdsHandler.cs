using System;
using UnityEngine.Advertisements;

/// <summary>
/// The game's ad wrapper, a plain class like GameManager: interstitials and videos between scenes, and the rewarded
/// video that unlocks a locked item.
/// </summary>
public class AdsHandler
{
	private static AdsHandler instance;


	private AdsHandler ()
	{
	}

	public static AdsHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AdsHandler ();
			}
			return instance;
		}
	}

	public void ShowChartbost ()
	{
		Advertisement.Show ("chartboost");
	}

	public void ShowIntestitial ()
	{
		Advertisement.Show ("interstitial");
	}

	public void ShowUnityAd ()
	{
		Advertisement.Show ("video");
	}

	/// <summary>
	/// Shows the rewarded video; the callback gets true only when the video was watched to the end.
	/// </summary>
	public static void PlayUnityVideoAd (Action<bool> callback)
	{
		ShowOptions options = new ShowOptions ();
		options.resultCallback = result => callback (result == ShowResult.Finished);
		Advertisement.Show ("rewardedVideo", options);
	}
}
