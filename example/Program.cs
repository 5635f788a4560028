// The host's part of the game: builds the six scenes in code, as Unity would load them from scene files, and plays them from the console.
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		// Build comes first: Play loads scene 0, which is the first builder that Build adds to
		// Engine.scenes.
		Build();
		ConsolePlayer.Play(System.Console.In);
	}

	/// <summary>
	/// Makes the prefabs and hands the scene builders to the stand-in. The prefabs are made before
	/// a scene loads, and loading one clears them out: they belong to no scene.
	/// </summary>
	public static void Build ()
	{
		Material green = new Material("green"), black = new Material("black"), normal = new Material("normal");

		GameObject message = new GameObject("message");
		message.AddComponent<GUIText>();
		message.AddComponent<Controller_display_bonus>();
		// Prefabs are handed out as the Rigidbody that Prefab adds, so the message is made first,
		// then the bonus that holds it, then the bullet that holds the bonus.
		Rigidbody messagePrefab = Prefab(message);

		GameObject bonus = Thing("Gift bonus", 0, 0, 1, 0.5f);
		Controller_bonus bonusScript = bonus.AddComponent<Controller_bonus>();
		bonusScript.fire_player = new Material("fire");
		bonusScript.bonuses_materials = new Material[] { new Material("bonus1"), new Material("bonus2") };
		bonusScript.bonus_type_object = messagePrefab;
		Rigidbody bonusPrefab = Prefab(bonus);

		GameObject bullet = Thing("shot", 0, 0, 0.2f, 0.6f);
		Controller_bullet bulletScript = bullet.AddComponent<Controller_bullet>();
		bulletScript.bonus = bonusPrefab;
		bulletScript.greenMaterial = green;
		Rigidbody bulletPrefab = Prefab(bullet);

		GameObject blockBullet = Thing("Drop bullet", 0, 0, 0.4f, 0.4f);
		blockBullet.AddComponent<Controller_special_block_bullet>().bonus_type_object = messagePrefab;
		Rigidbody blockBulletPrefab = Prefab(blockBullet);

		GameObject block = Thing("Block", 0, 0, 1.8f, 0.8f);
		block.tag = "block";
		Rigidbody blockPrefab = Prefab(block);

		// Scenes are numbered in the order they are added: 0 this menu, 1 to 3 the levels, 4 the
		// settings screen and 5 the high scores.
		Engine.scenes.Add(() => MainCamera().AddComponent<Controller_mainmenu>().level_number = 1);
		for (int number = 1; number <= 3; number++) {
			// The copy is needed: a for loop's variable is one variable for the whole loop, so
			// lambdas capturing number would all see 4 when a scene is later loaded.
			int level_number = number;
			Engine.scenes.Add(() => {
				MainCamera();
				// Each border is 1 thick, so the play area inside them runs x -16.5 to 16.5 and y
				// -12 to 12.
				Border("leftborder", -17, 0, 1, 26);
				Border("rightborder", 17, 0, 1, 26);
				Border("topborder", 0, 12.5f, 34, 1);
				Border("bottomborder", 0, -12.5f, 34, 1);

				GameObject paddle = Thing("Paddle", 0, 0, 4, 0.5f);
				paddle.tag = "player";
				paddle.renderer.material = normal;
				Controller_player player = paddle.AddComponent<Controller_player>();
				player.speed = 20;
				player.level_number = level_number;
				player.bullet = bulletPrefab;
				player.normal_player = normal;

				Controller_ball ball = Thing("ball", 0, -10, 0.5f, 0.5f).AddComponent<Controller_ball>();
				ball.ballSpeed = 10;
				ball.bonus = bonusPrefab;
				ball.hard_block_bullet = blockBulletPrefab;
				ball.bonus_type_object = messagePrefab;

				GameObject hardBlock = Thing("Hard block", 0, 2, 3, 0.8f);
				hardBlock.tag = "hardblock";
				hardBlock.renderer.material = black;
				Controller_hard_block hardBlockScript = hardBlock.AddComponent<Controller_hard_block>();
				hardBlockScript.green_material = green;
				hardBlockScript.black_material = black;

				// Made without Box, the generator has a Renderer but no Collider, so it overlaps
				// nothing and the console map leaves it out.
				GameObject generator = new GameObject("Block generator");
				generator.transform.position = new Vector3(0, 0, 5);
				generator.AddComponent<Renderer>();
				Controller_generate_blocks generatorScript = generator.AddComponent<Controller_generate_blocks>();
				generatorScript.block = blockPrefab;
				generatorScript.block_materials = new Material[] { new Material("block1"), new Material("block2"), new Material("block3") };
			});
		}
		Engine.scenes.Add(() => MainCamera().AddComponent<Controller_settings>());
		Engine.scenes.Add(() => {
			GameObject camera = MainCamera();
			camera.AddComponent<Controller_highscores>();
			camera.AddComponent<Controller_embedded_print_scores>();
		});
	}

	static Rigidbody Prefab (GameObject prefab)
	{
		return prefab.AddComponent<Rigidbody>();
	}

	// The camera's view is x -17.3 to 17.3 and y -13 to 13
	static GameObject MainCamera ()
	{
		GameObject camera = new GameObject("Main Camera");
		// Unity's Camera.main finds the camera by this tag, and both Engine.Frame and the console
		// map go through Camera.main.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 13;
		return camera;
	}

	// Game objects stand on z = 5
	static GameObject Box (string name, float x, float y, float width, float height)
	{
		GameObject box = new GameObject(name);
		box.transform.position = new Vector3(x, y, 5);
		box.transform.localScale = new Vector3(width, height, 1);
		box.AddComponent<Collider>();
		return box;
	}

	static void Border (string name, float x, float y, float width, float height)
	{
		// A border's tag is its own name, so each of the four can be told apart by tag.
		Box(name, x, y, width, height).tag = name;
	}

	/// <summary>
	/// Only objects with both a Collider and a Renderer are drawn on the console map, each as its
	/// name's first letter, so ball shows as b; only objects with a Renderer get OnBecameInvisible,
	/// which leaves the borders out.
	/// </summary>
	static GameObject Thing (string name, float x, float y, float width, float height)
	{
		GameObject thing = Box(name, x, y, width, height);
		thing.AddComponent<Renderer>();
		return thing;
	}
}
