/*
 * Checks pet types and the pet's animation. Each type takes its mass, gravity and materials from
 * the player's boxInfo table, and the type changes how the pet jumps, floats, rises and sticks.
 * The animation tests read petAction and the sheet cell chosen from the player's state.
 */
using UnityEngine;
using Xunit;

public class PetTests : LevelTest
{
	[Fact]
	public void EachTypeTakesTheMassGravityAndMaterialsOfItsEntry()
	{
		Player.boxType = BoxType.METAL;
		Engine.Step(1);

		// The METAL entry sits at index 1 of the player's table.
		BoxInfo metal = Player.boxInfo[1];
		Assert.Equal(metal.mass, Player.rigidbody.mass);
		Assert.Same(metal.physicMaterial, Player.collider.material);
		Assert.Same(metal.material, Player.transform.Find("BoxGraphics").GetComponent<Renderer>().material);
		Player.boxType = BoxType.ZERO_GRAVITY;
		Engine.Step(1);
		Assert.False(Player.rigidbody.useGravity);
	}

	[Fact]
	public void MimicTakesTheEntryOfItsTypeInThePlayersOrder()
	{
		level.mimic.boxType = BoxType.BUBBLE;
		level.mimic.UpdateBoxInfo();

		// The mimic takes its entry from the player's table at the index of its own type.
		Assert.Equal(Player.boxInfo[(int)BoxType.BUBBLE].physicMaterial.name, level.mimic.collider.material.name);
	}

	[Fact]
	public void BubbleWithAdhesiveTakesTheAdhesiveEntrysPhysics()
	{
		Player.boxType = BoxType.BUBBLE;
		Player.adhesiveBubble = 1;
		Engine.Step(1);

		// A bubble with adhesive uses entry 4 instead of the bubble's own entry.
		Assert.Equal(Player.boxInfo[4].mass, Player.rigidbody.mass);
		Assert.Same(Player.boxInfo[4].physicMaterial, Player.collider.material);
	}

	[Fact]
	public void AdhesiveStopsDeadOnContactOnceTheJumpBufferHasPassed()
	{
		Stand();
		Jump(140, 60);
		Engine.Step(2);
		// Two steps after the jump the pet still moves; by six steps the adhesive has stopped it.
		Assert.True(Player.rigidbody.velocity.x > 0);

		Engine.Step(4);
		Assert.Equal(0, Player.rigidbody.velocity.x);
	}

	[Fact]
	public void FloatTogglesFloatingWhenReleasedInTheAir()
	{
		Player.boxType = BoxType.FLOAT;
		Engine.Step(1);
		Press(240, 160);
		Release();
		// A press and release while in the air turns floating on and turns gravity off; a second
		// press and release turns both back.
		Assert.True(Player.isFloating);
		Assert.False(Player.rigidbody.useGravity);

		Press(240, 160);
		Release();
		Assert.False(Player.isFloating);
		Assert.True(Player.rigidbody.useGravity);
	}

	[Fact]
	public void BubbleRisesUnlessItHasAdhesiveAndTouches()
	{
		Player.boxType = BoxType.BUBBLE;
		Engine.Step(10);
		// After 10 steps a plain bubble is rising.
		Assert.True(Player.rigidbody.velocity.y > 0);

		Player.adhesiveBubble = 1;
		Stand();
		Engine.Step(2);
		Assert.Equal(0, Player.rigidbody.velocity.x);
		// With adhesive and a contact, the bubble neither slides nor rises.
		Assert.True(Player.rigidbody.velocity.y <= 0);
	}

	[Fact]
	public void PaperJumpsOnceMoreInTheAir()
	{
		Player.boxType = BoxType.PAPER;

		// A result of 2 matches the name: one jump from the floor and one more in the air.
		Assert.Equal(2, JumpFromTheFloorThenTwiceInTheAir());
	}

	[Fact]
	public void SwitchFieldChangesTheTypeOfWhatEntersAndRestoresItOnLeaving()
	{
		PetSwitchField field = Add<PetSwitchField>("SwitchField");
		field.gameObject.AddComponent<Collider>().isTrigger = true;
		field.boxType = BoxType.METAL;
		field.defaultBoxType = BoxType.PAPER;

		field.SendMessage("OnTriggerEnter", Player.collider, SendMessageOptions.RequireReceiver);
		field.SendMessage("OnTriggerEnter", level.mimic.collider, SendMessageOptions.RequireReceiver);
		// The play area's collider also enters the field, but only the pet and the mimic are
		// checked.
		field.SendMessage("OnTriggerEnter", level.playArea.collider, SendMessageOptions.RequireReceiver);
		Assert.Equal(BoxType.METAL, Player.boxType);
		Assert.Equal(Player.boxInfo[(int)BoxType.METAL].mass, level.mimic.rigidbody.mass);
		field.SendMessage("OnTriggerExit", Player.collider, SendMessageOptions.RequireReceiver);
		// On leaving, the pet gets defaultBoxType, PAPER, and not the type it had before it
		// entered.
		Assert.Equal(BoxType.PAPER, Player.boxType);
	}

	[Fact]
	public void AnimationShowsTheActionsSheetCellOnEachTick()
	{
		Stand();
		// 26 idle steps on the ground give STAND_BY.
		Engine.Step(26);
		Assert.Equal(PetAction.STAND_BY, level.pet.petAction);

		Jump(140, 60);
		Engine.Untouch(Player.gameObject, level.floor);
		Engine.Step(26);
		Assert.Equal(PetAction.JUMP_UP, level.pet.petAction);
		// After the pet leaves the floor, the rising jump shows the cell at row 2, column 2.
		Assert.Equal((2, 2), (level.pet.row, level.pet.column));
	}

	[Theory]
	[InlineData("deadByFly", PetAction.DEAD_FALL)]
	[InlineData("deadByShock", PetAction.DEAD_SHOCK)]
	[InlineData("isDead", PetAction.DEAD)]
	[InlineData("deathAlert", PetAction.DEATH_FALL)]
	public void AnimationPicksTheActionFromThePlayersState(string state, PetAction action)
	{
		// isDead is set for every state except deathAlert, which is then tested alone. The named
		// public field is then set through reflection.
		Player.isDead = state.StartsWith("dead") || state == "isDead";
		typeof(PlayerInfo).GetField(state).SetValue(Player, true);
		Engine.Step(1);

		Assert.Equal(action, level.pet.petAction);
	}
}
