/*
 * Drives the game through Play, one test for each player action, from the title scene through car
 * select to the race. Each test starts from Play.Load, which empties PlayerPrefs, or from
 * Play.Race, which also runs the 240-frame countdown and parks the traffic far ahead, so no test
 * depends on another. Results are read from scene objects by name, from static fields of Player,
 * GameConfig, CarShower and ItemManager, and from the console lines gathered in Play.Printed.
 * Frame counts assume 60 frames a second, the rate the last test checks.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing a player does, in the order of play.
/// </summary>
public class JobTests {

	[Fact]
	public void TitleLoadsTheCarsAsksForAdsPlaysMusicAndLoopsTheRoad() {
		Play.Load(0);
		// On a first run the title writes a record for each car into PlayerPrefs; car one starts
		// unlocked and car two locked.
		Assert.Equal("car1|1|1|1|1|0|1", PlayerPrefs.GetString("CarModel1"));
		Assert.Equal("car8|3|4|4|3|1000|0", PlayerPrefs.GetString("CarModel8"));
		Assert.True(AssetsManager.carData[1].unLock);
		Assert.False(AssetsManager.carData[2].unLock);
		Assert.Contains("Adunion4Unity.showBannerAd(7)", Play.Printed);
		Assert.Contains("Adunion4Unity.showInterstitialAd(gamestart)", Play.Printed);
		Assert.Contains("AudioSource.Play Main_bg", Play.Printed);
		// 31 frames is just over half a second at 60 frames a second; by then the road pieces have
		// moved to the positions checked.
		Play.Frames(31);
		Assert.Equal(295, Play.At("Road3").z);
		Assert.Equal(140, Play.At("Road1").z);
	}

	[Fact]
	public void ScoreShowsTheTopFiveAndTheLastScoreAndBackSlidesTheWelcomeIn() {
		Play.Load(0);
		// The list shows the best five padded with zeros, and lastLabel shows the score given
		// last, 120, not the highest.
		GameConfig.checkTop(300);
		GameConfig.checkTop(120);
		Play.Click("StartUI", "onScoreClick");
		// The panels slide with tweens, and 31 frames lets a slide finish before positions are
		// read: the score panel comes in from 480 to 0 while the welcome panel leaves to -480, and
		// back reverses both.
		Play.Frames(31);
		Assert.Equal(new[] { "300", "120", "0", "0", "0" }, Enumerable.Range(1, 5).Select(i => Play.Text("top" + i)));
		Assert.Equal("120", Play.Text("lastLabel"));
		Assert.Equal(0, Play.Get("scorePanel").transform.localPosition.x);
		Assert.Equal(-480, Play.Get("welcomePanel").transform.localPosition.x);
		Play.Click("StartUI", "onRankBackClick");
		Play.Frames(31);
		Assert.Equal(480, Play.Get("scorePanel").transform.localPosition.x);
		Assert.Equal(0, Play.Get("welcomePanel").transform.localPosition.x);
	}

	[Fact]
	public void ExitAsksFirstAndTheLinksGoOut() {
		Play.Load(0);
		Play.Click("StartUI", "showConfirmExit");
		Assert.True(Play.Shown("exitPanel"));
		Play.Click("StartUI", "onCancelBtnClick");
		Assert.False(Play.Shown("exitPanel"));
		// None of these three links sets hasQuit; only the confirmed exit below does, after
		// stopping the title music.
		Play.Click("StartUI", "onMoreGameClick");
		Play.Click("StartUI", "OnShowGift");
		Play.Click("StartUI", "onGetFreeBtnClick");
		Assert.False(Application.hasQuit);
		Play.Click("StartUI", "onExitClick");
		foreach (string line in new[] { "showInterstitialAd(gameexit)", "linkTo(moregame)", "showInterstitialAd(gamegift)", "Application.OpenURL http", "AudioSource.Stop Main_bg" })
			Assert.Contains(line, Play.Printed);
		Assert.True(Application.hasQuit);

		// Load resets hasQuit, so each part checks its own quit: the rate link opens a URL and
		// also quits.
		Play.Load(0);
		Play.Click("StartUI", "onRateBtnClick");
		Assert.Contains("Application.OpenURL http", Play.Printed);
		Assert.True(Application.hasQuit);

		Play.Load(0);
		// Press holds the key for exactly one frame; Home destroys the ads and quits.
		Play.Press(KeyCode.Home);
		Assert.Contains("Adunion4Unity.destroy()", Play.Printed);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void PlayStopsTheMusicAndShowsCarOneAfterAFifthOfASecond() {
		Play.Load(0);
		// The scene change waits about a fifth of a second, 12 frames, so StartUI is still there
		// after 11 frames and SelectCarUI after 13.
		Play.Click("StartUI", "onPlayClick");
		Assert.Contains("AudioSource.Stop Main_bg", Play.Printed);
		Play.Frames(11);
		Assert.True(GameObject.Find("StartUI"));
		Play.Frames(2);
		Assert.True(GameObject.Find("SelectCarUI"));
		Assert.Contains("AudioSource.Play Sele_bg", Play.Printed);
		// Car one is owned, so Price reads OWNED and the Play button shows; on a first run the
		// wallet reads 0.
		Assert.All(new[] { "ACC", "SPD", "LIFE", "CTRL" }, bar => Assert.Equal(45, Play.Get(bar).transform.localScale.x));
		Assert.Equal("0", Play.Text("CoinNum"));
		Assert.Equal("OWNED", Play.Text("Price"));
		Assert.True(Play.Shown("Name1") && Play.Shown("Play_Button"));
		Assert.False(Play.Shown("Lock1") || Play.Shown("Buy_Button") || Play.Shown("Name2"));
	}

	[Fact]
	public void CarsAreBrowsedByButtonAndSwipeBetweenOneAndEight() {
		Play.Load(1);
		// Prev at car one does nothing, as the index stays within 1 to 8.
		Play.Click("SelectCarUI", "onPrevClick");
		Assert.Equal(1, CarShower.selecetIndex);
		Play.Click("SelectCarUI", "onNextClick");
		Play.Click("SelectCarUI", "onNextClick");
		// After the slide the chosen car sits at (0, 40, 100) and car one has moved 180 to the
		// left; car three's SPD and ACC bars are three and two times car one's 45, and car three
		// is locked.
		Play.Frames(31);
		Assert.Equal(new Vector3(0, 40, 100), Play.At("Car3"));
		Assert.Equal(-180, Play.Get("Car1").transform.localPosition.x);
		Assert.Equal(135, Play.Get("SPD").transform.localScale.x);
		Assert.Equal(90, Play.Get("ACC").transform.localScale.x);
		Assert.True(Play.Shown("Name3") && Play.Shown("Lock3"));
		// Six more presses reach 8, the last car.
		for (int i = 0; i < 6; i++) Play.Click("SelectCarUI", "onNextClick");
		Assert.Equal(8, CarShower.selecetIndex);

		// A swipe left by 150 at car 8 cannot go further, so the index stays 8; the touch is
		// lifted and a frame run so the next swipe starts as a new touch.
		Input.SetTouch(TouchPhase.Began, 300, 400);
		Play.Frames(1);
		Input.SetTouch(TouchPhase.Moved, 150, 400);
		Play.Frames(1);
		Assert.Equal(8, CarShower.selecetIndex);
		Input.Lift();
		Play.Frames(1);
		// A swipe right by 150 steps back one car, from 8 to 7, and shows its name.
		Input.SetTouch(TouchPhase.Began, 100, 400);
		Play.Frames(1);
		Input.SetTouch(TouchPhase.Moved, 250, 400);
		Play.Frames(1);
		Input.Lift();
		Play.Frames(1);
		Assert.Equal(7, CarShower.selecetIndex);
		Assert.True(Play.Shown("Name7"));
	}

	[Fact]
	public void BuyingTakesThePriceAndTheCarStaysOwnedAfterARestart() {
		Play.Load(1);
		// PlayerPrefs are empty after Load, so the wallet is set directly to 120.
		PlayerPrefs.SetInt("coins", 120);
		Play.Click("SelectCarUI", "onNextClick");
		Assert.Equal("50", Play.Text("Price"));
		Assert.False(Play.Shown("Play_Button"));
		// Scenes.Click returns false here, where Play.Click would fail the test: a locked car's
		// play click is refused.
		Assert.False(Scenes.Click("SelectCarUI", "onPlayClick"));
		// Buying car two for 50 leaves 120 - 50 = 70 coins and shows OWNED and the play button; a
		// second buy click is refused.
		Play.Click("SelectCarUI", "onBuyClick");
		Assert.Equal(70, PlayerPrefs.GetInt("coins"));
		Assert.Equal("OWNED", Play.Text("Price"));
		Assert.True(Play.Shown("Play_Button"));
		Assert.False(Play.Shown("Buy_Button") || Play.Shown("Lock2"));
		Assert.False(Scenes.Click("SelectCarUI", "onBuyClick"));

		// Car three costs 100, more than the 70 left, so the buy changes nothing and the car stays
		// locked.
		Play.Click("SelectCarUI", "onNextClick");
		Play.Click("SelectCarUI", "onBuyClick");
		Assert.Equal(70, PlayerPrefs.GetInt("coins"));
		Assert.Equal("100", Play.Text("Price"));
		Assert.True(Play.Shown("Lock3"));

		// Restart keeps PlayerPrefs, so the purchase and the 70 coins outlive the run.
		Play.Restart(1);
		Play.Click("SelectCarUI", "onNextClick");
		Assert.Equal("OWNED", Play.Text("Price"));
		Assert.Equal("70", Play.Text("CoinNum"));
	}

	[Fact]
	public void BackLoadsTheTitleAndPlayLoadsTheRace() {
		Play.Load(1);
		// Back and play both change scene within 13 frames, as the title's play button does, and
		// both stop the select music.
		Play.Click("SelectCarUI", "onBackClick");
		Play.Frames(13);
		Assert.True(GameObject.Find("StartUI"));
		Assert.Contains("AudioSource.Stop Sele_bg", Play.Printed);

		Play.Load(1);
		Play.Click("SelectCarUI", "onPlayClick");
		Play.Frames(13);
		Assert.True(GameObject.Find("MainGameUI"));
		Assert.Contains("AudioSource.Stop Sele_bg", Play.Printed);
	}

	[Fact]
	public void TheCountdownShowsThreeTwoOneGoThenTheRaceRuns() {
		Play.Load(2);
		Assert.Equal(Constant.State_Ready, Player.gameState);
		Assert.False(Play.Shown("mainGamePanel"));
		// Each of 3, 2, 1 and GO shows alone for one second, 60 frames; after all four, 240
		// frames, the race runs, which is the count Play.Race waits.
		foreach (string label in new[] { "label3", "label2", "label1", "labelGO" }) {
			Assert.True(Play.Shown(label));
			Assert.Equal(1, new[] { "label3", "label2", "label1", "labelGO" }.Count(Play.Shown));
			Play.Frames(60);
		}
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.True(Play.Shown("mainGamePanel"));
		Assert.False(Play.Shown("readyPanel"));
	}

	[Fact]
	public void KeysAccelerateToThreeTimesAndSteerUpToTheRoadEdges() {
		Play.Race();
		Input.SetKey(KeyCode.UpArrow, true);
		// Holding up for 420 frames, 7 s, reaches full speed: the player then moves 18 units in
		// one frame, the speed label reads about 300 and the clock 00:00:07.
		Play.Frames(420);
		float z = Play.At("Player").z;
		Play.Frames(1);
		Assert.InRange(Play.At("Player").z - z, 17.99f, 18.01f);
		Assert.True(Play.Get("AccFrame").renderer.enabled);
		Assert.Contains("AudioSource.Play Run_sound", Play.Printed);
		Assert.Contains("AudioSource.Play Acc_sound", Play.Printed);
		Assert.InRange(int.Parse(Play.Text("speed")), 299, 301);
		Assert.Equal("00:00:07", Play.Text("time"));
		// The score label may trail getCurScore by up to 2.
		Assert.InRange(int.Parse(Play.Text("score")), Player.getCurScore() - 2, Player.getCurScore());
		Assert.Equal("x" + Player.coins, Play.Text("coins"));
		Assert.Equal(0.666f, Play.Get("life_Fill").GetComponent<UIFilledSprite>().fillAmount);

		// Steering stops at x = 32 on the right and -32 on the left, and while steering the speed
		// ratio stays below 3.
		Input.SetKey(KeyCode.RightArrow, true);
		Play.Frames(40);
		Assert.Equal(32, Play.At("Player").x);
		Assert.True(Player.ratio < 3);
		Input.SetKey(KeyCode.RightArrow, false);
		Input.SetKey(KeyCode.LeftArrow, true);
		Play.Frames(60);
		Assert.Equal(-32, Play.At("Player").x);

		// Releasing up lowers the ratio frame by frame and stops the acceleration frame and sound.
		Input.SetKey(KeyCode.UpArrow, false);
		Input.SetKey(KeyCode.LeftArrow, false);
		float ratio = Player.ratio;
		Play.Frames(10);
		Assert.True(Player.ratio < ratio);
		Assert.False(Play.Get("AccFrame").renderer.enabled);
		Assert.Contains("AudioSource.Stop Acc_sound", Play.Printed);
	}

	[Fact]
	public void TiltSteersAndAHeldTouchAccelerates() {
		// On Android the touch tip shows until a touch; a tilt of x 0.5 steers right, -0.5 steers
		// left, a held touch raises the ratio, and after the touch lifts the ratio is back to
		// exactly 1 within 60 frames.
		Play.Race(android: true);
		Assert.True(Play.Shown("touchTips"));
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Input.SetTouch(TouchPhase.Began, 240, 400);
		Play.Frames(30);
		Assert.True(Play.At("Player").x > 20);
		Assert.True(Player.ratio > 1.1f);
		Assert.False(Play.Shown("touchTips"));
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		float x = Play.At("Player").x;
		Play.Frames(30);
		Assert.True(Play.At("Player").x < x - 10);
		Input.Lift();
		Play.Frames(60);
		Assert.Equal(1, Player.ratio);
	}

	[Fact]
	public void EachCoinOfTheRowCountsAndTheRowIsLaidAgainAhead() {
		Play.Race();
		// The six coins of a row lie in the first coin's lane, 50 apart in z.
		Assert.All(Enumerable.Range(1, 6), i => Assert.Equal(Play.At("coin1") + new Vector3(0, 0, 50 * (i - 1)), Play.At("coin" + i)));
		// Frames run one at a time until the first coin counts, so the coin sprite's rise, over 20
		// pixels in 10 frames, is measured from its start.
		Play.SteerTo(Play.At("coin1").x);
		while (Player.coins == 0) Play.Frames(1);
		GUITexture gold = Play.Get("coinSprite(Clone)").GetComponent<GUITexture>();
		float y = gold.pixelInset.y;
		Play.Frames(10);
		Assert.True(gold.pixelInset.y > y + 20);
		// Each coin plays its sound once, and the taken row is laid again more than 500 ahead of
		// the player.
		Play.Frames(100);
		Assert.Equal(6, Player.coins);
		Assert.Equal(6, Play.Count("AudioSource.Play Coin_sound"));
		Assert.True(Play.At("coin1").z > Play.At("Player").z + 500);
	}

	[Fact]
	public void TrafficDrivesHomesInAndAHitCostsALifeAndTwoSeconds() {
		// Car four starts with two lives, so one hit can be watched without ending the race;
		// traffic moves forward 3 units a frame.
		Play.Race(car: 4);
		Assert.Equal(2, Player.life);
		float ahead = Play.At("Enemy1").z;
		Play.Frames(1);
		Assert.InRange(Play.At("Enemy1").z - ahead, 2.99f, 3.01f);

		// With isAI set, Enemy3 placed at x 20 moves to the left and blinks its AI1 child, active
		// in 15 of 20 frames.
		EnemyAI homing = Play.Get("Enemy3").GetComponent<EnemyAI>();
		homing.isAI = true;
		Play.Place("Enemy3", 20, 250);
		Play.Frames(20);
		Assert.True(Play.At("Enemy3").x < 19);
		Assert.Equal(15, Enumerable.Range(0, 20).Count(i => { Play.Frames(1); return Play.Get("Enemy3").transform.FindChild("AI1").gameObject.activeInHierarchy; }));

		// A car 25 ahead in the player's lane hits on the next frame: a life is lost, the hurt
		// screen shows, the car's collider turns off, and the player holds still through 119
		// frames; the hurt screen is gone by frame 121, about two seconds.
		Play.Place("Enemy2", 0, 25);
		Play.Frames(1);
		Assert.Equal(1, Player.life);
		Assert.True(Play.Shown("hurtScreen"));
		Assert.False(Play.Get("Enemy2").collider.enabled);
		float stop = Play.At("Player").z;
		Play.Frames(119);
		Assert.Equal(stop, Play.At("Player").z);
		Play.Frames(2);
		Assert.False(Play.Shown("hurtScreen"));
		// Within another second the hit car has been sent over 200 ahead of the player, with its
		// collider on and no longer asleep.
		Play.Frames(60);
		Assert.True(Play.At("Enemy2").z > Play.At("Player").z + 200);
		Assert.True(Play.Get("Enemy2").collider.enabled);
		Assert.False(Play.Get("Enemy2").GetComponent<Move>().isSleep);

		// A hit on the last life ends the race.
		Play.Place("Enemy2", Play.At("Player").x, 25);
		Play.Frames(1);
		Assert.Equal(Constant.State_Gameover, Player.gameState);
	}

	[Fact]
	public void AnItemComesEveryTwentySecondsAndItsPowerUpEndsOnTime() {
		// Race already ran 240 frames, so 955 and 965 more fall just before and after frame 1200,
		// 20 s after the scene loaded, when the item comes.
		Play.Race();
		Play.Frames(955);
		Assert.False(ItemManager.itemObject);
		Play.Frames(10);
		Assert.True(ItemManager.itemObject);
		int id = ItemManager.ItemId;
		// The item is taken within 300 frames, clearing ItemId and the object; id 1 gives
		// invincible with itemIcon3, 2 invisible with itemIcon1, and 3 magnet with itemIcon2.
		Play.Frames(300);
		Assert.Equal(0, ItemManager.ItemId);
		Assert.False(ItemManager.itemObject);
		Assert.Equal(id == 1, Player.powerup_invincible);
		Assert.Equal(id == 2, Player.powerup_invisible);
		Assert.Equal(id == 3, Player.powerup_megnet);
		Assert.True(Play.Shown(id == 1 ? "itemIcon3" : id == 2 ? "itemIcon1" : "itemIcon2"));
		// 15 s later every power-up has ended and every icon is hidden.
		Play.Frames(15 * 60);
		Assert.False(Player.powerup_invincible || Player.powerup_invisible || Player.powerup_megnet);
		Assert.False(Play.Shown("itemIcon1") || Play.Shown("itemIcon2") || Play.Shown("itemIcon3"));
	}

	[Fact]
	public void PauseFreezesTheRaceAndTheBackKeyTogglesIt() {
		Play.Race();
		// Pausing shows an ad and the pause panel and freezes the player and the traffic for 60
		// frames.
		Play.Click("MainGameUI", "onPauseClick");
		Assert.Equal(Constant.State_Pause, Player.gameState);
		Assert.True(Play.Shown("pausePanel"));
		Assert.Contains("Adunion4Unity.showInterstitialAd(gamepause)", Play.Printed);
		Vector3 player = Play.At("Player"), enemy = Play.At("Enemy1");
		Play.Frames(60);
		Assert.Equal(player, Play.At("Player"));
		Assert.Equal(enemy, Play.At("Enemy1"));
		Play.Click("MainGameUI", "onResumeClick");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		// Escape toggles pause both ways, each Press taking one frame.
		Play.Press(KeyCode.Escape);
		Assert.Equal(Constant.State_Pause, Player.gameState);
		Play.Press(KeyCode.Escape);
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.False(Play.Shown("pausePanel"));

		// Car one has one life, so this hit ends the race; the pause button then leaves the
		// game-over state and shows no pause panel.
		Play.Place("Enemy1", 0, 25);
		Play.Frames(1);
		Play.Click("MainGameUI", "onPauseClick");
		Assert.Equal(Constant.State_Gameover, Player.gameState);
		Assert.False(Play.Shown("pausePanel"));
	}

	[Fact]
	public void TheMusicButtonTurnsAllSoundOffAndOn() {
		Play.Race();
		// Sound off swaps the button sprites and stops the engine sound, and while it is off a
		// second of acceleration starts no sound; turning it on plays the engine sound again on
		// the next frame, its second start in the race.
		Play.Click("MainGameUI", "onSoundClick");
		Assert.False(SoundsManager.isSoundPlay);
		Assert.True(Play.Shown("SlicedSprite"));
		Assert.False(Play.Shown("Background"));
		Assert.Contains("AudioSource.Stop Run_sound", Play.Printed);
		int played = Play.Printed.Split('\n').Count(l => l.StartsWith("AudioSource.Play"));
		Input.SetKey(KeyCode.UpArrow, true);
		Play.Frames(60);
		Assert.Equal(played, Play.Printed.Split('\n').Count(l => l.StartsWith("AudioSource.Play")));
		Play.Click("MainGameUI", "onSoundClick");
		Assert.True(Play.Shown("Background"));
		Assert.False(Play.Shown("SlicedSprite"));
		Play.Frames(1);
		Assert.Equal(2, Play.Count("AudioSource.Play Run_sound"));
	}

	[Fact]
	public void TheLastLifeEndsInTheGameOverPanelAndTheTopList() {
		Play.Race();
		// One hit ends a car-one race; the panel shows score, distance, rounded time and coins,
		// and with PlayerPrefs empty the score is also the high score, saved as top0 and
		// lastScore.
		Play.Frames(60);
		Play.Place("Enemy1", 0, 25);
		Play.Frames(1);
		Assert.Equal(Constant.State_Gameover, Player.gameState);
		Assert.True(Play.Shown("gameOverPanel"));
		int score = Player.getCurScore();
		Assert.True(score > 0);
		Assert.Equal(score + "", Play.Text("over_score"));
		Assert.Equal(score + "", Play.Text("over_highScore"));
		Assert.Equal(Player.distance + "", Play.Text("over_distance"));
		Assert.Equal(Mathf.Round(Player.time) + "", Play.Text("over_time"));
		Assert.Equal(Player.coins + "", Play.Text("over_coins"));
		Assert.Equal(score, PlayerPrefs.GetInt("top0"));
		Assert.Equal(score, PlayerPrefs.GetInt("lastScore"));
	}

	[Fact]
	public void TheRankListSlidesInFromPauseAndGameOverAndBackReturns() {
		Play.Race();
		// The rank list opens first over the pause panel, then, after resume and a crash, over the
		// game-over panel; each time it slides in to 0 while the panel slides out to -480, and
		// back reverses it.
		foreach (string panel in new[] { "pausePanel", "gameOverPanel" }) {
			if (panel == "pausePanel") Play.Click("MainGameUI", "onPauseClick");
			else {
				Play.Click("MainGameUI", "onResumeClick");
				Play.Place("Enemy1", 0, 25);
				Play.Frames(1);
			}
			Play.Click("MainGameUI", "onScoreClick");
			Play.Frames(31);
			Assert.True(Play.Shown("rankListPanel"));
			Assert.Equal(0, Play.Get("rankListPanel").transform.localPosition.x);
			Assert.Equal(-480, Play.Get(panel).transform.localPosition.x);
			Play.Click("MainGameUI", "onRankBackClick");
			Play.Frames(31);
			Assert.False(Play.Shown("rankListPanel"));
			Assert.True(Play.Shown(panel));
			Assert.Equal(0, Play.Get(panel).transform.localPosition.x);
		}
	}

	[Fact]
	public void AgainStartsOverAndTheRaceCoinsGoToTheWallet() {
		Play.Race();
		// Again after a crash moves the race's 6 coins into the saved wallet, zeroes Player.coins,
		// puts the player at the origin and restarts the countdown; 240 frames later the race runs
		// with one life.
		Play.TakeCoinRow();
		Play.Place("Enemy1", Play.At("Player").x, 25);
		Play.Frames(1);
		Play.Click("MainGameUI", "onAgainClick");
		Assert.Equal(6, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, Player.coins);
		Assert.Equal(Constant.State_Ready, Player.gameState);
		Assert.Equal(new Vector3(0, 0, 0), Play.At("Player"));
		Assert.False(Play.Shown("gameOverPanel"));
		Assert.True(Play.Shown("label3"));
		Play.Frames(240);
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.Equal(1, Player.life);
	}

	[Fact]
	public void SelectAndMainLeaveTheRaceWithItsCoinsAndTheLinksGoOut() {
		Play.Race();
		// Rate and more each open a URL, two in all, and the gift link shows an ad.
		Play.Click("MainGameUI", "onRateClick");
		Play.Click("MainGameUI", "onMoreClick");
		Play.Click("MainGameUI", "OnGetGift");
		Assert.Equal(2, Play.Printed.Split('\n').Count(l => l.StartsWith("Application.OpenURL http")));
		Assert.Contains("Adunion4Unity.showInterstitialAd(gamegift)", Play.Printed);
		Play.TakeCoinRow();
		// Select and main both save the race's coins: car select shows 6 after a frame, and main
		// loads the title with 6 saved, since Race calls Load and the second race starts from an
		// empty wallet.
		Play.Click("MainGameUI", "onSelectClick");
		Play.Frames(1);
		Assert.Equal("6", Play.Text("CoinNum"));

		Play.Race();
		Play.TakeCoinRow();
		Play.Click("MainGameUI", "onMainClick");
		Assert.True(GameObject.Find("StartUI"));
		Assert.Equal(6, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void TheDebugTextShowsTheAverageFrameRate() {
		// Over 31 frames of 1/60 s the average rate reads 60.00, to two decimals.
		Play.Load(2);
		Play.Frames(31);
		Assert.Equal("60.00", Play.Get("Debug").guiText.text);
	}
}
