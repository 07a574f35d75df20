/*
 * The start: does the engine's part on the stand-in engine and no more. Level 0 is the main menu,
 * whose "Start Game" button is clicked; level 1 is then built in code as its scene would hold it,
 * and the player walks right (D held) for a few seconds toward a foot soldier, printed once a
 * second.
 */
using System;
using System.Linq;
using UnityEngine;

public class Program{
	const float frame = 0.02f;
	
	public static void Main (){
		// Level 0: the menu
		EngineHost.Clear();
		new GameObject("Menu").AddComponent<MainMenu>();
		EngineHost.Step(frame);
		Rect button = EngineHost.drawn.First(d => d.label == "Start Game").rect;
		Console.WriteLine("level 0: " + string.Join(", ", EngineHost.drawn.Select(d => "\"" + d.label + "\" at " + d.rect)));
		EngineHost.Click(button.x + button.width / 2, button.y + button.height / 2);
		EngineHost.Step(frame);
		if(Application.loadedLevel != 1)
			return;
		
		// Level 1: the player, the camera and a foot soldier ahead of him
		EngineHost.Clear();
		Console.WriteLine("level 1");
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<PlayerBehavior>();
		player.AddComponent<CharacterController>();
		AudioSource playerAudio = player.AddComponent<AudioSource>();
		Health health = player.AddComponent<Health>();
		health.essential = true;
		health.healthTexture = new Texture2D("health");
		health.healthBorder = new Texture2D("healthBorder");
		health.painSound = new AudioClip("pain");
		health.deadReplacement = EngineHost.MakePrefab(new GameObject("DeadPlayer")).transform;
		
		GameObject view = new GameObject("Camera");
		view.transform.position = new Vector3(48, 0, 0);
		view.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
		view.AddComponent<Camera>();
		view.AddComponent<CameraScript>().target = player.transform;
		
		GameObject soldier = new GameObject("FootSoldier");
		soldier.tag = "Enemy";
		soldier.transform.position = new Vector3(0, 0, 20);
		soldier.AddComponent<CharacterController>();
		Animator animator = soldier.AddComponent<Animator>();
		AudioSource soldierAudio = soldier.AddComponent<AudioSource>();
		soldier.AddComponent<Health>().deadReplacement = health.deadReplacement;
		GameObject weapon = new GameObject("Sword");
		weapon.transform.position = new Vector3(0, 0, 19);
		weapon.transform.parent = soldier.transform;
		weapon.AddComponent<NewAttack>();
		Collider reach = weapon.AddComponent<Collider>();
		reach.isTrigger = true;
		reach.radius = 4;
		EnemyBehavior enemy = soldier.AddComponent<EnemyBehavior>();
		enemy.other = player.transform;
		enemy.attackScript = weapon;
		enemy.footsteps = new AudioClip("footsteps");
		enemy.canTime = true;
		enemy.walkSoundPlay = true;
		
		// D held for four seconds
		EngineHost.Press("d");
		for(int i = 1; i <= 200; i++){
			EngineHost.Step(frame);
			if(i % 50 == 0)
				Console.WriteLine("t=" + i / 50 + "s player " + player.transform.position + " health " + health.health
					+ ", soldier " + soldier.transform.position + " Locomotion " + animator.GetBool("Locomotion") + " Attack " + animator.GetBool("Attack")
					+ ", sounds: " + string.Join(" ", playerAudio.played.Concat(soldierAudio.played).Select(p => p.clip.name).Distinct()));
		}
		var bar = EngineHost.drawn.First(d => d.texture == health.healthTexture);
		Console.WriteLine("health bar drawn at " + bar.rect);
	}
}
