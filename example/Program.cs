// The start: does Unity's part for the game's scripts on the engine stand-in (stubs/). It builds the "intro" and
// "survival" scenes from the game's classes, wired as the scenes wire them, runs frames, clicks as a player would,
// and prints what the screen's texts show after each click. The game's logic is all in src/.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Every label that Label makes is kept here so Click can print it. Each scene build clears the
	/// list, because Load deactivates the old scene's objects and their labels would only pile up
	/// unprinted. Texts made by AddComponent&lt;Text&gt; directly, such as the location title and a
	/// panel's resources, are never added and never print.
	/// </summary>
	static readonly List<Text> screen = new List<Text>();
	/// <summary>
	/// Whichever scene builder ran last sets these fields. Main reads them when each Click line
	/// runs, so a field must already hold the built scene's object by then.
	/// </summary>
	static LoadScenario loadScenario;
	static LocationHandler locationHandler;
	static ScavengeHandler scavengeHandler;
	static RestHandler restHandler;
	static AskToQuit askToQuit;

	/// <summary>
	/// Each click finishes its frames before the next line runs. Method groups such as
	/// locationHandler.TravelToLocationA are bound when their Click line is reached, so those lines
	/// rely on the earlier clicks having built the survival scene. The two lambdas read their field
	/// only when clicked.
	/// </summary>
	static void Main()
	{
		Engine.scenes["intro"] = Intro;
		Engine.scenes["survival"] = Survival;
		Click("Open the game", () => Engine.LoadScene("intro"));
		Click("Start a new game", () => loadScenario.StartNewGame(1));
		Click("Travel to A", locationHandler.TravelToLocationA);
		Click("Scavenge", scavengeHandler.Scavenge);
		Click("Rest until morning", restHandler.RestUntilMorning);
		Click("Press Escape", () => Engine.PressKey(KeyCode.Escape));
		Click("Back to main menu", askToQuit.BackToMainMenu);
		// This binds the LoadScenario from the most recent intro build, as the field stands when
		// this line runs.
		Click("Continue", loadScenario.LoadNextScenario);
	}

	/// <summary>
	/// Prints the button and runs its action at once. It then lets 3 seconds of frames pass, so
	/// Start, Update and coroutines waiting on WaitForSeconds can act before the screen is read.
	/// </summary>
	static void Click(string button, Action click)
	{
		Console.WriteLine("> " + button);
		click();
		Run(3);
		Console.WriteLine("[" + Engine.sceneName + "]");
		foreach (Text text in screen) {
			// Labels under an inactive parent, like the action container, or with empty text are
			// skipped, so only visible words are printed.
			if (text.isActiveAndEnabled && text.text != string.Empty) {
				Console.WriteLine("  " + text.name + ": " + text.text);
			}
		}
	}

	/// <summary>
	/// Runs frames of 0.1 s until the float sum t reaches seconds, which for 3 is about 30 frames;
	/// Engine.RunFrame advances Time.time by the same step.
	/// </summary>
	static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += 0.1f) {
			Engine.RunFrame(0.1f);
		}
	}

	/// <summary>
	/// The parent is set before SetActive, so with active false the whole subtree is inactive in
	/// hierarchy. During a scene build Engine.building is above zero, so these calls wake nothing;
	/// the scene's objects wake and enable together after the build.
	/// </summary>
	static GameObject Go(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, Transform parent = null, string text = "")
	{
		// The Text gets its own GameObject named after the label, and that name is what Click
		// prints.
		Text label = Go(name, parent).AddComponent<Text>();
		label.text = text;
		screen.Add(label);
		return label;
	}

	/// <summary>
	/// Each counter sits on its own root object, with count as the starting value and max as its
	/// ceiling; for example, Energy starts at 800 of 1000.
	/// </summary>
	static MultipleRemaining Count(string name, int count, int max)
	{
		MultipleRemaining remaining = Go(name).AddComponent<MultipleRemaining>();
		remaining.remainingCount = count;
		remaining.remainingMax = max;
		return remaining;
	}

	static void Intro()
	{
		screen.Clear();
		// ShowContinueButton gets both the enabled and the disabled CONTINUE label plus the
		// saved-game text.
		ShowContinueButton menu = Go("Menu").AddComponent<ShowContinueButton>();
		menu.continueButton = Label("Continue button", null, "CONTINUE").gameObject;
		menu.continueButtonDisabled = Label("Continue button (disabled)", null, "CONTINUE (NO SAVED GAME)").gameObject;
		menu.savegameinfotext = Label("Saved game");
		loadScenario = Go("Scenario").AddComponent<LoadScenario>();
	}

	static void Survival()
	{
		screen.Clear();
		SaveLoadGameHandler saveLoad = Go("Save and load").AddComponent<SaveLoadGameHandler>();
		// Tags set after AddComponent still reach the scripts in time, because nothing wakes until
		// the build returns; FindWithTag can then find these objects.
		saveLoad.gameObject.tag = "SaveLoadGameHandler";
		saveLoad.scenarioSaveSlot = 1;

		// 1440 minutes is a full day, and GameTimeTicks.IsDay holds above 720, so the run starts
		// at the start of daylight, 720 minutes before night.
		MultipleRemaining dayMinutes = Count("Day minutes", 1440, 1440);
		dayMinutes.gameObject.AddComponent<DaylightModifier>();
		DisplayDaylightRemainingHours daylight = dayMinutes.gameObject.AddComponent<DisplayDaylightRemainingHours>();
		daylight.currentValueText = Label("Daylight");
		daylight.nightBackgroundGO = Go("Night");
		GameTimeTicks clock = Go("Clock").AddComponent<GameTimeTicks>();
		clock.dayMinutes = dayMinutes;

		// The day count starts at 1 with 9999 as its ceiling, and its tag lets scripts find it by
		// tag.
		MultipleRemaining days = Count("Days survived", 1, 9999);
		days.gameObject.tag = "DaysSurvived";
		days.gameObject.AddComponent<DaysSurvivedModifier>();
		// Travel starts 60 of 60 miles from safety, and the same counter goes to the progress
		// display and the location handler.
		MultipleRemaining miles = Count("Miles from safety", 60, 60);
		DisplayRemainingTravelProgress progress = Go("Progress").AddComponent<DisplayRemainingTravelProgress>();
		progress.currentValueText = Label("Progress");
		progress.milesFromSafety = miles;
		progress.daysSurvived = days;

		MultipleRemaining energy = Count("Energy", 800, 1000);
		MultipleRemaining stamina = Count("Stamina", 60, 100);
		// ModifyStamina gets a sleeping-pad counter at 0 of 1, so the player starts without one.
		stamina.gameObject.AddComponent<ModifyStamina>().offGround = Count("Sleeping pad", 0, 1);
		MultipleRemaining wood = Count("Wood", 0, 9999);
		DisplayMultipleRemainingPercentage woodText = wood.gameObject.AddComponent<DisplayMultipleRemainingPercentage>();
		woodText.display = Label("Wood");
		woodText.showAsPercent = false;

		GenericActionHandler actions = Go("Action").AddComponent<GenericActionHandler>();
		actions.gameObject.tag = "GenericActionHandler";
		actions.gameObject.AddComponent<AudioSource>();
		actions.energy = energy;
		actions.stamina = stamina;
		// The action container starts inactive, so every label parented under it stays hidden from
		// Click until something activates it.
		actions.genericActionContainer = Go("Action container", null, false);
		Transform container = actions.genericActionContainer.transform;
		actions.showExhaustedModifier = Label("Exhausted", container, "EXHAUSTED, TAKES LONGER").gameObject;
		actions.showStaminaExhaustedModifier = Label("Out of stamina", container, "NO STAMINA, TAKES LONGER").gameObject;
		actions.actionTitle = Label("Doing", container);
		actions.actionTime = Label("Takes", container);
		actions.ActionResultContainer = Go("Result", container);
		actions.actionResultText = Label("Result", actions.ActionResultContainer.transform);
		actions.progressbarContainer = Go("Progress bar", container);
		// Adding a RectTransform replaces the Transform the object was made with and keeps its
		// parent, so the progress bar stays under the action container.
		actions.progressbarContainer.AddComponent<RectTransform>();
		actions.progressbarContainer.AddComponent<GenericActionProgressbar>();

		locationHandler = Go("Location").AddComponent<LocationHandler>();
		SaveLoadLocation saveLoadLocation = locationHandler.gameObject.AddComponent<SaveLoadLocation>();
		MultipleRemaining cordage = Count("Cordage", 0, 20);
		// Each area's closer-to-safety range runs from its argument to 4 more, for example FOREST
		// 8 to 12 and CRASH SITE 0 to 4. All areas share the cordage counter.
		LocationArea crashSite = Area("CRASH SITE", 0, cordage), forest = Area("FOREST", 8, cordage);
		LocationArea lake = Area("LAKE", 5, cordage), creek = Area("CREEK", 6, cordage);
		crashSite.hasBetterVisibility = true;
		crashSite.leadsToLocation = new[] { forest, lake, creek };
		// The chained assignment gives the three areas one shared array instance, so each leads to
		// itself and the other two.
		forest.leadsToLocation = lake.leadsToLocation = creek.leadsToLocation = new[] { forest, lake, creek };
		saveLoadLocation.locations = new[] { crashSite, forest, lake, creek };
		locationHandler.startingLocation = crashSite;
		locationHandler.genericAction = actions;
		locationHandler.travelContainer = Go("Travel");
		locationHandler.actionContainer = Go("Actions");
		locationHandler.victoryUI = Label("Victory", null, "YOU MADE IT").gameObject;
		locationHandler.victoryUI.SetActive(false);
		locationHandler.foundSomethingContainer = Go("Found something", null, false);
		locationHandler.foundSomethingText = Label("Found", locationHandler.foundSomethingContainer.transform);
		locationHandler.currentLocationText = Label("Location");
		locationHandler.currentLocationText2 = Go("Location (title)").AddComponent<Text>();
		locationHandler.travelProgress = miles;
		locationHandler.daysSurvived = days;
		locationHandler.theEndButton = Go("The end", null, false);
		locationHandler.resultTexts = Label("Result texts");
		locationHandler.locationArea = new[] { Panel("A"), Panel("B"), Panel("C") };

		scavengeHandler = Go("Scavenge").AddComponent<ScavengeHandler>();
		// cordage appears here and in every area's findSomething, so both add to one count.
		scavengeHandler.foragingGetsYouItem = new[] { Count("Berries", 0, 20), cordage, Count("Tinder fungus", 0, 5) };
		scavengeHandler.wood = wood;
		scavengeHandler.energy = energy;
		scavengeHandler.stamina = stamina;
		scavengeHandler.lightsourcesFlashLight = Count("Flashlight", 0, 1);
		scavengeHandler.lightsourcesTorch = Count("Torch", 0, 5);
		scavengeHandler.campfire = Count("Campfire", 0, 100);
		scavengeHandler.axe = Count("Axe", 0, 1);
		scavengeHandler.gametime = clock;

		restHandler = Go("Rest").AddComponent<RestHandler>();
		restHandler.DayMinutesRemaining = dayMinutes;

		askToQuit = Go("Quit").AddComponent<AskToQuit>();
		askToQuit.quitScreen = Label("Quit screen", null, "QUIT TO MAIN MENU?").gameObject;
		askToQuit.savingScreen = Label("Saving screen", null, "SAVING...").gameObject;
		// Label left these active, so hiding them after creation keeps them off screen until the
		// quit flow shows them.
		askToQuit.quitScreen.SetActive(false);
		askToQuit.savingScreen.SetActive(false);
		// askToQuit gets the same clock as scavenging, so both act on one GameTimeTicks.
		askToQuit.gametime = clock;
	}

	/// <summary>
	/// Every area gets a travel time of 2 to 4, wood, and an empty resources array rather than
	/// null, and its background starts inactive.
	/// </summary>
	static LocationArea Area(string title, int closerToSafety, MultipleRemaining findSomething)
	{
		LocationArea area = Go(title).AddComponent<LocationArea>();
		area.title = title;
		area.locationBackgroundGO = Go(title + " background", null, false);
		area.closerToSafetyMin = closerToSafety;
		area.closerToSafetyMax = closerToSafety + 4;
		area.travelTimeMin = 2;
		area.travelTimeMax = 4;
		area.hasWood = true;
		area.findSomething = new[] { findSomething };
		area.hasResources = new MultipleRemaining[0];
		return area;
	}

	static GameObject Panel(string letter)
	{
		LocationAreaUI panel = Go("Destination " + letter).AddComponent<LocationAreaUI>();
		// Panel labels are parented under the panel, so they show only while the panel is active.
		panel.title = Label(letter, panel.transform);
		panel.closerToSafety = Label(letter + " distance", panel.transform);
		panel.travelTime = Label(letter + " time", panel.transform);
		panel.extraResources = Go(letter + " resources", panel.transform).AddComponent<Text>();
		panel.wood = Go("wood", panel.transform);
		panel.fish = Go("fish", panel.transform);
		panel.trap = Go("trap", panel.transform);
		panel.shelter = Go("shelter", panel.transform);
		return panel.gameObject;
	}
}
