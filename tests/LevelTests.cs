/*
 * What the level's hazards, props and music do.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest{
	[Fact]
	public void BeesDamageWhatIsInsideEveryDamageTimeAndLeaveAfter7Seconds (){
		// The enemy is a solid sphere of radius 0.5 at the origin, inside the bees' trigger of
		// radius 2, and it starts at 100 health, so each hit shows as one point lost.
		GameObject enemy = Make("Enemy", "Enemy", 0);
		enemy.AddComponent<AudioSource>();
		Health health = enemy.AddComponent<Health>();
		Sphere(enemy, 0.5f, false);
		GameObject swarm = Make("Bees", "Untagged", 0);
		Sphere(swarm, 2, true);
		swarm.AddComponent<BeeDamage>();
		// Two 0.02 s frames are enough for the first hit. The second hit must come within the next
		// 0.52 s, by 0.56 s in all.
		Run(0.04f);
		Assert.Equal(99, health.health);
		Run(0.52f);
		Assert.Equal(98, health.health);
		// At z 10 the enemy is well outside the radius 2 trigger, so the health must stay at 98
		// from here on.
		enemy.transform.position = new Vector3(0, 0, 10);
		Run(1);
		Assert.Equal(98, health.health);
		// By now 0.04 + 0.52 + 1 + 5.4 = 6.96 s have passed, so the swarm must still exist. After
		// 0.1 s more, 7.06 s in all, it must be gone. The bool test on a GameObject turns false
		// once it is destroyed.
		Run(5.4f);
		Assert.True(swarm);
		Run(0.1f);
		Assert.False(swarm);
	}
	
	[Fact]
	public void BowmanTurnsToThePlayerOnceHeHasEntered (){
		Health player = Player(20);
		// The player at z 20 is 10 units from the bowman, outside his trigger of radius 5, so the
		// bowman keeps his starting forward of +z.
		GameObject bowman = Make("Bowman", "Untagged", 10);
		Sphere(bowman, 5, true);
		bowman.AddComponent<BowManAim>();
		Run(0.5f);
		Assert.Equal(1, bowman.transform.forward.z, 3);
		// At z 6 the player is 4 units away, inside the trigger. Facing him from z 10 means
		// looking along -z.
		player.transform.position = new Vector3(0, 0, 6);
		Run(0.2f);
		Assert.Equal(-1, bowman.transform.forward.z, 3);
	}
	
	[Fact]
	public void GeryonTurretShootsAlongItsForwardAndFacesItsTarget (){
		GameObject bolt = EngineHost.MakePrefab(new GameObject("Bolt"));
		bolt.AddComponent<Rigidbody>();
		GameObject turret = Make("Turret", "Untagged", 0);
		turret.AddComponent<AudioSource>();
		GeryonArrow aim = turret.AddComponent<GeryonArrow>();
		aim.projectile = bolt.transform;
		aim.projectileSound = new AudioClip("shot");
		aim.target = Make("Target", "Untagged", 0).transform;
		aim.target.position = new Vector3(10, 0, 0);
		EngineHost.Step(0.02f);
		Rigidbody shot = EngineHost.scene.Single(o => o.name == "Bolt(Clone)").GetComponent(typeof(Rigidbody)) as Rigidbody;
		// The bolt moves at 30 along z, the turret's starting forward, even though the turret
		// faces the target on +x by the end of this same frame.
		Assert.Equal(30, shot.velocity.z, 3);
		Assert.Equal(aim.projectileSound, (turret.GetComponent(typeof(AudioSource)) as AudioSource).played.Single().clip);
		Assert.Equal(1, turret.transform.forward.x, 3);
		Run(1.1f);
		// A second bolt must appear within 1.12 s of the first frame.
		Assert.Equal(2, EngineHost.scene.Count(o => o.name == "Bolt(Clone)"));
	}
	
	[Fact]
	public void GeryonColumnAttacksAndPausesInRangeAndStopsOutOfIt (){
		GameObject target = Make("Target", "Untagged", 0);
		// The column at z 5 is 5 units from the target, inside attackDistance 10, so the attack
		// starts on the first frame.
		GameObject column = Make("Column", "Untagged", 5);
		Animator animator = column.AddComponent<Animator>();
		GeryonColumnTorso torso = column.AddComponent<GeryonColumnTorso>();
		torso.other = target.transform;
		torso.attackDistance = 10;
		torso.attackWait = 1;
		torso.damageTime = 0.5f;
		EngineHost.Step(0.02f);
		Assert.True(animator.GetBool("SpearAttack"));
		Assert.True(GeryonColumnTorso.damageActive);
		// A slow frame, then damage is over damageTime after the attack began, though it goes on
		EngineHost.Step(0.58f);
		EngineHost.Step(0.02f);
		Assert.True(animator.GetBool("SpearAttack"));
		Assert.False(GeryonColumnTorso.damageActive);
		// Run(1.1f) brings the total to 1.72 s, inside the pause that follows the attack. Another
		// 0.5 s, 2.22 s in all, lets the next attack start once attackWait has passed.
		Run(1.1f);
		Assert.False(animator.GetBool("SpearAttack"));
		Assert.False(GeryonColumnTorso.damageActive);
		Run(0.5f);
		Assert.True(animator.GetBool("SpearAttack"));
		// At z 30 the target is 25 units away, beyond attackDistance, so the attack stops within
		// one frame.
		target.transform.position = new Vector3(0, 0, 30);
		EngineHost.Step(0.02f);
		Assert.False(animator.GetBool("SpearAttack"));
	}
	
	[Fact]
	public void SpikesKillACloneAndSendThePlayerToTheRespawn (){
		GameObject spikes = Make("Spikes", "Untagged", 0);
		Sphere(spikes, 1, true);
		AudioSource audio = spikes.AddComponent<AudioSource>();
		Spikes trap = spikes.AddComponent<Spikes>();
		// The spikes' trigger of radius 1 at the origin already overlaps the clone at z 0.5. The
		// player, at z 10, only reaches the trigger when he is moved.
		trap.currentRespawn = Make("Respawn", "Untagged", -20).transform;
		GameObject clone = Make("Clone", "Clone", 0.5f);
		Sphere(clone, 0.5f, false);
		clone.AddComponent<PlayerDeath>();
		Health player = Player(10);
		EngineHost.Step(0.02f);
		Assert.False(clone);
		Assert.Single(audio.played);
		player.transform.position = new Vector3(0, 0, 0.5f);
		EngineHost.Step(0.02f);
		Assert.Equal(-20, player.transform.position.z);
		Assert.Equal(2, audio.played.Count);
	}
	
	[Fact]
	public void CloneCleanerActsOnlyAfterThePlayerHasOnceLeft (){
		GameObject cleaner = Make("Cleaner", "Untagged", 0);
		Sphere(cleaner, 3, true);
		cleaner.AddComponent<KillEveryone>();
		GameObject clone = Make("Clone", "Clone", 0.5f);
		Sphere(clone, 0.5f, false);
		Health player = Player(1);
		// The player at z 1 is inside the cleaner's radius 3 from the start, so the clone survives
		// while he has never left.
		Run(0.1f);
		Assert.True(clone);
		player.transform.position = new Vector3(0, 0, 10);
		// Three frames after the player leaves, the clone must be gone.
		Run(0.06f);
		Assert.False(clone);
	}
	
	[Fact]
	public void LegsRotateForRotateTimeThenStopThenRotateAgain (){
		GameObject legs = Make("Legs", "Untagged", 0);
		Animator animator = legs.AddComponent<Animator>();
		legs.AddComponent<LegsRotate>().rotateTime = 1;
		EngineHost.Step(0.02f);
		Assert.True(animator.GetBool("Rotate"));
		Run(1);
		Assert.False(animator.GetBool("Rotate"));
		// The stop lasts no longer than one 0.02 s frame before rotation starts again.
		EngineHost.Step(0.02f);
		Assert.True(animator.GetBool("Rotate"));
	}
	
	[Fact]
	public void DeathSetsTheDeathBoolAndCriesOnce (){
		GameObject dying = Make("Dying", "Enemy", 0);
		Animator animator = dying.AddComponent<Animator>();
		AudioSource audio = dying.AddComponent<AudioSource>();
		audio.volume = 0.5f;
		Death death = dying.AddComponent<Death>();
		death.deathSound = new AudioClip("cry");
		Run(0.1f);
		Assert.True(animator.GetBool("Death"));
		Assert.Equal((death.deathSound, 10f), audio.played.Single());
	}
	
	[Fact]
	public void DestroyShitRemovesItsObjectAfterDeathClock (){
		GameObject debris = Make("Debris", "Untagged", 0);
		debris.AddComponent<DestroyShit>().deathClock = 0.5f;
		// With deathClock 0.5, the debris still exists at 0.4 s and is gone by 0.6 s.
		Run(0.4f);
		Assert.True(debris);
		Run(0.2f);
		Assert.False(debris);
	}
	
	[Fact]
	public void Fire1ThrowsOneSpearThatSticksToWhatItHits (){
		// These flags are set on the class itself, not on an instance, so they are in place before
		// any spear or hand exists.
		projectile.canSpear = true;
		projectile.spearThrow = true;
		GameObject spear = EngineHost.MakePrefab(Make("Spear", "Spear", 0));
		spear.AddComponent<Rigidbody>();
		Sphere(spear, 0.2f, false);
		// The prefab carries its own projectile component, so each thrown clone has one until it
		// sticks.
		spear.AddComponent<projectile>();
		GameObject hand = Make("Hand", "Untagged", 0);
		hand.AddComponent<projectile>().spear = spear.transform;
		GameObject wall = Make("Wall", "Untagged", 10);
		Sphere(wall, 1, false);
		EngineHost.Press("Fire1");
		EngineHost.Step(0.02f);
		GameObject thrown = EngineHost.scene.Single(o => o.name == "Spear(Clone)");
		Assert.Equal(30, (thrown.GetComponent(typeof(Rigidbody)) as Rigidbody).velocity.z, 3);
		EngineHost.Release("Fire1");
		EngineHost.Step(0.02f);
		// Pressing a second time, with 0.5 s to run, must not add another clone. The first spear
		// has moved about 15 units at 30 per second, far enough to reach the wall near z 9.
		EngineHost.Press("Fire1");
		Run(0.5f);
		Assert.Single(EngineHost.scene, o => o.name == "Spear(Clone)");
		Assert.Same(wall.transform, thrown.transform.parent);
		Assert.Null(thrown.GetComponent(typeof(Rigidbody)));
		Assert.Null(thrown.GetComponent(typeof(projectile)));
	}
	
	[Fact]
	public void LevelMusicPlaysOnceAtStartThenSetsVolume1 (){
		GameObject level = Make("Level", "Untagged", 0);
		AudioSource audio = level.AddComponent<AudioSource>();
		audio.volume = 0.5f;
		MusicController music = level.AddComponent<MusicController>();
		music.bgMusic = new AudioClip("music");
		music.ambience = new AudioClip("ambience");
		Run(1);
		// The music clip and then the ambience clip must be the only two plays, each recorded with
		// 20, however long the level runs.
		Assert.Equal(new[] { (music.bgMusic, 20f), (music.ambience, 20f) }, audio.played);
		Assert.Equal(1, audio.volume);
	}
	
	[Fact]
	public void LoopingMusicReplaysEvery36And50Seconds (){
		AudioSource first = Make("Music", "Untagged", 0).AddComponent<AudioSource>();
		first.gameObject.AddComponent<bgMusic>();
		AudioSource second = Make("Music", "Untagged", 0).AddComponent<AudioSource>();
		second.gameObject.AddComponent<musicyay>();
		// Frames here are 0.5 s long. The first play happens at start, and 35.5 s is still short
		// of the 36 s replay.
		Run(35.5f, 0.5f);
		Assert.Single(first.played);
		// At 37 s the first source has replayed once. The second has played only at start, since
		// its replay comes at 50 s.
		Run(1.5f, 0.5f);
		Assert.Equal(2, first.played.Count);
		Assert.Single(second.played);
		Run(14, 0.5f);
		Assert.Equal(2, second.played.Count);
	}
}
