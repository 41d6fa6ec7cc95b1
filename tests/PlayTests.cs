/*
 * Tests for the play scene. Each test opens it fresh, holds to grow the stick, waits while the
 * stick drops and the hero walks, then checks positions, score, panels, saved prefs and ad lines.
 * In the cases below, the stick grows about two units per held second from x 0.65, so the tip
 * lands at 0.65 plus twice the hold time.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The play scene, played with the start's commands; the stick starts at x 0.65, the next pillar spans 3.5 to 4.5.
public class PlayTests : Printed {
	Gamemanager1 gm;
	NEWPLAYER hero;
	NEWSTICK stick;

	public PlayTests() {
		Game.Open(2);
		gm = Object.FindObjectOfType<Gamemanager1>();
		hero = Object.FindObjectOfType<NEWPLAYER>();
		stick = gm.newstick;
		// The short wait lets the scene's scripts start before any test command.
		Game.Do("wait 0.1");
	}

	/// <summary>
	/// The right edge of the stick's sprite, which is the tip once the stick lies flat.
	/// </summary>
	float Tip => stick.GetComponent<SpriteRenderer>().bounds.max.x;

	[Fact]
	public void HoldingGrowsTheStickThatDropsFlatAndTheHeroWalksToItsEnd() {
		Game.Do("hold 1");
		Assert.Equal(2, stick.transform.localScale.y, 2);
		Game.Do("wait 0.5");
		// The stick grew to 2, so the tip is at 0.65 + 2 = 2.65, while the hero has not moved from
		// 0.35 yet.
		Assert.Equal(2.65, Tip, 2);
		Assert.Equal(0.35, hero.transform.position.x, 2);
		Game.Do("wait 0.4");
		Assert.True(hero.transform.position.x > 0.35f);
	}

	[Fact]
	public void LandingScoresMakesTheNextPillarAndResetsTheStick() {
		gm.socre = 9;
		var first = gm.previous;
		var landed = gm.nextcube;
		// 1.8 seconds gives a length of 3.6, so the tip lands at 4.25, inside the 3.5 to 4.5
		// pillar.
		Game.Do("hold 1.8");
		Game.Do("wait 2.5");
		Assert.Equal(10, gm.socre);
		Assert.Equal(4.1, hero.transform.position.x, 2);
		Assert.InRange(gm.nextcube.transform.position.x - 4, 4, 6);
		Assert.True(first == null);
		Assert.Equal(4.4, stick.transform.position.x, 2);
		Assert.Equal(0, stick.transform.localScale.y);
		Assert.Equal(6.3, Camera.main.transform.position.x, 2);
		Assert.Equal(3, stick.sclaingspeed);
		Assert.Same(landed, gm.previous);
	}

	[Fact]
	public void PerfectGivesTwoMorePointsAndThePopupHidesWhenItsClipEnds() {
		// 1.68 seconds gives a length of 3.36, so the tip lands at 4.01, within a tenth of the
		// pillar's centre at 4. That gives two points for the perfect landing and one more for
		// landing itself.
		Game.Do("hold 1.68");
		Assert.Contains("perfect=PERFECT +2", Game.Do("wait 0.85"));
		Assert.Equal(2, gm.socre);
		Assert.DoesNotContain("perfect=", Game.Do("wait 1.5"));
		Assert.Equal(3, gm.socre);
	}

	[Theory]
	[InlineData("hold 1", 2.85)]
	[InlineData("hold 2.5", 5.85)]
	[InlineData("hold 5", 8.9)]
	public void MissFallsShowsTheScoresKeepsThemAndShowsOneInterstitial(string hold, double fallsAt) {
		gm.socre = 4;
		hero.cherrycount = 2;
		Game.Do(hold);
		var screen = Game.Do("wait 2");
		Assert.Contains("currentscore=4 best=4", screen);
		Assert.Contains("panels=failpanel", screen);
		// For a hold of 1, the tip is at 2.65 and the hero falls 0.2 beyond it at 2.85. For a hold
		// of 2.5 the tip is at 5.65 and the fall is at 5.85.
		Assert.Equal(fallsAt, hero.transform.position.x, 0.15);
		Assert.True(hero.transform.position.y < -1);
		Assert.True(stick.GetComponent<SpriteRenderer>().bounds.min.y < -1);
		Assert.Equal(4, PlayerPrefs.GetInt("best"));
		Assert.Equal(2, PlayerPrefs.GetInt("cherry"));
		Assert.Equal(1, Count("[ads] interstitial shown"));
		Assert.Contains("hero=gone", Game.Do("wait 2"));
	}

	[Fact]
	public void FlippedHeroCollectsTheCherryAndHitsThePillar() {
		Object.Instantiate(gm.cherryprefab, new Vector3(3, 0, 0), Quaternion.identity);
		Game.Do("hold 1.8");
		// At this point the hero cannot flip yet, so the first tap leaves it upright. The tap 0.1
		// seconds later turns it upside down.
		Game.Do("wait 0.81");
		Assert.False(hero.canflip);
		Game.Do("tap");
		Assert.True(hero.transform.localScale.y > 0);
		Game.Do("wait 0.1");
		Game.Do("tap");
		Assert.True(hero.transform.localScale.y < 0);
		var screen = Game.Do("wait 1");
		Assert.Equal(1, hero.cherrycount);
		Assert.Null(Object.FindObjectOfType<destroycoin>());
		Assert.Contains("panels=failpanel", screen);
		Assert.True(hero.transform.position.x < 3.5f);
	}

	[Fact]
	public void CherryHangsUnderTheGapOnlyWhenTheScoreIsEvenAndTheGapIsSix() {
		gm.playermoves = 1;
		for (int i = 0; i < 40; i++) {
			gm.socre = i;
			float from = gm.nextcube.transform.position.x;
			gm.generatenextcube();
			var cherry = Object.FindObjectOfType<destroycoin>();
			float to = gm.nextcube.transform.position.x;
			// A cherry must appear exactly when the score is even and the new pillar is six units
			// on; it sits two units before that pillar. It is destroyed each round so the next
			// FindObjectOfType finds only a new one.
			Assert.Equal(i % 2 == 0 && to - from == 6, cherry != null);
			if (cherry) {
				Assert.Equal(to - 2, cherry.transform.position.x, 3);
				Object.Destroy(cherry.gameObject);
			}
		}
	}

	[Fact]
	public void ScenerySetsTheForegroundScrollsItWhileWalkingAndFadesTheHelp() {
		var background = Object.FindObjectOfType<backgroundimagemove>().background.sprite.name;
		var foreground = Object.FindObjectOfType<offsetscript>().rend.material;
		Assert.Equal(background.Replace("bg", "fg"), foreground.name);
		Game.Do("hold 1.8");
		Assert.Equal(0, foreground.offset.x);
		Game.Do("wait 1");
		Assert.True(foreground.offset.x > 0);
		Assert.DoesNotContain("helptext", Game.Do("wait 1"));
		float standing = foreground.offset.x;
		Game.Do("wait 1");
		Assert.Equal(standing, foreground.offset.x);
	}

	[Fact]
	public void EscapePausesUntilNoAndYesQuits() {
		Assert.Contains("panels=exitpanel", Game.Do("escape"));
		// With time scale at 0, holding does not grow the stick until "No" restores it to 1.
		Assert.Equal(0, Time.timeScale);
		Game.Do("hold 1");
		Assert.Equal(0, stick.transform.localScale.y);
		Assert.Contains("panels=playpanel", Game.Do("click nobuttonclick"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Count("[ads] Heyzap ad shown"));
		Game.Do("hold 1");
		Assert.Equal(2, stick.transform.localScale.y, 2);
		Game.Do("escape");
		Game.Do("click yesbuttonclick");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void FailPanelRestartsKeepingTheBestOrGoesToTheMenu() {
		gm.socre = 5;
		Game.Do("hold 1");
		Game.Do("wait 2");
		Game.Do("click restartbutton");
		Assert.NotSame(gm, Object.FindObjectOfType<Gamemanager1>());
		Assert.Equal(5, PlayerPrefs.GetInt("best"));
		Game.Do("hold 1");
		Game.Do("wait 2");
		// After the restart the score starts at 0, yet the best of 5 from before is still shown.
		Assert.Contains("best=5", Game.Do("wait 0.1"));
		Assert.Equal(2, Count("[ads] interstitial shown"));
		Assert.StartsWith("[mainmenu]", Game.Do("click mainmenubutton"));
		Assert.Equal(3, Count("[ads] interstitial shown"));
	}

	[Theory]
	[InlineData(3.51f, true)]
	[InlineData(3.49f, false)]
	[InlineData(4.49f, true)]
	[InlineData(4.51f, false)]
	public void StickEndJustInsideLandsJustOutsideFalls(float end, bool lands) {
		// These values lie 0.01 either side of the pillar's edges at 3.5 and 4.5. A stick that
		// lands sends the hero to 4.1; one that misses sends it to the tip plus 0.2.
		stick.targetx = end;
		float walkTo = stick.gettargetx();
		Assert.Equal(lands, hero.onpilar);
		Assert.Equal(lands ? 4.1f : end + 0.2f, walkTo, 3);
	}

	[Theory]
	[InlineData(4.09f, 2)]
	[InlineData(4.11f, 0)]
	public void PerfectOnlyWithinATenthOfThePillarsCentre(float end, int points) {
		// 4.09 is within a tenth of the centre at 4, while 4.11 is just outside it.
		gm.checkperfect(end);
		Assert.Equal(points, gm.socre);
		Assert.Equal(points > 0, gm.perfecttext.activeSelf);
	}

	[Fact]
	public void BestScoreIsKeptOnlyWhenBeaten() {
		// PlayerPrefs keeps its values across the scene reopens in this loop. So a score of 2
		// leaves the best at 3, and a score of 5 replaces it.
		foreach (var (score, best) in new[] { (3, 3), (2, 3), (5, 5) }) {
			Game.Open(2);
			var gm = Object.FindObjectOfType<Gamemanager1>();
			gm.socre = score;
			Object.FindObjectOfType<NEWPLAYER>().failfunction();
			Assert.Equal(best, PlayerPrefs.GetInt("best"));
			Assert.Equal(best.ToString(), Object.FindObjectOfType<NEWPLAYER>().highestscore.text);
		}
	}
}
