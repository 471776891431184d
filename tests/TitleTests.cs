/*
 * Checks the title level and the things that last beyond it. These are the timed lines printed at
 * start, music that alternates on each visit, the play and privacy buttons, ambient scripts,
 * looping movers on the story level, and how bad command lines are reported. Printed lines begin
 * with the game time to two decimals, and the asserts match on it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
	[Fact]
	public void TitlePlaysMusicAndAnAdThenBringsThePiecesIn ()
	{
		string printed = Start ("wait 4");
		Assert.Contains ("0.02 sound BgSound play", printed);
		Assert.Contains ("0.03 ad chartboost Failed", printed);
		foreach (string bubbles in new[] { "1", "2", "21", "3", "4" })
			Assert.Contains ("0.03 particles BubbleParticls" + bubbles, printed);
		At ("Counter_Top", 0.024f, 2.806f);
		Assert.Equal (1, Find ("Counter_Top").transform.localScale.x, 3);
		At ("Drink", 2.069f, -3.581f);
		Vector3 title = Find ("Text").transform.position;
		Vector3 button = Find ("PlayBtn").transform.localScale;
		// After 30.3 more seconds the title text and the play button have both changed from the
		// recorded values, so their moves keep running.
		More ("wait 30.3");
		Assert.NotEqual (title.y, Find ("Text").transform.position.y);
		Assert.NotEqual (button.x, Find ("PlayBtn").transform.localScale.x);
	}

	[Fact]
	public void MusicTakesTurnsOnEachVisit ()
	{
		string first = Start ("wait 0.1");
		// Each Escape from the story returns to the title, giving the second and third visits.
		string second = More (Story + "key Escape\nwait 0.1");
		string third = More (Story + "key Escape\nwait 0.1");
		Assert.Contains ("sound BgSound play", first);
		Assert.DoesNotContain ("BgSound2", first);
		Assert.Contains ("sound BgSound2 play", second);
		Assert.Contains ("sound BgSound stop", second);
		Assert.Contains ("sound BgSound play", third);
		Assert.Contains ("sound BgSound2 stop", third);
	}

	[Fact]
	public void PlayLoadsTheStoryOneSecondAfterTheClickSound ()
	{
		string printed = Start (Story);
		Assert.Contains ("0.03 sound PlaySound play", printed);
		// The level loads one second after the click sound: 0.03 plus 1 gives 1.03.
		Assert.Contains ("1.03 level 1 SceneOne", printed);
	}

	[Fact]
	public void PrivacyButtonOpensThePolicy ()
	{
		Assert.Contains ("open http://www.kidsgames.example/Privacy_Policy.html", Start ("click PrivacyBtn"));
	}

	[Fact]
	public void AmbientScriptsRunAndKeepTheirObjectsAcrossLevels ()
	{
		Start ("wait 1");
		Assert.Equal (15, Find ("Star").transform.localEulerAngles.z, 1);
		Assert.Equal (1.1, Find ("Bubble").transform.localScale.x, 2);
		Assert.Equal (5, Find ("Glow").GetComponent<Renderer> ().sortingOrder);
		GameObject music = Find ("BgSound");
		string printed = More (Story + "click NextBtn 1 2");
		// The music object survives the load of level 1 as the same instance and keeps playing.
		Assert.Same (music, Find ("BgSound"));
		Assert.True (music.GetComponent<AudioSource> ().isPlaying);
		// A click with coordinates puts EatParticls at the point given.
		At ("EatParticls", 1, 2);
		Assert.Contains ("particles EatParticls", printed);
	}

	[Fact]
	public void MoversLoopAlongTheirPointsWithTheirDelaysAndLegTimes ()
	{
		Start (Story);
		// Frames are counted from 62, which the test takes as the story's start. Each point is
		// checked at 62 plus seconds × 60 rounded; for example, 3.2 s gives frame 254.
		int built = 62;
		(float seconds, string name, float x, float y)[] path =
		{
			(3.2f, "FishOne", -3, -6.5f), (3.2f, "FishTwo", 4, -8.5f), (3.2f, "FishThree", -3, -11.5f),
			(3.9f, "Fish5", 0, -13), (4.2f, "Fish4", 0, -12), (6.8f, "Cloud", 0, 4),
			(8.2f, "FishTwo", 0, -8.5f), (8.2f, "FishThree", 3, -11.5f), (9.2f, "FishOne", 3, -6.5f),
			(10.4f, "Fish5", 0, -13), (11.2f, "Fish4", 0, -12), (13.2f, "FishThree", -3, -11.5f),
			(13.7f, "FishTwo", -4, -8.5f), (15.2f, "FishOne", -3, -6.5f), (19.2f, "FishTwo", 4, -8.5f),
			(19.8f, "Cloud", 0, 4)
		};
		foreach ((float seconds, string name, float x, float y) point in path)
		{
			// Frames are stepped one at a time until the target frame, and earlier points are
			// passed on the way.
			while (Engine.frame < built + Math.Round (point.seconds * 60))
				Engine.Frame ();
			At (point.name, point.x, point.y, 0.1f);
		}
	}

	[Fact]
	public void WrongLinesPrintOneLineEachAndPlayGoesOn ()
	{
		// Each bad line yields one printed line. Substring(5) drops a time stamp such as "0.00 ",
		// and lines[1..6] takes indices 1 to 5.
		string[] lines = Start ("# a comment\nfly away\nclick Nowhere\nwait soon\nkey Tab\nsend Scene_0 Nothing\nshow Counter_Top\n" + Story).Split ('\n');
		Assert.Equal (new[] { "unknown command fly", "no object Nowhere", "cannot read: wait soon", "cannot read: key Tab", "error SendMessage Nothing has no receiver" },
			lines[1..6].Select (line => line.Substring (5)));
		Assert.StartsWith ("0.00 Counter_Top position (0.02, 8.00, 0.00) local", lines[6]);
		// Play still reaches level 1 after the bad lines.
		Assert.Equal (1, Application.loadedLevel);
	}
}
