/*
 * Tests for the hazard and prop scripts, each set up by hand and driven frame by frame with
 * Engine.Run and RunUntil. The first test places each hazard at its own z ahead of the runner. It
 * checks when each hazard wakes, the spells the witch throws, and how the enemy stops once the
 * game is over. The second test scatters spawn points and moving props and checks where they are
 * after set numbers of frames, with a fixed random seed so the counts repeat.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HazardTests : SceneTest
{
	/// <summary>
	/// Builds a pickup-style object at z on the runner's lane with the given collider radius, adds
	/// the Animator before the script of type T, and returns that script.
	/// </summary>
	static T Hazard<T>(float z, float radius) where T : Component
	{
		GameObject hazard = Level.Pickup("hazard", new Vector3(0, 0, z), radius);
		hazard.AddComponent<Animator>();
		return hazard.AddComponent<T>();
	}

	/// <summary>
	/// True once the hazard's Animator holds the named parameter as set; the tests use this to see
	/// whether the script has fired that trigger.
	/// </summary>
	static bool Set(Component hazard, string trigger) => hazard.GetComponent<Animator>().GetBool(trigger);

	[Fact]
	public void HazardsWakeAsTheRunnerComes()
	{
		Engine.Reset("InfiniteRun");
		Level level = Level.Build();
		// The level's own obstacle is switched off, so the runner keeps going until the hazards
		// set up here end the game.
		level.obstacle.SetActive(false);
		Transform runner = level.runners[0].transform;
		Make<GameManager>();
		Enemy enemy = Hazard<Enemy>(130, 1);
		enemy.runspeed = 5;
		wolfAttack wolf = Hazard<wolfAttack>(70, 2);
		FenceFall fence = Hazard<FenceFall>(200, 1);
		iceball ice = Hazard<iceball>(600, 1);
		// The ice ball starts without gravity; the test later waits for its script to turn gravity
		// on, and treats that as the ball waking.
		ice.gameObject.AddComponent<Rigidbody>().useGravity = false;
		witchThrow witch = Hazard<witchThrow>(40, 2);
		// The witch throws from its own transform, so each spell clone starts at z 40, as checked
		// below.
		witch.spellLocation = witch.transform;
		witch.spell = Engine.Prefab("spell");
		// The spell gets no gravity, so it keeps the velocity its projectile gives it; two frames
		// after a throw that is z 2 for speed 1.
		witch.spell.AddComponent<Rigidbody>().useGravity = false;
		witch.spell.AddComponent<projectile>().speed = 1;
		torando tornado = Make<torando>();
		StampedeFollow herd = Make<StampedeFollow>();
		herd.playerTransform = runner;
		herd.smoothSpeed = 6;
		herd.transform.position = new Vector3(0, 0, -20);

		// Farther than 120, the enemy stays.
		Engine.Run(1);
		Assert.Equal(130f, enemy.transform.position.z);
		Assert.False(Set(enemy, "walk"));
		// After one frame the herd is expected at -18, a tenth of the way from -20 toward 0.
		Assert.Equal(-20f * 0.9f, herd.transform.position.z, 3);
		Engine.Run(29);
		// After 30 frames, the tornado's forward is expected to have x 0.5, and the enemy must
		// have moved past 130 and set walk.
		Assert.Equal(0.5f, (tornado.transform.rotation * Vector3.forward).x, 3);
		Assert.True(enemy.transform.position.z > 130f && Set(enemy, "walk"));
		Vector3 herdStep = herd.transform.position;
		Engine.Run(1);
		// Over one more frame the herd moves exactly along its own forward, so it faces the way it
		// is going.
		Assert.Equal(1f, Vector3.Dot((herd.transform.position - herdStep).normalized, herd.transform.rotation * Vector3.forward), 3);

		// Instantiate names each copy of the spell prefab with a "(Clone)" suffix, which is how
		// the spells are found.
		GameObject[] Spells() => Engine.objects.Where(o => o.name == "spell(Clone)").ToArray();
		RunUntil(() => Spells().Length == 1);
		GameObject first = Spells()[0];
		float thrown = Time.time;
		Assert.Equal(40f, first.transform.position.z);
		Engine.Run(2);
		Assert.Equal(2f, first.GetComponent<Rigidbody>().velocity.z);
		RunUntil(() => Spells().Length == 2);
		// The second spell follows the first by 0.8 s, allowing one frame of slack.
		Assert.InRange(Time.time - thrown, 0.8f, 0.82f);

		RunUntil(() => Set(wolf, "wake"));
		// Each hazard wakes at its own range: the wolf with the runner 2 to 3 short of it, the
		// fence about 120 away, the ice ball about 500 away.
		Assert.InRange(runner.position.z, 67f, 68f);
		RunUntil(() => Set(fence, "fall"));
		Assert.InRange(200 - runner.position.z, 119.5f, 120f);
		RunUntil(() => ice.GetComponent<Rigidbody>().useGravity);
		Assert.InRange(600 - runner.position.z, 499.5f, 500f);
		// This relies on Unity-style equality, where a destroyed object compares equal to null, so
		// it turns true once the first spell is destroyed, about 3 s after its throw.
		RunUntil(() => first == null);
		Assert.InRange(Time.time - thrown, 3f, 3.02f);

		// Once the game is over, the enemy has set attack and its collider is solid rather than a
		// trigger. Its z also holds still over 10 more frames.
		RunUntil(() => GameManager.Instance.gameOver);
		Assert.True(Set(enemy, "attack"));
		Assert.False(enemy.GetComponent<SphereCollider>().isTrigger);
		float stopped = enemy.transform.position.z;
		Engine.Run(10);
		Assert.Equal(stopped, enemy.transform.position.z);
	}

	[Fact]
	public void PropsArePlacedAndMoveByTheirRules()
	{
		// A fixed seed makes each run's random choices the same, so the counts asserted below
		// hold.
		Random.InitState(7);
		GameObject[] obstacles = Enumerable.Range(0, 4).Select(i => Engine.Prefab("obstacle " + i)).ToArray();
		GameObject coin = Engine.Prefab("coin");
		// Thirty spots along x at z 10, each with an obstacle spawner and a coin spawner; one
		// obstacle per spot is expected.
		for (int x = 0; x < 30; x++)
		{
			GameObject spot = new GameObject("spot");
			spot.transform.position = new Vector3(x, 2, 10);
			spot.AddComponent<randomObstacle>().obstacle = obstacles;
			spot.AddComponent<coinSpawn>().coins = new[] { coin };
		}
		DestroyParticle particle = Make<DestroyParticle>();
		AlphaChange fade = Make<AlphaChange>();
		fade.myimage = Make<Image>();
		GameObject curve = Engine.Prefab("curve");
		AnimCurve moves = curve.AddComponent<AnimCurve>();
		// The x curve rises from 0 to 1 and the y curve falls to -1 by 1 s. The copy made at (3,
		// 1, 5) is expected at (4, 0, 5) after 30 frames, moved by those end values.
		moves.MyAnimCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		moves.fory = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, -1));
		moves.mul = 2;
		moves = Object.Instantiate(curve, new Vector3(3, 1, 5), Quaternion.identity).GetComponent<AnimCurve>();
		colliderPosition follower = Make<colliderPosition>();
		follower.transform.position = new Vector3(4, 5, 6);
		follower.cameraTransform = new GameObject("camera").transform;
		follower.cameraTransform.position = new Vector3(0, 0, 33);
		MAgnet magnet = Make<MAgnet>();
		// Only layer 8 is in the mask, the same test OverlapSphere makes against each collider's
		// layer.
		magnet.coinLayer = 1 << 8;
		PlayerController walker = Make<PlayerController>();
		// With Horizontal 1 and Vertical -0.5 held, the walker is expected at (-1, 0, 2) after 30
		// frames.
		walker.MoveSpeed = 4;
		Engine.SetAxis("Horizontal", 1);
		Engine.SetAxis("Vertical", -0.5f);

		Engine.Run(1);
		Assert.Equal(30, Engine.objects.Count(o => o.name.StartsWith("obstacle ") && o.transform.position.z == 10));
		Assert.DoesNotContain(Engine.objects, o => o.name == "obstacle 3(Clone)");
		Assert.InRange(Engine.objects.Count(o => o.name == "coin(Clone)"), 5, 15);
		Assert.Equal(new Vector3(4, 5, 33), follower.transform.position);
		// One frame lowers the image's alpha from 1 to 0.99.
		Assert.Equal(0.99f, fade.myimage.color.a, 3);

		// A coin on another layer, or farther than 3, does not set magneto; one on the coin layer within 3 does.
		Level.Pickup("coin", new Vector3(2, 0, 0), 0.5f);
		GameObject near = Level.Pickup("coin", new Vector3(5, 0, 0), 0.5f);
		near.layer = 8;
		Engine.Run(1);
		// The coin at 2 is near but on layer 0, outside the mask, and the layer-8 coin is 5 away,
		// so magneto stays off. Moved to 3.4, its 0.5 radius brings its edge within 3.
		Assert.False(magnet.magneto);
		near.transform.position = new Vector3(3.4f, 0, 0);
		Engine.Run(28);
		Assert.True(magnet.magneto);
		Assert.Equal(new Vector3(-1, 0, 2).ToString(), walker.transform.position.ToString());
		Assert.Equal(new Vector3(4, 0, 5).ToString(), moves.transform.position.ToString());
		// The particle object lives through 30 frames and is destroyed on the 31st.
		Assert.True(particle != null);
		Engine.Run(1);
		Assert.True(particle == null);
		// Past the curve's last key at 1 s, the movement swings back.
		Engine.Run(59);
		Assert.Equal(4f, moves.transform.position.x, 3);
	}
}
