/*
 * Plays the game through ConsolePlayer.Do and Engine.Load against the scenes that Program.Build
 * registers, checking the scripts' static fields, PlayerPrefs and the drawn screen. The static
 * constructor registers the scenes once; each test then gets its own prefs file and releases all
 * four keys, since Input, Engine and the scripts keep static state from one test to the next.
 * Tests place objects directly with Put and then wait a few frames, and the fixed 0.02 s frame
 * makes positions come out exact. Helpers such as LoseBall, CatchBonus and ShootHardBlock each set
 * up one situation and leave the outcome to the frames that follow.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game, played through the scenes that example/ builds, as the console player does.
public class GameTests : System.IDisposable
{
	/// <summary>
	/// Build runs once for the class, as each call appends six more builders to Engine.scenes.
	/// </summary>
	static GameTests ()
	{
		Program.Build();
	}

	public GameTests ()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		// Input.held outlives a test, so a key left down would still move the paddle in the next
		// one.
		foreach (string key in new string[] { "LeftArrow", "RightArrow", "LeftShift", "Space" })
			Do("up " + key);
	}

	public void Dispose ()
	{
		File.Delete(PlayerPrefs.path);
	}

	static string Load (int scene)
	{
		Engine.Load(scene);
		return Do("wait");
	}

	static string Do (string command)
	{
		return ConsolePlayer.Do(command);
	}

	static T Get<T> () where T : Component
	{
		GameObject found = Engine.scene.Find(gameObject => gameObject.GetComponent(typeof(T)) != null);
		return found == null ? null : (T) found.GetComponent(typeof(T));
	}

	static int Count (string name)
	{
		// Objects destroyed during a frame leave Engine.scene at that frame's end, so counts taken
		// after a wait are current.
		return Engine.scene.FindAll(gameObject => gameObject.name == name).Count;
	}

	static void Put (Component component, float x, float y)
	{
		component.transform.position = new Vector3(x, y, 5);
	}

	// The ball heads down at the bottom border, away from the paddle
	static void LoseBall ()
	{
		Controller_ball ball = Get<Controller_ball>();
		// The bottom border's inner edge is at y -12 and the ball reaches down to -11.75, so a
		// little falling meets it; x 10 is well clear of the 4-wide paddle at x 0.
		Put(ball, 10, -11.5f);
		ball.top_right = false;
		ball.bottom_right = true;
	}

	[Fact]
	public void MenuStoresTheNameAndLoadsLevelOneOrTheHighScores ()
	{
		Assert.Contains("> Please enter your name", Load(0));
		Do("type Ann");
		Do("click New Game!");
		// Two frames: a load asked for during a frame happens at its end, so the level's scripts
		// start and draw only in the second.
		Assert.Contains("Level: 1", Do("wait 2"));
		Assert.Equal("Ann", PlayerPrefs.GetString("pname"));

		Load(0);
		Do("click High Scores");
		Assert.Contains("HIGH SCORES", Do("wait 2"));
	}

	[Theory]
	[InlineData(1, 14)]
	[InlineData(2, 33)]
	[InlineData(3, 60)]
	public void EachLevelLaysOutItsBlocks (int level, int blocks)
	{
		Assert.Contains("Current Score: 0/" + blocks, Load(level));
		Assert.Equal(blocks, Controller_player.blocks_counter);
		Assert.Equal(blocks, Count("Block"));

		// The generator may start before the paddle
		Engine.Load(level);
		GameObject generator = Get<Controller_generate_blocks>().gameObject;
		// Engine.Frame wakes and starts scripts in scene order, so putting the generator first
		// makes its Awake and Start run before the paddle's; the score text must come out the
		// same.
		Engine.scene.Remove(generator);
		Engine.scene.Insert(0, generator);
		Assert.Contains("Current Score: 0/" + blocks, Do("wait"));
	}

	[Fact]
	public void PaddleMovesFasterWithShiftStopsAtTheBorderAndAGuestGetsAName ()
	{
		Load(1);
		Transform paddle = Get<Controller_player>().transform;
		Do("down RightArrow");
		Do("wait 10");
		// Speed 20 at 0.02 s a frame moves 0.4 a frame, so 10 frames reach x 4; with Shift the
		// next 10 cover a whole unit each, and 10 more would pass 24 but the paddle holds at 15.
		Assert.Equal(4, paddle.position.x, 3);
		Do("down LeftShift");
		Do("wait 10");
		Assert.Equal(14, paddle.position.x, 3);
		Do("wait 10");
		Assert.Equal(15, paddle.position.x, 3);

		PlayerPrefs.SetString("pname", "Please enter your name");
		Load(1);
		// The menu's starting text counts as no name, so loading a level replaces it with guest
		// and three digits.
		Assert.Matches("^guest[1-9][0-9][0-9]$", PlayerPrefs.GetString("pname"));
	}

	[Fact]
	public void BallTurnsAtTheBordersBreaksBlocksDropsBonusesAndClearsTheLevel ()
	{
		Load(1);
		Controller_ball ball = Get<Controller_ball>();
		Put(ball, 16, -5);
		Do("wait 3");
		Assert.True(ball.top_left);
		Put(ball, -5, 11.5f);
		Do("wait 3");
		Assert.True(ball.bottom_left);

		// A paddle away from the middle sends the ball up to the side of it that the ball lands on
		Controller_player player = Get<Controller_player>();
		Put(player, 9, player.transform.position.y);
		Put(ball, 10, -11.1f);
		Do("wait 3");
		Assert.True(ball.top_right);
		ball.top_right = false;
		ball.bottom_right = true;
		Put(ball, 8, -11.1f);
		Do("wait 3");
		Assert.True(ball.top_left);

		// From 4, the one block the ball breaks brings the score to 5 and total_score to 1, and 13
		// of level 1's 14 blocks are left.
		Controller_mainmenu.total_score = 0;
		Controller_player.score = 4;
		ball.top_left = false;
		ball.top_right = true;
		Put(ball, 0, 5);
		Do("wait 3");
		Assert.Equal(5, Controller_player.score);
		Assert.Equal(1, Controller_mainmenu.total_score);
		Assert.True(ball.bottom_right);
		Assert.Equal(13, Count("Block"));
		Assert.Equal(1, Count("Gift bonus"));

		// At 13, one more block makes all 14, and the level's end loads scene 4, the settings
		// screen.
		Controller_player.score = 13;
		ball.bottom_right = false;
		ball.top_right = true;
		Put(ball, 3, 5);
		Do("wait 4");
		Assert.NotNull(Get<Controller_settings>());
	}

	[Fact]
	public void LostBallCostsALifeUntilNoneIsLeftThenTheScoreIsSaved ()
	{
		Load(1);
		LoseBall();
		Assert.Contains("2 Lives Left", Do("wait 4"));
		Assert.Equal(2, Controller_player.lives);
		// Back on the paddle, then two frames up and to the right
		Assert.Equal(0.4, Get<Controller_ball>().transform.position.x - Get<Controller_player>().transform.position.x, 3);

		PlayerPrefs.SetString("pname", "Ann");
		Controller_mainmenu.total_score = 7;
		Controller_player.lives = 0;
		LoseBall();
		Assert.Contains("Welcome to Breakout!", Do("wait 4"));
		Assert.Equal(7, PlayerPrefs.GetInt("Ann"));
	}

	// A bonus of the given kind falls onto the paddle
	static string CatchBonus (int kind)
	{
		// The bonus starts at x -15, away from paddle and ball, and the frame in between lets its
		// scripts wake and start before its kind is set.
		Rigidbody bonus = (Rigidbody) Object.Instantiate(Get<Controller_ball>().bonus, new Vector3(-15, 0, 5), new Quaternion());
		Do("wait");
		((Controller_bonus) bonus.gameObject.GetComponent(typeof(Controller_bonus))).bonus_type = kind;
		bonus.transform.position = Get<Controller_player>().transform.position;
		return Do("wait 3");
	}

	[Fact]
	public void EachBonusCaughtDoesItsPartAndAMissedOneGoes ()
	{
		Load(1);
		GameObject paddle = Get<Controller_player>().gameObject;
		Assert.Contains("+5 Bullets", CatchBonus(1));
		Assert.Equal(5, Controller_player.bullets_amount);
		Assert.Equal("fire", paddle.renderer.material.name);
		// The paddle's width starts at 4: the big bonus makes it 6 and the small one then 3, and
		// the extra life takes 3 lives to 4.
		Assert.Contains("Big Paddle Bonus", CatchBonus(2));
		Assert.Equal(6, paddle.transform.localScale.x);
		Assert.Contains("Small Paddle", CatchBonus(3));
		Assert.Equal(3, paddle.transform.localScale.x);
		Assert.Contains("+1 Live", CatchBonus(4));
		Assert.Equal(4, Controller_player.lives);
		Assert.Equal(0, Count("Gift bonus"));

		// At y -12.95 the bonus overlaps the bottom border, so it is gone within two frames
		// without reaching the paddle.
		Object.Instantiate(Get<Controller_ball>().bonus, new Vector3(-15, -12.95f, 5), new Quaternion());
		Do("wait 2");
		Assert.Equal(0, Count("Gift bonus"));
	}

	// A bullet just below the hard block, which is moved to x
	static void ShootHardBlock (float x)
	{
		Put(Get<Controller_hard_block>(), x, 2);
		Do("wait");
		Object.Instantiate(Get<Controller_player>().bullet, new Vector3(x, 0.5f, 5), new Quaternion());
		Do("wait 3");
	}

	[Fact]
	public void SpaceFiresBulletsThatBreakBlocksAndHitTheHardBlock ()
	{
		Load(1);
		Controller_player player = Get<Controller_player>();
		Put(player, 9, player.transform.position.y);
		Do("down Space");
		Do("wait 20");
		Assert.Equal(0, Count("shot"));

		Controller_player.fireOn = true;
		Controller_player.bullets_amount = 2;
		player.renderer.material = new Material("fire");
		// Do marks a key pressed only when it was not already held, so Space is let up and pressed
		// again for each shot.
		Do("up Space");
		Do("down Space");
		Do("wait 3");
		Do("up Space");
		Assert.Equal("fire", player.renderer.material.name);
		Do("down Space");
		Do("wait 30");
		Assert.Equal(0, Controller_player.bullets_amount);
		Assert.Equal("normal", player.renderer.material.name);
		Assert.Equal(2, Controller_player.score);
		Assert.Equal(12, Count("Block"));
		Assert.Equal(0, Count("shot"));

		ShootHardBlock(10);
		Assert.Equal(0, Count("Gift bonus"));
		ShootHardBlock(-8);
		Assert.Equal(1, Count("Gift bonus"));
		Assert.Equal(0, Count("shot"));
	}

	[Fact]
	public void HardBlockTurnsShortOfTheBordersAndShootsBackAtTheBall ()
	{
		Load(1);
		Controller_hard_block hardBlock = Get<Controller_hard_block>();
		Put(hardBlock, -5, 2);
		Do("wait");
		Assert.Equal("green", hardBlock.renderer.material.name);
		Put(hardBlock, 5, 2);
		Do("wait");
		Assert.Equal("black", hardBlock.renderer.material.name);
		// The hard block is 3 wide, so at 13.95 its edge is at 15.45, still 1.05 short of the
		// right border's inner edge at 16.5, and it turns there.
		Put(hardBlock, -13.95f, 2);
		Do("wait");
		Assert.True(hardBlock.moveright);
		Put(hardBlock, 13.95f, 2);
		Do("wait");
		Assert.True(hardBlock.moveleft);

		Controller_ball ball = Get<Controller_ball>();
		Put(hardBlock, 5, 2);
		// The ball's top at 1.45 is just under the hard block's bottom at 1.6, so moving up it
		// meets the block and turns down.
		Put(ball, 5, 1.2f);
		Do("wait 2");
		Assert.True(ball.bottom_right);
		Put(ball, -10, 0);
		Controller_special_block_bullet blockBullet = Get<Controller_special_block_bullet>();
		Put(blockBullet, 0, -10.5f);
		Assert.Contains("2 Lives Left", Do("wait 10"));
		Assert.Equal(2, Controller_player.lives);
	}

	[Fact]
	public void LevelCompleteLeadsToTheNextLevelStartsOverAfterAGameOverAndSaves ()
	{
		Controller_settings.level = 0;
		string screen = Load(4);
		Assert.Contains("You have completed level 1", screen);
		Assert.Contains("[Start Level 2]", screen);
		Do("click Start Level 2");
		Assert.Contains("Level: 2", Do("wait 2"));

		Controller_player.lives = 0;
		LoseBall();
		Do("wait 4");
		// After the game over the count of completed levels starts again at 1, and two more loads
		// of scene 4 reach the end of all three levels.
		Assert.Contains("You have completed level 1", Load(4));
		Load(4);
		screen = Load(4);
		Assert.Contains("Congratulations You Have Completed All Levels", screen);
		Assert.Contains("[Start Level 1]", screen);

		PlayerPrefs.SetString("pname", "Ann");
		Controller_mainmenu.total_score = 9;
		Do("click Save");
		Do("wait");
		Assert.Equal(9, PlayerPrefs.GetInt("Ann"));
	}

	static void SaveScore (string name, int score)
	{
		PlayerPrefs.SetString("pname", name);
		Controller_mainmenu.total_score = score;
		Controller_highscores.SaveScores();
	}

	[Fact]
	public void HighScoresShowTheTopFiveBestScoresAndLeadBackToTheMenu ()
	{
		// Eight saves: Ann Lee saves twice and keeps the higher 5, the empty name's 50 never
		// shows, and Cy's 1, sixth best, falls off the list of five.
		SaveScore("Ann Lee", 5);
		SaveScore("Bob", 9);
		SaveScore("Cy", 1);
		SaveScore("Dee", 7);
		SaveScore("Eve", 3);
		SaveScore("Fay", 8);
		SaveScore("Ann Lee", 2);
		SaveScore("", 50);
		string screen = Load(5);
		Assert.Contains("Bob Scored: 9\n\nFay Scored: 8\n\nDee Scored: 7\n\nAnn Lee Scored: 5\n\nEve Scored: 3\n\n", screen);
		Assert.DoesNotContain("Cy Scored", screen);
		Assert.DoesNotContain("Scored: 50", screen);

		PlayerPrefs.SetString("pname", "Gus");
		Controller_mainmenu.total_score = 4;
		Get<Controller_highscores>().SaveScore();
		Assert.Equal(4, PlayerPrefs.GetInt("Gus"));

		Do("click Main Menu");
		Assert.Contains("Welcome to Breakout!", Do("wait 2"));
	}
}
