/*
 * Tests for the star balance: how it is drawn, unlocking glaze, plate and topping items with
 * stars, the timed bonus, the daily bonus and the 9999 cap. Each test builds a Game over a fresh
 * prefs file and then checks the static Stars_Settings and Core values, the saved prefs text and
 * the decoded GUI_STARS glyphs. Tests that don't seed STARS start from the 600 balance that
 * StartTests asserts, so every expected total is 600 plus or minus a price or bonus.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StarsTests
{
	// a second start whose prefs file holds the lines given (the daily bonus a day away unless a line sets it)
	static Game Seeded(params string[] lines)
	{
		// A new GUID folder for each game keeps one test's saved prefs from reaching another.
		string data = Path.Combine(Path.GetTempPath(), "treat-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		File.WriteAllLines(Path.Combine(data, "PlayerPrefs.txt"), new[] { "int FIRST_RUN=0", "string daily_bonus_time=" + FileTime(86400) }.Concat(lines));
		return new Game(data);
	}

	/// <summary>
	/// Returns a file time the given number of seconds from now, so negative values put a saved
	/// time in the past.
	/// </summary>
	static long FileTime(double seconds) { return DateTime.Now.AddSeconds(seconds).ToFileTimeUtc(); }

	static string Prefs(Game g) { return File.ReadAllText(Path.Combine(g.Data, "PlayerPrefs.txt")); }

	// every glyph GUI_STARS drew, in drawing order (right to left): digits, + (bonus), * (star), : and @ (clock)
	static readonly float[] X = { 52, 99, 134, 0, 40, 87, 127, 0, 42, 90, 137, 0, 176, 176 }, Y = { 0, 0, 0, 57, 57, 57, 57, 113, 113, 113, 113, 0, 113, 48 };
	static string Glyphs(Game g)
	{
		string s = "";
		foreach (GuiItem t in g.Textures("GUI_STARS"))
		{
			// Texture coordinates are scaled to the 256-pixel atlas and the y axis is flipped so
			// they can be matched against the top-left based X and Y tables.
			float x = t.TexCoords.x * 256, y = (1 - t.TexCoords.y - t.TexCoords.height) * 256;
			// First throws when a drawn glyph matches no table entry, so an unknown glyph fails
			// the test.
			int id = Enumerable.Range(0, 14).First(i => Math.Abs(X[i] - x) < 0.5f && Math.Abs(Y[i] - y) < 0.5f);
			s += "0123456789+*:@"[id];
		}
		return s;
	}

	// what GUI_STARS shows under the balance: "" when nothing
	static string Bonus(Game g) { string s = Glyphs(g); return s.Substring(s.IndexOf('*') + 1); }

	[Theory]
	[InlineData(505, "505")]
	[InlineData(42, "042")]
	[InlineData(1050, "1050")]
	public void BalanceIsDrawnDigitByDigit(int stars, string shown)
	{
		// 42 is padded to three digits as 042, and 1050 keeps all four.
		Game game = Seeded("int STARS=" + stars);
		Assert.Equal(shown, game.Stars());
	}

	[Fact]
	public void UnlockingAGlazeTakesThePriceSelectsItAndLasts()
	{
		Game game = Seeded("string GLAZE_COLOR=0,15,15,15,15,15,15,15");
		game.Make();
		game.Drag(600, 850, 200, 850);
		game.Wait(2);
		// The seeded list has price 0 at index 0 and 15 at the other seven indexes, so seven locks
		// show on the glaze page.
		Assert.Equal(7, game.Textures("GUI_Glaze").Count(t => t.Texture == "Textures/GUI/lockIcon"));
		game.Tap(305, 790);
		Assert.True(game.Has("[alert] Unlock | Would you like to use 15 stars to unlock this item?"));
		game.Yes();
		game.Wait(2);
		// 600 minus the price of 15 gives 585.
		Assert.Equal(585, Stars_Settings.STARS);
		Assert.Equal(1, Core.GLAZE_COLOR);
		// The glaze texture number matches the glaze index, which is 1 here.
		Assert.Equal("Textures/Glaze/tire-glaze-1", GameObject.Find("Model").renderer.material.mainTexture.name);
		Assert.Equal(6, game.Textures("GUI_Glaze").Count(t => t.Texture == "Textures/GUI/lockIcon"));
		Assert.Equal("585", game.Stars());

		// After the restart the balance and the zero price at index 1 come back from the saved
		// prefs.
		game = game.Restart();
		Assert.Equal(585, Stars_Settings.STARS);
		Assert.Equal(new[] { 0, 0, 15, 15, 15, 15, 15, 15 }, Stars_Settings.GLAZE_COLOR);
	}

	[Fact]
	public void UnlockSelectsAPlateColourAndATopping()
	{
		Game game = Seeded("string PLATE_COLOR=0,5,5,5,5,5,5,5,5,5,20,20,20,20,20,20,20,20,20,20", "string MODEL3D_COLOR=0,15,15,15,15,15,15,15");
		game.Make();
		for (int i = 0; i < 3; i++) { game.Drag(600, 850, 200, 850); game.Wait(1); }
		// Plate colour 12 costs 20 and topping 2 costs 15, so the balance becomes 600 - 35 = 565.
		game.Tap(376, 990);   // plate colour 12, locked
		game.Yes();
		game.Wait(2);
		for (int i = 0; i < 2; i++) { game.Drag(600, 850, 200, 850); game.Wait(1); }
		game.Tap(459, 794);   // topping 2, locked
		game.Yes();
		Assert.Equal(565, Stars_Settings.STARS);
		Assert.Equal(12, Core.PLATE_COLOR);
		// Plate texture names are one-based, so colour 12 loads plate-texture-13.
		Assert.Equal("Textures/Plate/plate-texture-13", GameObject.Find("Plate").renderer.material.mainTexture.name);
		Assert.Equal(2, Core.ACTIVE_MODEL3D_1);
		Assert.True(GameObject.Find("rose").renderer.enabled);
		// An unlock saves price 0 at the unlocked index of the price list.
		Assert.Contains("string PLATE_COLOR=0,5,5,5,5,5,5,5,5,5,20,20,0,20", Prefs(game));
		Assert.Contains("string MODEL3D_COLOR=0,15,0,15", Prefs(game));
	}

	[Theory]
	[InlineData(600, false, "Would you like to use 15 stars")]
	[InlineData(14, true, "You need 15 stars to unlock this item. Collect more!")]
	public void CancelOrTooFewStarsChangeNothing(int stars, bool yes, string alert)
	{
		Game game = Seeded("int STARS=" + stars, "string GLAZE_COLOR=0,15,15,15,15,15,15,15");
		// Unlock is called directly with the price array, the index and its prefs key, without the
		// drawer.
		Stars_Settings.Unlock(Stars_Settings.GLAZE_COLOR, 1, "GLAZE_COLOR");
		Assert.True(game.Has(alert));
		// With 14 stars the only answer is Yes to the "collect more" alert. With 600 stars the
		// test answers No.
		if (yes) game.Yes(); else game.No();
		Assert.Equal(stars, Stars_Settings.STARS);
		Assert.Equal(15, Stars_Settings.GLAZE_COLOR[1]);
		Assert.Equal(0, Core.GLAZE_COLOR);
		Assert.DoesNotContain("GLAZE_COLOR=0,0", Prefs(game));
	}

	[Fact]
	public void ReadyBonusIsCollectedAndTheCountdownComesBack()
	{
		Game game = Seeded("string bonus_time=" + FileTime(-10), "int bonus_value=75");
		// Glyphs are drawn right to left, so "*570+" reads "+075" next to a star: the ready bonus
		// of 75.
		Assert.Equal("*570+", Bonus(game));
		game.Tap(640, 950);
		Assert.True(game.Has("You've just collected 75 stars!"));
		Assert.Equal(675, Stars_Settings.STARS);
		Assert.Contains("int STARS=675", Prefs(game));
		// Collecting puts the next bonus more than five minutes away.
		Assert.True(PlayerPrefsX.GetLong("bonus_time", 0) > FileTime(5 * 60));
		Assert.Equal(PlayerPrefs.GetInt("bonus_value", 0), Stars_Settings.TARGET_BONUS);
		Assert.StartsWith("@", Bonus(game));
	}

	[Fact]
	public void BonusCountsDownToItsLastMinuteAndIsOnlyOnTheStartScreen()
	{
		Game game = Seeded("string bonus_time=" + FileTime(150));
		// Read reversed, "@dd:20" is a clock showing 02 minutes for the 150 seconds left.
		Assert.Matches(new Regex(@"^@\d\d:20$"), Bonus(game));
		Stars_Settings.Save_New_Time(0, 0, 61, 60);
		game.Wait(0.1f);
		Assert.Matches(new Regex(@"^@\d\d:10$"), Bonus(game));
		Stars_Settings.Save_New_Time(0, 0, 30, 60);
		game.Wait(0.1f);
		// Read reversed, "*060+" is "+060" with a star, the bonus shown as ready.
		Assert.Equal("*060+", Bonus(game));
		game.Make();
		// In edit mode GUI_STARS draws nothing after the balance star, and tapping the bonus spot
		// collects nothing.
		Assert.Equal("", Bonus(game));
		game.Tap(640, 950);
		Assert.False(game.Has("collected"));
		Assert.Equal(600, Stars_Settings.STARS);
	}

	// saved as UTC file times, read back as the phone's local time
	[Fact]
	public void BonusTimesHoldAwayFromUtc()
	{
		string tz = Environment.GetEnvironmentVariable("TZ");
		// Tokyo is nine hours from UTC, so a UTC time read as local time would show the wrong
		// countdown and could treat the daily bonus, due in one hour, as past.
		Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
		// Clearing the cache makes TimeZoneInfo.Local read the new TZ value. The finally block
		// restores the old value the same way.
		TimeZoneInfo.ClearCachedData();
		try
		{
			Game game = Seeded("string bonus_time=" + FileTime(600), "string daily_bonus_time=" + FileTime(3600));
			// Read reversed, the clock shows 09 minutes left for the 600 seconds saved.
			Assert.Matches(new Regex(@"^@\d\d:90$"), Bonus(game));
			Assert.False(game.Has("Daily bonus!"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("TZ", tz);
			TimeZoneInfo.ClearCachedData();
		}
	}

	[Fact]
	public void DailyBonusOnlyAfterTheFirstStartAndOnceADay()
	{
		string data = Path.Combine(Path.GetTempPath(), "treat-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		// Without the FIRST_RUN line this is a first start, so the past daily bonus is not granted
		// yet.
		File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "string daily_bonus_time=" + FileTime(-60) + "\n");
		Game game = new Game(data);
		Assert.False(game.Has("Daily bonus!"));
		Assert.Equal(600, Stars_Settings.STARS);

		game = game.Restart();
		Assert.True(game.Has("[alert] Daily bonus! | You've collected " + (Stars_Settings.STARS - 600) + " stars!"));
		// The daily bonus adds between 100 and 145 stars.
		Assert.InRange(Stars_Settings.STARS, 700, 745);
		// The next daily bonus is due one day ahead. The ten-second margin allows for time spent
		// during the test.
		Assert.InRange(PlayerPrefsX.GetLong("daily_bonus_time", 0), FileTime(86390), FileTime(86400));
		int stars = Stars_Settings.STARS;

		game = game.Restart();
		Assert.False(game.Has("Daily bonus!"));
		Assert.Equal(stars, Stars_Settings.STARS);
	}

	[Fact]
	public void BothBonusesStopAt9999()
	{
		// Both bonuses are already due, and 9950 plus either one would pass 9999.
		Game game = Seeded("int STARS=9950", "string daily_bonus_time=" + FileTime(-60), "string bonus_time=" + FileTime(-60));
		Assert.True(game.Has("Daily bonus!"));
		Assert.Equal(9999, Stars_Settings.STARS);
		game.Tap(640, 950);
		Assert.True(game.Has("You've just collected 100 stars!"));
		Assert.Equal(9999, Stars_Settings.STARS);
		Assert.Contains("int STARS=9999", Prefs(game));
	}
}
