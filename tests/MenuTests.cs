/*
 * Drives the menu, settings, score, quit, scene-flow, map and display scripts through scenes built
 * by SceneTest, then checks what they show and store. Each test loads a scene, changes counters or
 * calls handlers, runs frames and asserts texts, active objects, PlayerPrefs and engine state. A
 * second Build in the same test starts a new scene while PlayerPrefs keep what the first scene
 * wrote, which is how these tests check that values persist. AddScore fills the score, hydration
 * and body heat fields inside a Build callback, and the tests read them afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void SettingsToggleAndAreKept()
	{
		// These are declared outside the lambda so the assertions can reach the components that
		// the Build callback creates.
		ToggleSoundSettings sound = null;
		ToggleFPSsettings fps = null;
		ToggleVibrateSettings vibrate = null;
		SurvivalConditionsSettings conditions = null;
		ShowVibrateSettings showVibrate = null;
		Build(() => {
			(sound = Add<ToggleSoundSettings>()).settingText = Label();
			(fps = Add<ToggleFPSsettings>()).settingText = Label();
			(vibrate = Add<ToggleVibrateSettings>()).vibrateSettingsText = Label();
			(conditions = Add<SurvivalConditionsSettings>()).survivalConditionsSettingsText = Label();
			showVibrate = Add<ShowVibrateSettings>();
		});
		// These are the defaults on a fresh PlayerPrefs: sound on at full listener volume, a 60
		// FPS target and harsh survival conditions.
		Assert.Equal("ON (most recommende)", sound.settingText.text);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("60 FPS (default)", fps.settingText.text);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal("CONDITIONS ARE: HARSH (intermediate)", conditions.survivalConditionsSettingsText.text);

		// Each toggle flips its setting once: sound off sets listener volume to 0, and the FPS
		// toggle drops the target from 60 to 30.
		sound.ToggleSetting();
		fps.ToggleSetting();
		vibrate.ToggleVibrate();
		Assert.Equal("OFF", sound.settingText.text);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal("VIBRATE IS: OFF", vibrate.vibrateSettingsText.text);
		// With vibration off, DoVibrate must leave the vibration counter unchanged.
		int vibrations = Handheld.vibrations;
		vibrate.DoVibrate();
		Assert.Equal(vibrations, Handheld.vibrations);
		Assert.False(showVibrate.HasVibrateSettingTurnedOn());
		// ShowVibrateSettings reads the setting as off before this broadcast, and after it the
		// test expects the vibrate toggle to report the setting as on.
		Messenger.Broadcast("ToggledVibrateSettings");
		Assert.True(vibrate.HasVibrateSettingTurnedOn());

		// Conditions step from Harsh to Worst possible to Forgiving, so the call after the expert
		// level wraps round to the beginner level.
		conditions.SetSurvivalConditionsNext();
		Assert.Equal("CONDITIONS ARE: WORST POSSIBLE (expert)", conditions.survivalConditionsSettingsText.text);
		Assert.Equal("Worst possible", conditions.GetSurvivalConditionsText());
		conditions.SetSurvivalConditionsNext();
		Assert.Equal("CONDITIONS ARE: FORGIVING (beginner)", conditions.survivalConditionsSettingsText.text);

		// A new scene with a fresh sound toggle must read back OFF and volume 0, because
		// PlayerPrefs kept the first scene's choice.
		Build(() => (sound = Add<ToggleSoundSettings>()).settingText = Label());
		Assert.Equal("OFF", sound.settingText.text);
		Assert.Equal(0, AudioListener.volume);
	}

	/// <summary>
	/// AddScore fills these fields when a Build callback runs it, and the tests read them
	/// afterwards.
	/// </summary>
	ScoreHandler score;
	MultipleRemaining hydration, bodyheat;

	/// <summary>
	/// Builds a ScoreHandler with a Version component and its counters. It reads days from Core, so
	/// it must run inside a Build callback. Miles start at 30 of 30, so miles traveled are 30 minus
	/// what remains.
	/// </summary>
	void AddScore()
	{
		score = Add<ScoreHandler>();
		score.gameObject.AddComponent<Version>();
		score.daysSurvived = days;
		score.milesFromSafety = miles = Count("Miles from safety", 30, 30);
		score.hydration = hydration = Count("Hydration", 50);
		score.bodyheat = bodyheat = Count("Body heat", 50);
	}

	[Fact]
	public void TheGameEndsWithItsReasonAndTheBestScoreIsShownNextTime()
	{
		Text thirst = null, cold = null;
		// A stored best of 99 miles is written before the scene loads, yet the test still expects
		// HasHighscore to be false.
		PlayerPrefs.SetInt("ALLTIME_HIGHSCORE_MILES_TRAVELED", 99);
		Build(() => {
			AddScore();
			saveLoad = Add<SaveLoadGameHandler>();
			saveLoad.scenarioSaveSlot = 1;
			PerishedByDehydration dehydration = (thirst = Label()).gameObject.AddComponent<PerishedByDehydration>();
			dehydration.daysSurvived = days;
			dehydration.milesFromSafety = miles;
			PerishedByHypothermia hypothermia = (cold = Label()).gameObject.AddComponent<PerishedByHypothermia>();
			hypothermia.daysSurvived = days;
			hypothermia.milesFromSafety = miles;
		});
		Assert.False(score.HasHighscore());
		// Leaving 18 of 30 miles remaining means 12 miles traveled. Hydration at 0 ends the game
		// on the next frame, and both death labels are expected to carry 1 day and 12 miles.
		miles.SetRemainingCountTo(18);
		hydration.SetRemainingCountTo(0);
		Frame();
		Assert.Equal("After 1 days and 12 miles of travel, extreme thirst shut down your body. ", thirst.text);
		Assert.Equal("After 1 days and 12 miles of travel, the coldness shut down your body. ", cold.text);
		Assert.False(score.GetWonCurrentGame());
		// The game counts as lost, and the test still expects UpdateHighScore to record a new high
		// score.
		Assert.True(score.UpdateHighScore());
		// 301 frames of 0.1 seconds let 30.1 seconds pass before the game ends and the menu is
		// left. The save-exists flag for slot 1 must then read 0.
		Frame(301);
		saveLoad.GameEnded();
		Messenger.Broadcast("QuittingBackToMainMenu");
		Assert.Equal(0, PlayerPrefs.GetInt("scenario_1_savegameexists"));

		DisplayHighScore display = null;
		ShowTurnOnAudioRecommendation recommendation = null;
		// A second scene reads the stored best score: 12 miles, thirst and 1 day. Because a score
		// exists, the welcome-back object shows instead of the audio hint.
		Build(() => {
			AddScore();
			display = Add<DisplayHighScore>();
			display.scoreHandler = score;
			display.scoreText = Label();
			recommendation = Add<ShowTurnOnAudioRecommendation>();
			recommendation.scoreHandler = score;
			recommendation.showIfHasPlayedEarlierGO = Go("Welcome back", false);
			recommendation.showIfWithoutScoreGO = Go("Turn on audio", false);
		});
		Assert.Equal("Your current best score is: 12 miles. Perished by thirst after 1 days in the wilderness.", display.scoreText.text);
		Assert.True(recommendation.showIfHasPlayedEarlierGO.activeSelf);
		Assert.False(recommendation.showIfWithoutScoreGO.activeSelf);
	}

	[Fact]
	public void TheHighScoreIsTheLongestWalkThenTheFewestDays()
	{
		// The reason is 0 while playing and 3 once body heat reaches 0. It becomes 1 once no miles
		// remain, even with body heat still at 0, and reason 1 counts as a win.
		Build(AddScore);
		Assert.Equal(0, score.getCurrentGameOverReason());
		bodyheat.SetRemainingCountTo(0);
		Assert.Equal(3, score.getCurrentGameOverReason());
		miles.SetRemainingCountTo(0);
		Assert.Equal(1, score.getCurrentGameOverReason());
		Assert.True(score.GetWonCurrentGame());

		// With 30 miles traveled each time, 5 days sets the best, 6 days does not beat it and 4
		// days does. Then 29 miles in 1 day still loses to 30 miles, so distance is compared
		// before days.
		days.SetRemainingCountTo(5);
		Assert.True(score.UpdateHighScore());
		days.SetRemainingCountTo(6);
		Assert.False(score.UpdateHighScore());
		days.SetRemainingCountTo(4);
		Assert.True(score.UpdateHighScore());
		Assert.Equal(4, score.getAlltimeDaysSurvived());
		miles.SetRemainingCountTo(1);
		days.SetRemainingCountTo(1);
		Assert.False(score.UpdateHighScore());
		Assert.Equal(30, score.getAlltimeTraveled());
		Assert.Equal(1, score.getAlltimeHighscoreGameOverReason());
	}

	[Fact]
	public void EscapePausesTheClockSavesAndAsksThenTheMenuIsTheIntro()
	{
		AskToQuit quit = null;
		// The intro scene builds nothing, because the test only checks that the scene changes to
		// it.
		Engine.scenes["intro"] = () => { };
		Build(() => {
			AddLocations();
			quit = Add<AskToQuit>();
			quit.quitScreen = Go("Quit?", false);
			quit.savingScreen = Go("Saving", false);
			quit.gametime = clock;
		});
		// Escape shows the quit screen and saves slot 1 with the full 1440 day minutes. The clock
		// is then paused, so a 60-minute action leaves day minutes at 1440.
		Engine.PressKey(KeyCode.Escape);
		Frame();
		Assert.True(quit.quitScreen.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("scenario_1_savegameexists"));
		Assert.Equal(1440, PlayerPrefs.GetInt("scenario_1_Day_minutes"));
		actions.ShowActionUI("WAITING", string.Empty, 60, null);
		Assert.Equal(1440, dayMinutes.GetRemainingCount());

		// BackToMainMenu saves the changed 20 miles at once and swaps the quit screen for the
		// saving screen. After 26 frames of 0.1 seconds, the intro scene is loaded.
		miles.SetRemainingCountTo(20);
		quit.BackToMainMenu();
		Assert.True(quit.savingScreen.activeSelf);
		Assert.False(quit.quitScreen.activeSelf);
		Assert.Equal(20, PlayerPrefs.GetInt("scenario_1_Miles_from_safety"));
		Frame(26);
		Assert.Equal("intro", Engine.sceneName);
	}

	[Fact]
	public void MenusLeadFromSceneToScene()
	{
		ShowOnlyOnFirstTimePlaying firstTime = null;
		ClickButtonToLoadNextScene click = null;
		ShowClickToStartNew startNew = null;
		Animator music = null;
		GameObject victory = null;
		// Engine runs each scene builder when that scene name loads, and the locals capture the
		// components so later assertions can reach them.
		Engine.scenes["intro"] = () => {
			firstTime = Add<ShowOnlyOnFirstTimePlaying>();
			firstTime.showAudioRecommendationGO = Go("Turn on audio", false);
			firstTime.loadingGO = Go("Loading", false);
			firstTime.nextLevelName = "win";
			click = Add<ClickButtonToLoadNextScene>();
			click.textsToHide = Go();
			click.textToShow = Go("Loading", false);
			music = Add<Animator>();
			music.gameObject.AddComponent<VolumeToValue>();
			music.gameObject.AddComponent<VolumeToZero>();
		};
		Engine.scenes["survival"] = () => (victory = Go("Victory", false)).AddComponent<GoToWinScene>();
		Engine.scenes["win"] = () => (startNew = Add<ShowClickToStartNew>()).clickToStartNewGameGO = Go("Click to start", false);

		// On a fresh PlayerPrefs, the intro shows the audio hint on its first frame.
		Engine.LoadScene("intro");
		Frame();
		Assert.True(firstTime.showAudioRecommendationGO.activeSelf);
		music.GetComponent<VolumeToValue>().FadeToMaxVolume();
		Assert.True(music.GetBool("MaxVolume"));
		// The LoadingNextScene broadcast clears the MaxVolume flag that FadeToMaxVolume set on the
		// animator.
		Messenger.Broadcast("LoadingNextScene");
		Assert.False(music.GetBool("MaxVolume"));
		// Clicking hides the menu texts and shows Loading, and six frames later the survival scene
		// is loaded.
		click.LoadNextScene();
		Assert.False(click.textsToHide.activeSelf);
		Assert.True(click.textToShow.activeSelf);
		Frame(6);
		Assert.Equal("survival", Engine.sceneName);

		// Activating the victory object moves to the win scene within 26 frames.
		victory.SetActive(true);
		Frame(26);
		Assert.Equal("win", Engine.sceneName);
		// A click right after arriving does not reload the scene. After 30 more frames the start
		// prompt shows, and a click then reloads the win scene with a new ShowClickToStartNew.
		Engine.PressMouseButton(0);
		Frame();
		Assert.Equal("win", Engine.sceneName);
		Frame(30);
		Assert.True(startNew.clickToStartNewGameGO.activeSelf);
		ShowClickToStartNew firstWin = startNew;
		Engine.PressMouseButton(0);
		Frame(2);
		Assert.Equal("win", Engine.sceneName);
		Assert.NotSame(firstWin, startNew);

		Add<QuitHandler>().QuitGame();
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void TheMapHasAtMostTwoMountainsAndOneFrozenLake()
	{
		Transform tiles = null;
		Build(() => {
			// Every tile may be followed by any of the three terrains and defaults to woods, and
			// the generator is given the mountains tile.
			GameObject mountains = Tile("Mountains"), frozenLake = Tile("Lake"), woods = Tile("Woods");
			foreach (GameObject tile in new[] { mountains, frozenLake, woods }) {
				tile.GetComponent<MapTile>().possibleNextTerrain = new[] { mountains, frozenLake, woods };
				tile.GetComponent<MapTile>().defaultNextTerrain = woods;
			}
			MapGenerator map = Add<MapGenerator>();
			map.mountainTerrain = mountains;
			map.maptilesParent = tiles = Go("Map").transform;
		});
		Frame();
		// 41 tiles are expected, with mountains first. Among the rest, at most two mountains and
		// one lake may appear, and each tile must have a sprite from its generator.
		Assert.Equal(41, tiles.childCount);
		Assert.Equal("Mountains", tiles.GetChild(0).GetComponent<MapTile>().terrainType);
		int mountainCount = 0, lakeCount = 0;
		for (int i = 1; i < tiles.childCount; i++) {
			string terrain = tiles.GetChild(i).GetComponent<MapTile>().terrainType;
			mountainCount += terrain == "Mountains" ? 1 : 0;
			lakeCount += terrain == "Lake" ? 1 : 0;
			Assert.NotNull(tiles.GetChild(i).GetComponent<Image>().sprite);
		}
		Assert.InRange(mountainCount, 0, 2);
		Assert.InRange(lakeCount, 0, 1);
	}

	/// <summary>
	/// Makes a tile object of the given terrain, with an Image and a generator holding two sprites
	/// to choose from.
	/// </summary>
	static GameObject Tile(string terrain)
	{
		MapTile tile = Add<MapTile>(terrain);
		tile.terrainType = terrain;
		tile.gameObject.AddComponent<Image>();
		tile.gameObject.AddComponent<TerrainTileGenerator>().image = new[] { new Sprite(), new Sprite() };
		return tile.gameObject;
	}

	[Fact]
	public void DisplaysShowTheirValues()
	{
		Text version = null, fps = null, debug = null, translated = null, cleared = null, percent = null, hours = null;
		ErrorHandler errors = null;
		RectTransform valueBar = null, waterBar = null;
		Build(() => {
			(version = Label()).gameObject.AddComponent<Version>();
			version.gameObject.AddComponent<DisplayVersion>();
			(fps = Label()).gameObject.AddComponent<ShowFPS>();
			(debug = Label()).gameObject.tag = "Debug";
			debug.gameObject.AddComponent<GameDebug>();
			errors = Add<ErrorHandler>();
			errors.errorcontainer = Go("Error", false);
			errors.errortext = Label();
			(translated = Label()).text = "scavenge";
			translated.gameObject.AddComponent<TranslateText>();
			(cleared = Label()).text = "Caught a fish";
			cleared.gameObject.AddComponent<ClearTextOnEnable>().initialText = "-";
			Value value = Add<Value>();
			value.startingValue = 3;
			value.gameObject.AddComponent<DisplayValue>().barRectCurrentValue = valueBar = Add<RectTransform>();
			MultipleRemaining water = Count("Water", 250, 1000);
			water.gameObject.AddComponent<DisplayMultipleRemaining>().barRectCurrentValue = waterBar = Add<RectTransform>();
			water.gameObject.AddComponent<DisplayMultipleRemainingPercentage>().display = percent = Label();
			(hours = Label()).gameObject.AddComponent<HoursToSpend>();
		});
		// These are checked after the first frame: the version label, the capitalized translation,
		// the cleared text reset to its initial dash, and one hour to spend.
		Assert.Equal("ALPHA UPDATE 63", version.text);
		Assert.Equal("Scavenge", translated.text);
		Assert.Equal("-", cleared.text);
		Assert.Equal("Spend 1 hour", hours.text);
		// 120 frames of 0.1 seconds give 10 frames per second. A value of 3 is expected as a bar
		// width of 6, and 250 of 1000 water as a bar of 500 and 25 %.
		Frame(120);
		Assert.Equal("FPS: 10", fps.text);
		Assert.Equal(6, valueBar.sizeDelta.x);
		Assert.Equal(500, waterBar.sizeDelta.x);
		Assert.Equal("25 %", percent.text);

		GameDebug.Log("Loaded");
		Assert.Equal("Loaded", debug.text);
		// The error broadcast shows the error container and prefixes the message.
		Messenger<string>.Broadcast("errorOccurred", "no save slot");
		Assert.True(errors.errorcontainer.activeSelf);
		Assert.Equal("Error :/ --- no save slot", errors.errortext.text);
		HoursToSpend spend = hours.GetComponent<HoursToSpend>();
		// Hours to spend stay between 1 and 12: adding 20 to 1 stops at 12, and removing 20 stops
		// at 1.
		spend.increaseHoursToSpend(20);
		Assert.Equal("Spend 12 hours", hours.text);
		spend.decreaseHoursToSpend(20);
		Assert.Equal("Spend 1 hour", hours.text);
	}
}
