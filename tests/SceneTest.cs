/*
 * What the tests share: a clean scene for each test, objects built as a scene would hold them
 * with their public fields set as the inspector would, and frames stepped on the stand-in engine.
 */
using System;
using UnityEngine;
using Xunit;

// The stand-in's scene is static, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest{
	public SceneTest (){
		EngineHost.Clear();
	}
	
	// Steps frames of the given length for the given time
	protected static void Run (float seconds, float frame = 0.02f){
		for(int i = (int)Math.Round(seconds / frame); i > 0; i--)
			EngineHost.Step(frame);
	}
	
	protected static GameObject Make (string name, string tag, float z){
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(0, 0, z);
		return o;
	}
	
	protected static Collider Sphere (GameObject o, float radius, bool trigger){
		Collider c = o.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}
	
	// The player as a level holds him
	protected static Health Player (float z){
		GameObject o = Make("Player", "Player", z);
		o.AddComponent<PlayerBehavior>();
		o.AddComponent<CharacterController>();
		o.AddComponent<AudioSource>();
		return o.AddComponent<Health>();
	}
	
	// An enemy with its weapon one unit ahead: a trigger of radius 5 and a NewAttack that shoots arrows
	protected static GameObject Enemy (float z, out NewAttack weapon){
		GameObject o = Make("Enemy", "Enemy", z);
		o.AddComponent<CharacterController>();
		o.AddComponent<Animator>();
		o.AddComponent<AudioSource>();
		GameObject held = Make("Weapon", "Untagged", z + 1);
		held.transform.parent = o.transform;
		Sphere(held, 5, true);
		weapon = held.AddComponent<NewAttack>();
		EnemyArrow arrow = Arrow(0);
		arrow.bloodSplatter = EngineHost.MakePrefab(new GameObject("Blood")).transform;
		weapon.projectile = EngineHost.MakePrefab(arrow.gameObject).transform;
		return o;
	}
	
	protected static EnemyArrow Arrow (float z){
		GameObject o = Make("Arrow", "Untagged", z);
		o.AddComponent<Rigidbody>();
		Sphere(o, 0.1f, false);
		return o.AddComponent<EnemyArrow>();
	}
}
