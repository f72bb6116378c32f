/*
 * Builds each scene as a tree of objects under one root and fills every script's empty fields by
 * name before any script runs. Load keeps the root inactive while building, so adding scripts
 * wakes none of them. After Wire, activating the root runs Awake and OnEnable down the active part
 * of the tree with references already set. Any level other than "MainGame" gets only a fader.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part: the game's two scenes, built in code as its scene files would hold them. Art and
/// sound clips are blank placeholders. Each Inspector field left empty here is wired to the
/// object named after it (a child of the script's object first), or after it less "Anim".
/// </summary>
public static class Scenes
{
	static GameObject scene;

	public static void Load(string level)
	{
		Engine.Clear();
		// Cleared so Program.Wait does not load the same level again.
		Engine.levelToLoad = null;
		scene = new GameObject(level);
		scene.SetActive(false);
		if (level == "MainGame")
			MainGame();
		else
			Make("fader").AddComponent<Image>().gameObject.AddComponent<FaderScript>().levelFade = 0;
		// Scripts on inactive objects are wired too, so panels switched on later already hold
		// their references.
		foreach (MonoBehaviour script in Engine.Objects.SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList())
			Wire(script);
		scene.SetActive(true);
	}

	static void MainGame()
	{
		GameObject game = Make("GameManager");
		game.AddComponent<GameManager>();
		game.AddComponent<Menus>();
		game.AddComponent<GPlay>();
		game.AddComponent<MenuShare>();
		// The clips are set before the scene wakes, since BaseSoundController's Awake sizes its
		// sound list from them.
		game.AddComponent<BaseSoundController>().GameSounds = new[] { new AudioClip("sound0"), new AudioClip("sound1"), new AudioClip("sound2") };
		Make("fader").AddComponent<Image>().gameObject.AddComponent<FaderScript>().levelFade = 1;
		Make("mainCameras");
		Make("spinner").AddComponent<Rotator>();

		GameObject canvas = Make("mainCanvas");
		Make("scoreText", canvas).AddComponent<Text>();
		Make("coinsText", canvas).AddComponent<Text>();
		Make("coinGame", canvas).AddComponent<Text>();
		GameObject mainPanel = Make("mainPanel", canvas);
		mainPanel.AddComponent<Animator>();
		Make("highScoreText", mainPanel).AddComponent<Text>();
		Make("TotalCrossings", mainPanel).AddComponent<Text>();
		GameObject panel = Make("GOPanel", canvas, false);
		panel.AddComponent<Animator>();
		Make("savedButton", panel).AddComponent<Button>();
		Make("freeGiftText", Make("freeGiftWindow", panel, false)).AddComponent<Text>();

		GameObject shop = Make("charSelectScreen", null, false);
		shop.AddComponent<CharacterSelectScript>();
		Make("buyButton", shop).AddComponent<Button>();
		Make("playButton", shop).AddComponent<Button>();
		Make("priceText", shop).AddComponent<Text>();
		Make("coinsBUYText", shop).AddComponent<Text>();

		// Effects under this inactive holder never wake; copies made by Instantiate come out
		// active at top level, because only the effect's own active flag is copied, not its
		// parent's.
		GameObject prefabs = Make("prefabs", null, false);
		foreach (string effect in new[] { "lockParticle", "particleCoin" })
		{
			GameObject go = Make(effect, prefabs);
			go.AddComponent<CFX_ShurikenThreadFix>();
			go.AddComponent<DestroyerScript>();
			Make("sparks", go).AddComponent<ParticleSystem>();
			Make("glow", go).AddComponent<ParticleSystem>();
		}

		// The player runs along z: back (its first direction) across the four lanes to turner2,
		// forward to turner1, so each marker is reached from its own side and they score in turn.
		Make("playerStart");
		GameObject player = Make("player");
		player.tag = "Player";
		player.AddComponent<Collider>();
		TouchMove touchMove = player.AddComponent<TouchMove>();
		touchMove.playerBody = player;
		GameObject model = Make("rotateObject", player);
		Make("turner1", null, true, 0, 2).AddComponent<ScoreHit>().tNum = 1;
		Make("turner2", null, true, 0, -22).AddComponent<ScoreHit>().tNum = 2;
		Make("protector", null, true, 0, -13.25f).tag = "protector";
		Make("disabler", null, true, 32, -11).AddComponent<EnemyDisabler>();
		Make("enemiesGO", null, false).AddComponent<Enemies>();
		Make("CoinHolder").AddComponent<CoinHolder>();
		Make("pos1", null, true, 0, -6);
		Make("pos2", null, true, 0, -16);
		Make("coin", null, true, 0, -6).AddComponent<Coins>();
		// Only level01 and player01 start active, and the first four lanes get a car going each
		// way.
		for (int i = 1; i <= 12; i++)
		{
			Make($"level{i:00}", null, i == 1);
			Make($"lock{i}", shop);
			Make($"player{i:00}", model, i == 1).AddComponent<Animator>();
			if (i <= 4)
			{
				Car($"enemy{i:00}", i, false, 30);
				Car($"enemy{i:00}L", i, true, -30);
			}
		}
		// Set here so Wire, which fills only empty fields, leaves it alone.
		touchMove.anims = Engine.Find("player01").GetComponent<Animator>();
		foreach (string name in new[] { "turner1", "turner2", "protector", "disabler", "coin" })
			Engine.Find(name).AddComponent<Collider>();
		Engine.Find("turner1").tag = Engine.Find("turner2").tag = "Turner";
	}

	/// <summary>A car of a lane, with its start point, speed and 22 bodies of its own.</summary>
	static void Car(string name, int lane, bool left, float startX)
	{
		// Lane 1 sits at z -6.5 with speed 8 and lane 4 at z -20 with speed 14, all between
		// turner1 (z 2) and turner2 (z -22).
		float z = -2 - 4.5f * lane;
		GameObject car = Make(name, null, false);
		car.AddComponent<Collider>();
		EnemyMove move = car.AddComponent<EnemyMove>();
		move.isLaneOne = lane == 1;
		move.isLaneTwo = lane == 2;
		move.isLaneThree = lane == 3;
		move.isLaneFour = lane == 4;
		move.left = left;
		move.moveSpeed = 6 + 2 * lane;
		// name.Substring(5) keeps the lane and side, so "enemy01L" gets "start01L" at x -30.
		move.startObject = Make("start" + name.Substring(5), null, true, startX, z);
		for (int i = 1; i <= 22; i++)
			Make($"car{i:00}", car);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = (parent ?? scene).transform;
		go.transform.position = new Vector3(x, 0, z);
		go.SetActive(active);
		return go;
	}

	static void Wire(MonoBehaviour script)
	{
		// Only public instance fields that are still null are filled; value-type fields are never
		// null, and fields set above, such as playerBody, anims and startObject, keep their
		// values.
		foreach (FieldInfo field in script.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(script) == null))
		{
			// A field such as mainPanelAnim, with no object of that name, is looked up as
			// mainPanel.
			string name = field.Name.EndsWith("Anim") && Engine.Find(field.Name) == null ? field.Name[..^4] : field.Name;
			GameObject target = Engine.Objects.FirstOrDefault(go => go.name == name && go.transform.parent == script.transform) ?? Engine.Find(name);
			// Only fields typed GameObject or Component are set; a Component field gets null when
			// the target lacks that component.
			if (target != null && field.FieldType == typeof(GameObject))
				field.SetValue(script, target);
			else if (target != null && typeof(Component).IsAssignableFrom(field.FieldType))
				field.SetValue(script, target.GetComponent(field.FieldType));
		}
	}
}
