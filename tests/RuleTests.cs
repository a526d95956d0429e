/*
 * Checks the rules beneath the job tests: the top list, the time format, the score sum, the three
 * power-ups and their timing, and the coin rows and items that come again when missed. Each test
 * starts from Play.Load or Play.Race, so PlayerPrefs are empty, and power-ups are started with
 * Play.Take, which sets an item 20 units ahead of the player. BlinksAndEnds times its checks by
 * Time.time against the power-up's recorded start.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests {

	[Fact]
	public void TheTopListKeepsTheBestFiveInOrderAndTheLastScore() {
		Play.Load(0);
		// Seven scores leave the five best, 60 down to 20; lastScore holds the last one given, 5,
		// and checkTop(0) returns the list while leaving it at 5.
		foreach (int score in new[] { 30, 50, 10, 40, 20, 60, 5 }) GameConfig.checkTop(score);
		Assert.Equal(new[] { 60, 50, 40, 30, 20 }, GameConfig.checkTop(0).Take(5));
		Assert.Equal(5, PlayerPrefs.GetInt("lastScore"));
	}

	[Fact]
	public void TheRaceTimeShowsAsHoursMinutesAndSeconds() {
		Play.Race();
		// 3725 s is 1 h 2 min 5 s; 45296 s is 12 h 34 min 56 s.
		foreach ((float time, string shown) in new[] { (3725f, "01:02:05"), (45296f, "12:34:56") }) {
			Player.time = time;
			Play.Frames(1);
			Assert.Equal(shown, Play.Text("time"));
		}
	}

	[Fact]
	public void TheScoreIsATenthOfTheDistanceTenACoinAndFiftyAnItem() {
		Play.Race();
		Play.TakeCoinRow();
		Play.Take(items => items.Xitie);
		Assert.True(Player.distance > 1000);
		// Six coins at 10 and the magnet item at 50 add 110 to a tenth of the distance.
		Assert.Equal(Player.distance / 10 + 6 * 10 + 50, Player.getCurScore());
		Assert.Equal(Player.getCurScore(), Player.getHighScore());
		GameConfig.checkTop(100000);
		Assert.Equal(100000, Player.getHighScore());
	}

	[Fact]
	public void InvincibleKeepsFullSpeedAndACrashCostsNothingForTenSeconds() {
		Play.Race();
		// Jiasu gives invincibility and the full ratio of 3 within a frame; a hit then costs no
		// life and no stop, and the hit car's collider turns off.
		Play.Take(items => items.Jiasu);
		Play.Frames(1);
		Assert.Equal(3, Player.ratio);
		Play.Place("Enemy1", 0, 25);
		Play.Frames(1);
		Assert.Equal(1, Player.life);
		Assert.False(Player.isSleep || Play.Shown("hurtScreen"));
		Assert.False(Play.Get("Enemy1").collider.enabled);
		Play.Place("Enemy1", 0, 100000);
		BlinksAndEnds("itemIcon3", 10, () => Player.powerup_invincible);
	}

	[Fact]
	public void MagnetDrawsTheCoinsAheadForFifteenSeconds() {
		Play.Race();
		Play.SteerTo(Play.At("coin1").x > 0 ? -30 : 30);
		// The player keeps to the far side from the coin lane, yet the magnet draws in all six
		// coins.
		Play.Take(items => items.Xitie);
		Play.Frames(250);
		Assert.Equal(6, Player.coins);
		BlinksAndEnds("itemIcon2", 15, () => Player.powerup_megnet);
	}

	[Fact]
	public void InvisibleLetsTheCarsThroughAndDrawsTheCarSeeThroughForTenSeconds() {
		Play.Race();
		Play.Take(items => items.Yinshen);
		Assert.Equal("Particles/Additive", Player.getSelectedCar().renderer.material.shader.name);
		Play.Place("Enemy1", 0, 25);
		Play.Frames(20);
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.True(Play.Get("Enemy1").collider.enabled);
		Play.Place("Enemy1", 0, 100000);
		BlinksAndEnds("itemIcon1", 10, () => Player.powerup_invisible);
		Assert.Equal("Diffuse", Player.getSelectedCar().renderer.material.shader.name);
	}

	// The icon shows, hides 4 to 3 s and 2 to 1 s before the end, and goes with the power-up at its end.
	static void BlinksAndEnds(string icon, int span, Func<bool> running) {
		// For a ten-second power-up the checks fall at 5.5, 6.5, 7.5, 8.5, 9.5 and 10.5 s after
		// its start, each half a second inside a shown or hidden stretch.
		float start = Player.powerupTime;
		foreach ((float at, bool shown) in new[] { (span - 4.5f, true), (span - 3.5f, false), (span - 2.5f, true), (span - 1.5f, false), (span - 0.5f, true), (span + 0.5f, false) }) {
			while (Time.time < start + at) Play.Frames(1);
			Assert.Equal(shown, Play.Shown(icon));
			Assert.Equal(at < span, running());
		}
	}

	[Fact]
	public void APauseShiftsTheRunningPowerUpsByItsLength() {
		Play.Race();
		Play.Take(items => items.Jiasu);
		// After 60 frames a 180-frame pause moves the start by 3 s, plus at most the Escape frame;
		// 12 s after the take the power-up has run 9 s and holds, and by 14 s it has ended.
		float start = Player.powerupTime_jiasu;
		Play.Frames(60);
		Play.Click("MainGameUI", "onPauseClick");
		Play.Frames(180);
		Play.Press(KeyCode.Escape);
		Assert.InRange(Player.powerupTime_jiasu - start, 3f, 3.05f);
		Play.Frames(8 * 60);
		Assert.True(Player.powerup_invincible);
		Play.Frames(2 * 60);
		Assert.False(Player.powerup_invincible);
	}

	[Fact]
	public void AMissedCoinRowAndAMissedItemComeRoundAgain() {
		Play.Race();
		// Kept off the coin lane, the player misses the row, which is laid again ahead; the item
		// coming at 20 s is missed too, gone within 300 frames, and a new one with a nonzero id
		// takes its place.
		Play.SteerTo(Play.At("coin1").x > 0 ? -30 : 30);
		Play.Frames(240);
		Assert.Equal(0, Player.coins);
		Assert.True(Play.At("coin6").z > Play.At("Player").z + 500);
		Play.Frames(720);
		GameObject missed = ItemManager.itemObject;
		Assert.True(missed);
		Play.Frames(300);
		Assert.False(missed);
		Assert.True(ItemManager.itemObject);
		Assert.NotEqual(0, ItemManager.ItemId);
	}
}
