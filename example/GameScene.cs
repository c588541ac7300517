/*
 * Builds a mini-game scene from code and joins its objects to the components that run it. Build
 * always makes the shared sound player and a GameController-tagged object that holds LoaderGame,
 * then fills LoaderGame's menus, labels, animations and buttons. After that it adds the math parts
 * for Game_Math and the jumper parts for Game_Rocket; every other Game_* name that Game.Build
 * accepts gets the shared parts alone. Buttons name their LoaderGame handler as a string passed to
 * Call, so renaming a LoaderGame method means changing the matching string here.
 */
using ColorSwitchGame;
using ColorSwitchGame.Types;
using UnityEngine;

/// <summary>
/// A Game_* scene: the session controller every mini-game shares (score, coins, continue, game
/// over), the math game's question and answer buttons, and the jumper's sounds and colour-switch
/// pieces.
/// </summary>
public class GameScene : SceneBuilder
{
	/// <summary>
	/// The scene name passed in by Game.Build; Build compares it only to choose the extra parts.
	/// </summary>
	readonly string scene;

	public GameScene(string scene)
	{
		this.scene = scene;
	}

	public override void Build()
	{
		SoundGame sound = Add<SoundGame>("SoundGame");
		// The component's own self-reference field points back at it. LoaderGame, JumperSound and
		// CSGGameController are handled the same way below.
		sound.soundGO = sound;
		sound.continueTimer = Clip("ContinueTimer");
		sound.gameOver = Clip("GameOver");

		GameObject controller = Obj("GameController");
		// The coins' TouchFunction targets this tag with the function Score, so picking up a coin
		// reaches the components on this object.
		controller.tag = "GameController";
		LoaderGame loaderGame = controller.AddComponent<LoaderGame>();
		loaderGame.loaderGameGO = loaderGame;
		GameObject gameOverMenu = Obj("Menu - Game Over", false);
		loaderGame.gameOverMenu = gameOverMenu;
		loaderGame.continueMenu = Obj("Menu - Continue", false);
		// These sub-menus are children of the game-over menu, so they count as shown only while
		// that menu is. The best-score menu stays hidden even then until something turns it on.
		loaderGame.coinX2Menu = Obj("Menu - Coins x2", true, gameOverMenu);
		loaderGame.bestScoreMenu = Obj("Menu - Best Score", false, gameOverMenu);
		loaderGame.IAPCoinsX2Menu = Obj("Menu - Buy Coins x2", true, gameOverMenu);
		loaderGame.scoreAnimation = Anim("Animation - Score", true);
		// The continue animation lives on the continue menu object itself, not on a separate
		// child.
		loaderGame.continueAnimation = loaderGame.continueMenu.AddComponent<Animation>();
		loaderGame.challengeAnimation = Anim("Menu - Challenge Done");
		loaderGame.scoreLabel = Label("Label - Score");
		loaderGame.bestScoreLabel = Label("Label - Best Score");
		loaderGame.coinsLabel = Label("Label - Coins");
		loaderGame.continuePriceLabel = Label("Label - Continue Price", "", loaderGame.continueMenu);
		loaderGame.continueSlider = Add<UIProgressBar>("Slider - Continue", true, loaderGame.continueMenu);
		loaderGame.gameOverScoreLabel = Label("Label - Game Over Score", "", gameOverMenu);
		loaderGame.gameOverCoinsLabel = Label("Label - Game Over Coins", "", gameOverMenu);
		loaderGame.gameOverBestScoreLabel = Label("Label - Game Over Best Score", "", gameOverMenu);
		loaderGame.newHighscore = Label("Label - New Highscore", "New record!", gameOverMenu);
		loaderGame.pause = Button("Button - Pause");
		loaderGame.continueButton = Button("Button - Continue", Call(loaderGame, "Continue"));
		// The continue buttons are moved under the continue menu, so Commands refuses touches on
		// them as hidden until that menu is shown.
		loaderGame.continueButton.transform.SetParent(loaderGame.continueMenu.transform);
		Button("Button - Video Continue", Call(loaderGame, "VideoRewardContinue")).transform.SetParent(loaderGame.continueMenu.transform);
		Button("Button - Give Up", Call(loaderGame, "GameOver")).transform.SetParent(loaderGame.continueMenu.transform);
		Button("Button - Restart", Call(loaderGame, "Restart"));
		Button("Button - Quit", Call(loaderGame, "Quit"));
		Button("Button - LeaderBoard", Call(loaderGame, "LeaderBoard")).transform.SetParent(gameOverMenu.transform);
		Button("Button - Screenshot", Call(loaderGame, "Screehshot")).transform.SetParent(gameOverMenu.transform);
		Button("Button - Share", Call(loaderGame, "Share")).transform.SetParent(gameOverMenu.transform);
		Button("Button - Buy Coins x2", Call(loaderGame, "PurchaseCoinsX2InGames")).transform.SetParent(loaderGame.IAPCoinsX2Menu.transform);

		// Only these two names get extra parts. Game_Rocket is the one built with the jumper
		// pieces.
		if (scene == "Game_Math") BuildMath();
		if (scene == "Game_Rocket") BuildJumper(controller);
	}

	static void BuildMath()
	{
		MathGameManager manager = Add<MathGameManager>("MathGameManager");
		manager.gameManagerGO = manager;
		manager.question = Label("Label - Question");
		manager.answers = new UILabel[3];
		for (int i = 0; i < manager.answers.Length; i++)
		{
			MathAnswerInGameButton answer = Add<MathAnswerInGameButton>("Button - Answer " + (i + 1));
			// The same label is both the button's text and entry i of the manager's answers, so
			// the manager and the button see one object.
			answer.text = manager.answers[i] = Label("Label - Answer " + (i + 1), "", answer.gameObject);
			// Each answer button runs its own OnClicked, not a method on the manager.
			answer.gameObject.AddComponent<UIButton>().onClick.Add(Call(answer, "OnClicked"));
		}
	}

	static void BuildJumper(GameObject controller)
	{
		JumperSound sound = Add<JumperSound>("JumperSound");
		sound.soundGO = sound;
		sound.jump = Clip("Jump");
		sound.bonus = Clip("Bonus");
		sound.coins = Clip("Coins");
		sound.explosion = Clip("Explosion");

		// The jumper controller goes on the shared GameController object, next to LoaderGame and
		// under the same tag.
		CSGGameController game = controller.AddComponent<CSGGameController>();
		game.CSGcontrollerGO = game;
		Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
		GameObject player = Obj("Player");
		player.tag = "Player";
		player.AddComponent<CSGPlayer>();
		// The player has only a Collider2D. Commands.Contact sends the 2D trigger message
		// (OnTriggerEnter2D and so on) when the other object has no 3D Collider.
		player.AddComponent<Collider2D>();

		GameObject template = Resources.Load("Prefabs/Coin") as GameObject;
		// The prefab template gets its coin parts only when it has no CSGItem yet, so building the
		// scene again does not stack a second CSGItem and Collider2D on it. It gets no pickup
		// effect.
		if (template.GetComponent<CSGItem>() == null) Coin(template, false);
		GameObject section = Obj("Section 1");
		section.AddComponent<CSGSection>().sectionGap = 6;
		// A coin already in section 1 from the start; unlike the template, it has a pickup
		// animation.
		Coin(Obj("Item - Coin", true, section), true);
		section.AddComponent<CSGItemSpawner>().itemToSpawn = template.transform;
		GameObject passed = Obj("Section 0");
		// Section 0 sits 20 units below the origin and carries CSGDestroyAfterDistance.
		passed.transform.position = new Vector3(0, -20, 0);
		passed.AddComponent<CSGDestroyAfterDistance>();
	}

	static void Coin(GameObject item, bool effect)
	{
		CSGItem coin = item.AddComponent<CSGItem>();
		// Touching a coin asks for Score on objects tagged GameController, which is the controller
		// made in Build.
		coin.touchFunctions = new[] { new TouchFunction { functionName = "Score", targetTag = "GameController" } };
		if (effect) coin.pickupEffect = Anim("Animation - Pickup", true, item);
		item.AddComponent<Collider2D>();
	}
}
