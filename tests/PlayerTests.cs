/*
 * What the menu, the start, the player, the camera and the player's health do.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest{
	[Fact]
	public void MenuStartGameButtonLoadsLevel1 (){
		// The level is reset to 0 before the menu exists, so the later check of level 1 can only
		// come from the click.
		Application.LoadLevel(0);
		new GameObject("Menu").AddComponent<MainMenu>();
		EngineHost.Step(0.02f);
		Assert.Contains(EngineHost.drawn, d => d.label == "Loader Menu");
		Rect button = EngineHost.drawn.Single(d => d.label == "Start Game").rect;
		// A frame without a click must leave the level unchanged.
		EngineHost.Step(0.02f);
		Assert.Equal(0, Application.loadedLevel);
		// The click lands one pixel inside the button's top-left corner, as the button was drawn
		// on the earlier frame.
		EngineHost.Click(button.x + 1, button.y + 1);
		EngineHost.Step(0.02f);
		Assert.Equal(1, Application.loadedLevel);
	}
	
	[Fact]
	public void StartPlaysTheMenuThenLevel1 (){
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try{
			// Console.Out is restored in finally, so later output goes to the real console even if
			// Main throws.
			Program.Main();
		}
		finally{
			Console.SetOut(console);
		}
		Assert.Contains("\"Start Game\" at (20, 40, 80, 20)", output.ToString());
		Assert.Contains("level 1", output.ToString());
		// The soldier's strikes cost the player health, and the bar shrinks with it
		Assert.Contains("health bar drawn at (55, 545, 180, 15)", output.ToString());
	}
	
	[Fact]
	public void PlayerWalksAndClimbsOnlyInsideALadderVolume (){
		GameObject player = Player(0).gameObject;
		GameObject ladder = Make("Ladder", "Untagged", 6);
		Renderer look = ladder.AddComponent<Renderer>();
		Sphere(ladder, 2, true);
		ladder.AddComponent<LadderVolume>();
		EngineHost.Press("d");
		// Holding d for 0.5 s moves the player from 0 to z 3, which is 6 units per second. The
		// ladder's renderer is already off at that point.
		Run(0.5f);
		Assert.Equal(3, player.transform.position.z, 2);
		Assert.Equal(player.transform.position.z, PlayerBehavior.charPosZ);
		Assert.Same(player.transform, PlayerBehavior.playerTransform);
		Assert.False(look.enabled);
		
		// Inside the volume, W climbs
		Run(0.25f);
		EngineHost.Release("d");
		EngineHost.Press("w");
		Run(0.25f);
		Assert.True(player.transform.position.y > 0.5f);
		
		// Once he has left it, W no longer climbs
		EngineHost.Release("w");
		EngineHost.Press("a");
		// Walking back on a for 0.5 s puts him near z 1.5, outside the volume, and his height must
		// return to exactly 0.
		Run(0.5f);
		EngineHost.Release("a");
		EngineHost.Press("w");
		Run(0.25f);
		Assert.Equal(0, player.transform.position.y);
	}
	
	[Fact]
	public void CameraEasesTowardThePlayerAndShiftsWithAD (){
		Health player = Player(0);
		GameObject view = Make("Camera", "Untagged", 10);
		view.transform.position = new Vector3(48, 0, 10);
		view.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
		Camera lens = view.AddComponent<Camera>();
		CameraScript follow = view.AddComponent<CameraScript>();
		follow.target = player.transform;
		// After 3 s of easing, the player sits at viewport x 0.2, at a depth of 50 from the
		// camera.
		Run(3);
		Vector3 seen = lens.WorldToViewportPoint(player.transform.position);
		Assert.Equal(0.2f, seen.x, 2);
		Assert.Equal(50, seen.z, 1);
		
		EngineHost.Press("d");
		// One frame of d is enough to set the direction to 0.4 and the distance to 46, and one
		// frame after release restores 48.
		EngineHost.Step(0.02f);
		Assert.Equal(0.4f, follow.characterDirection);
		Assert.Equal(46, follow.movementDistance);
		EngineHost.Release("d");
		EngineHost.Step(0.02f);
		Assert.Equal(48, follow.movementDistance);
		EngineHost.Press("a");
		EngineHost.Step(0.02f);
		Assert.Equal(0.6f, follow.characterDirection);
	}
	
	[Fact]
	public void HealthDamagePlaysPainAndTheBarIs3PixelsAPoint (){
		Health health = Player(0);
		health.essential = true;
		health.painSound = new AudioClip("pain");
		health.healthTexture = new Texture2D("health");
		// One frame runs before the damage is dealt, and the check comes after the next frame.
		EngineHost.Step(0.02f);
		health.HealthDamage(50);
		EngineHost.Step(0.02f);
		Assert.Equal(50, health.health);
		Assert.Equal((health.painSound, 10f), health.audio.played.Single());
		// Health 50 at 3 pixels per point gives a bar 150 wide.
		Assert.Equal(150, EngineHost.drawn.Single(d => d.texture == health.healthTexture).rect.width);
	}
	
	[Fact]
	public void HealingTicksEveryHalfSecondUntilTheCycleCountReaches30 (){
		Health health = Player(0);
		health.HealthDamage(50);
		health.StartCoroutine(health.HealthGain(2, 25));
		Run(1.1f);
		Assert.InRange(health.health, 51, 55);
		// Healing ends at 60, far short of full health, once healCycleCount reaches 30.
		Run(10);
		Assert.Equal(60, health.health);
		Assert.Equal(30, health.healCycleCount);
	}
	
	[Fact]
	public void AtZeroHealthTheObjectIsSwappedForItsDeadReplacement (){
		Health health = Player(4);
		health.die = new AudioClip("die");
		health.deadReplacement = EngineHost.MakePrefab(new GameObject("Corpse")).transform;
		EngineHost.Step(0.02f);
		health.HealthDamage(100);
		EngineHost.Step(0.02f);
		Assert.False(health.gameObject);
		// The corpse takes the dead player's place at z 4.
		Assert.Equal(4, EngineHost.scene.Single(o => o.name == "Corpse(Clone)").transform.position.z);
		// The die clip plays from a separate object named "One shot audio", not from the player,
		// which has been destroyed by now.
		AudioSource cry = EngineHost.scene.Single(o => o.name == "One shot audio").GetComponent(typeof(AudioSource)) as AudioSource;
		Assert.Equal(health.die, cry.played.Single().clip);
	}
}
