/*
 * Follows the patty on the grill level. One spatula is dragged to lay the patty on the grill, a
 * click flips it, a second spatula carries it to the plate, and Next then loads level 3. Sprite
 * names patty-1 to patty-3 show how far it has cooked.
 */
using UnityEngine;
using Xunit;

public class GrillTests : Play
{
	[Fact]
	public void GrillCooksFlipsAndPlatesThePatty ()
	{
		string printed = Start (ToGrill + "wait 1.5");
		Assert.Contains ("particles FireParticls", printed);
		At ("Plate", 0.972f, 1.498f);
		At ("PikerBack", 1.414f, 2.25f);
		// Nine seconds on the grill turn patty-1 into patty-2.
		More ("drag PikerBack 0 -1.5\nwait 9");
		Assert.Equal ("Scene_2", Find ("Patty").transform.parent.name);
		At ("Patty", 0.03f, -1.797f);
		Assert.Equal ("patty-2", Sprite ("Patty"));
		More ("click Patty\nwait 9");
		Assert.Equal ("patty-3", Sprite ("Patty"));
		At ("PikerBack2", 1.067f, -1.031f);
		More ("drag PikerBack2 1 2\nwait 1.5");
		Assert.Equal ("Plate", Find ("Patty").transform.parent.name);
		Assert.Equal (0, Find ("Patty").transform.localEulerAngles.z);
		At ("NextBtn", 2.38f, -3.95f);
		printed = More ("click NextBtn\nwait 0.7");
		Assert.Contains ("ad video Failed", printed);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void OutsideTheZonesTheSpatulasSpringBackAndThePattyWaitsForTheBar ()
	{
		// Both a click before the patty is on the grill and a drag that ends away from the grill
		// are ignored without an error line.
		string printed = Start (ToGrill + "wait 1.5\nclick Patty\ndrag PikerBack 4 -1.5\nwait 0.3");
		Assert.DoesNotContain ("error", printed);
		At ("Indicator", -5.39f, -2.37f);
		Assert.Equal ("patty-1", Sprite ("Patty"));
		At ("PikerBack", 1.414f, 2.25f);
		Assert.Equal ("PikerBack", Find ("Patty").transform.parent.name);
		More ("drag PikerBack 0 -1.5\nwait 9\nclick Patty\nwait 9\ndrag PikerBack2 4 2\nwait 0.3");
		At ("PikerBack2", 1.067f, -1.031f);
		Assert.Equal ("PikerBack2", Find ("Patty").transform.parent.name);
		// The Next button stays away from its shown place while the patty has not reached the
		// plate.
		Assert.NotEqual (-3.95f, Find ("NextBtn").transform.position.y);
	}
}
