/*
 * What the enemies do: the foot soldier, the ranged soldier, blocking, the boss and the enemy
 * arrow.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest{
	/// <summary>
	/// Sets the fields that Program.Main sets on its foot soldier, footsteps aside: the player as
	/// other, the weapon's object as attackScript, and canTime and walkSoundPlay.
	/// </summary>
	static EnemyBehavior Soldier (Health player, float z){
		NewAttack weapon;
		EnemyBehavior soldier = Enemy(z, out weapon).AddComponent<EnemyBehavior>();
		soldier.other = player.transform;
		soldier.attackScript = weapon.gameObject;
		soldier.canTime = true;
		soldier.walkSoundPlay = true;
		return soldier;
	}
	
	/// <summary>
	/// The first Animator on the component's object, or null if it has none.
	/// </summary>
	static Animator Animation (Component c){
		return c.GetComponent(typeof(Animator)) as Animator;
	}
	
	[Fact]
	public void FootSoldierWalksToThePlayerStrikesAndStrikesAgainAfterItsWait (){
		Health player = Player(0);
		EnemyBehavior soldier = Soldier(player, -20);
		// Half a second after starting 20 units behind the player, the soldier is awake, walking
		// and more than 2 units closer.
		Run(0.5f);
		Assert.True(soldier.awake);
		Assert.True(Animation(soldier).GetBool("Locomotion"));
		Assert.True(soldier.transform.position.z > -18);
		
		// Steps at most 200 frames of 0.02 s and stops at the first hit. 90 and then 80 fit hits
		// of NewAttack's default damage of 10, and the second hit shows the weapon armed again
		// after the attack wait.
		for(int i = 0; i < 200 && player.health == 100; i++)
			EngineHost.Step(0.02f);
		Assert.Equal(90, player.health);
		Assert.True(Animation(soldier).GetBool("Attack"));
		Assert.False(Animation(soldier).GetBool("Locomotion"));
		Run(soldier.aiAttackWaitTime + 0.1f);
		Assert.Equal(80, player.health);
	}
	
	[Fact]
	public void EnemyWakesUnder30UnitsAndSleepsPast50OnEitherSide (){
		Health player = Player(0);
		EnemyBehavior soldier = Soldier(player, -40);
		// One ahead of the player, whose reference the inspector left unset
		EnemyBehavior ahead = Soldier(player, 40);
		ahead.other = null;
		NewAttack weapon;
		Vindiluth boss = Enemy(60, out weapon).AddComponent<Vindiluth>();
		boss.other = player.transform;
		// With the player at 0 the enemies are 40, 40 and 60 away and stay asleep. At -15 he is 25
		// from the soldier. At 20 he is 60 from it and 20 from ahead, which wakes even with other
		// null.
		Run(0.5f);
		Assert.False(soldier.awake);
		Assert.False(ahead.awake);
		Assert.False(boss.awake);
		Assert.Equal(-40, soldier.transform.position.z);
		player.transform.position = new Vector3(0, 0, -15);
		Run(0.1f);
		Assert.True(soldier.awake);
		player.transform.position = new Vector3(0, 0, 20);
		Run(0.1f);
		Assert.False(soldier.awake);
		Assert.True(ahead.awake);
	}
	
	[Fact]
	public void RangedSoldierStopsAndShootsAnArrow (){
		Health player = Player(0);
		EnemyBehavior soldier = Soldier(player, -10);
		soldier.footSoldier = false;
		soldier.rangedSoldier = true;
		// Single fails on none or several arrows. The velocity of 30 is NewAttack's default
		// shootSpeed of 1500 times the stub Rigidbody's 0.02 s step.
		Run(0.1f);
		Assert.True(soldier.stationary);
		Assert.True(Animation(soldier).GetBool("RangedAttack"));
		GameObject arrow = EngineHost.scene.Single(o => o.name == "Arrow(Clone)");
		Assert.Equal(30, (arrow.GetComponent(typeof(Rigidbody)) as Rigidbody).velocity.z, 3);
	}
	
	[Fact]
	public void BlockedMessageShowsAndClearsTheBlockedBool (){
		Health player = Player(0);
		EnemyBehavior soldier = Soldier(player, -40);
		Run(0.1f);
		soldier.gameObject.SendMessage("Blocked", true);
		EngineHost.Step(0.02f);
		Assert.True(Animation(soldier).GetBool("Blocked"));
		soldier.gameObject.SendMessage("Blocked", false);
		EngineHost.Step(0.02f);
		Assert.False(Animation(soldier).GetBool("Blocked"));
	}
	
	[Fact]
	public void BossShootsForFourSecondsThenWalksAndStrikesThenShootsAgain (){
		Health player = Player(0);
		NewAttack weapon;
		GameObject o = Enemy(-10, out weapon);
		Vindiluth boss = o.AddComponent<Vindiluth>();
		boss.other = player.transform;
		boss.attackScript = weapon.gameObject;
		boss.switchWait = 2;
		// The checks follow runs of 0.1, 4.2, 1 and 1 seconds.
		Run(0.1f);
		Assert.True(boss.rangedSoldier);
		Assert.True(Animation(boss).GetBool("RangedAttack"));
		Assert.Contains(EngineHost.scene, a => a.name == "Arrow(Clone)");
		
		Run(4.2f);
		Assert.True(boss.footSoldier);
		Assert.True(Animation(boss).GetBool("Locomotion"));
		Run(1);
		Assert.True(player.health < 100);
		Run(1);
		Assert.True(boss.rangedSoldier);
	}
	
	[Fact]
	public void ArrowHittingThePlayerFirstDamagesHimSticksAndIsGoneAfter3Point5Seconds (){
		Health player = Player(0);
		EnemyArrow arrow = Arrow(-0.5f);
		arrow.damage = 5;
		arrow.bloodSplatter = EngineHost.MakePrefab(new GameObject("Blood")).transform;
		// Half a unit off, the arrow hits the player in the first frame, and 100 less 5 gives 95.
		// It is still there at 0.02 + 3.4 = 3.42 s and gone by 3.52 s.
		EngineHost.Step(0.02f);
		Assert.Equal(95, player.health);
		Assert.Contains(EngineHost.scene, o => o.name == "Blood(Clone)");
		Assert.Same(player.transform, arrow.transform.parent);
		Assert.Null(arrow.rigidbody);
		Assert.False(arrow.collider.enabled);
		Run(3.4f);
		Assert.True(arrow.gameObject);
		Run(0.1f);
		Assert.False(arrow.gameObject);
	}
	
	[Fact]
	public void ArrowFliesBackFromALaterHitSticksToAWallAndBreaksOnASpear (){
		Health player = Player(0);
		EnemyArrow later = Arrow(-0.5f);
		later.damaging = false;
		GameObject wall = Make("Wall", "Untagged", 20);
		Sphere(wall, 1, false);
		EnemyArrow stuck = Arrow(19.5f);
		Sphere(Make("Spear", "Spear", 40), 1, false);
		EnemyArrow broken = Arrow(39.5f);
		// One frame settles all three arrows. The non-damaging one leaves health at 100 and
		// rebounds at 2 along -z, one sticks to the wall, and the one at the Spear-tagged object
		// is destroyed.
		EngineHost.Step(0.02f);
		Assert.Equal(100, player.health);
		Assert.Null(later.transform.parent);
		Assert.Equal(-2, later.rigidbody.velocity.z, 3);
		Assert.Same(wall.transform, stuck.transform.parent);
		Assert.Null(stuck.rigidbody);
		Assert.False(broken.gameObject);
	}
}
