/*
 * Tests for the spider web and the grab joint. ThrowWeb builds a wide ceiling above the player,
 * makes the pet a SPIDER and releases a jump aim in the air toward it. The tests count cloned web
 * objects by name, and they check the web state and the monkey joint on the player after the
 * engine steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WebTests : LevelTest
{
	GameObject ceiling;

	// A spider pet in the air, aimed up and to the right at a ceiling within its web range.
	void ThrowWeb(string ceilingName = "Ceiling")
	{
		ceiling = new GameObject(ceilingName);
		ceiling.transform.position = new Vector3(0, 3, 0);
		// The ceiling is one unit tall and centred at y 3, so its lower face is at 2.5, where the
		// web is expected to attach.
		ceiling.transform.localScale = new Vector3(20, 1, 1);
		ceiling.AddComponent<Collider>();
		Player.boxType = BoxType.SPIDER;
		Jump(140, 60);
	}

	/// <summary>
	/// Counts objects by name across the whole scene, including the clones named "(Clone)".
	/// </summary>
	static int Count(string name) => Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name);

	[Fact]
	public void SpiderReleasedInTheAirHangsARopeFromWhatItsAimHits()
	{
		ThrowWeb();
		Engine.Step(1);

		Assert.True(Player.isSpiderWeb);
		Assert.Equal(2.5f, Player.webPosition.y, 3);
		// The rope gets one node per whole node distance along the web length, with one WebJoint
		// and one hinge per node.
		Assert.Equal((int)(Player.webLength / Player.nodeDistance), Player.webNodes);
		Assert.Equal(Player.webNodes, Count("WebJoint (Clone)"));
		Transform first = ceiling.transform.Find("WebJoint (Clone)");
		// The first joint hangs from the ceiling and is frozen in X and Y, so the rope is fixed
		// there.
		Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY, first.rigidbody.constraints);
		Assert.Equal(Player.webNodes, Object.FindObjectsOfType(typeof(HingeJoint)).Length);
		Assert.Equal(1, Count("WebGraphics (Clone)"));
		Assert.Equal(PetAction.SPIDER_WEB, level.pet.petAction);
	}

	[Fact]
	public void WebIsRefusedByAWebBlockerAndOutOfRange()
	{
		// A ceiling named webBlocker refuses the web.
		ThrowWeb("webBlocker");
		Assert.False(Player.isSpiderWeb);

		// Renaming the ceiling removes the blocker, so only the shortened range refuses the second
		// throw.
		Player.webRange = 2;
		ceiling.name = "Ceiling";
		Jump(140, 60);
		Assert.False(Player.isSpiderWeb);
	}

	[Fact]
	public void ReleaseWhileWebbedJumpsWithTheWebForceAndCutsTheWeb()
	{
		ThrowWeb();
		Player.rigidbody.useGravity = false;
		Jump(140, 60);
		Engine.Step(1);

		Assert.False(Player.isSpiderWeb);
		Assert.Equal(0, Count("WebJoint (Clone)"));
		Assert.Equal(0, Count("WebGraphics (Clone)"));
		// The horizontal speed after release is checked to one decimal against the web force times
		// the frame time.
		Assert.Equal(0.5f * 300f / 480 * 1611.2f * Engine.FrameTime, Player.rigidbody.velocity.x, 1);
	}

	[Fact]
	public void AContactCutsTheWeb()
	{
		ThrowWeb();
		Engine.Touch(Player.gameObject, level.wall, Player.transform.position);
		Engine.Step(2);

		Assert.False(Player.isSpiderWeb);
	}

	[Fact]
	public void TeleportCutsTheWeb()
	{
		ThrowWeb();
		Teleport teleport = Add<Teleport>("Teleport");
		teleport.transform.position = Player.transform.position - new Vector3(1, 0, 0);
		teleport.targetTransform = new GameObject("Target").transform;
		// The teleport's trigger is fired directly with the player's collider.
		teleport.SendMessage("OnTriggerStay", Player.collider, SendMessageOptions.RequireReceiver);

		Assert.False(Player.isSpiderWeb);
	}

	[Fact]
	public void AdhesivePetGrabsWhatItTouchesUntilItJumps()
	{
		Stand();

		Assert.NotNull(Player.monkeyJoint);
		Assert.Same(level.floor.transform, Player.monkeyJoint.connectedBody.transform.parent);
		// The anchor sits half a unit below the centre, at the touch point Stand() reports.
		Assert.Equal(-0.5f, Player.monkeyJoint.anchor.y, 2);
		Jump(140, 60);
		// A destroyed joint compares equal to null only through Unity's == operator, hence no
		// Assert.Null.
		Assert.True(Player.monkeyJoint == null);
	}

	[Fact]
	public void GrabPowerHoldsAnyTypeAndAnAnchorOnAConveyorIsNotParented()
	{
		// The floor gets an Esteira component, so the grab's anchor body must not be parented to
		// it.
		level.floor.AddComponent<Esteira>();
		Player.boxType = BoxType.PAPER;
		Player.hasPowerGrab = true;
		Stand();

		Assert.NotNull(Player.monkeyJoint);
		Assert.Null(Player.monkeyJoint.connectedBody.transform.parent);
	}
}
