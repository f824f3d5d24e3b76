/*
 * Each test builds a scene through Engine.Load from Core plus its own additions, then steps the
 * scene in frames of 0.1 seconds. Core creates the clock, day minutes, days survived, energy,
 * stamina, action handler and a vibrate toggle. AddLocations adds saving and three linked
 * locations on top of these and reads actions and days, so Core must run before it. Helpers create
 * named objects, counters and labels, and Listen records Messenger broadcasts in heard for the
 * assertions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's objects, the Messenger's listeners and PlayerPrefs are static, as in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds scenes from the game's classes on the engine stand-in, wired as the survival scene wires them.
public abstract class SceneTest
{
	/// <summary>
	/// Core and AddLocations set these each time a scene is built, so they refer to the latest
	/// scene's objects.
	/// </summary>
	protected GenericActionHandler actions;
	protected GameTimeTicks clock;
	protected MultipleRemaining dayMinutes, days, energy, stamina;
	/// <summary>
	/// Event names in the order Listen heard them broadcast; tests clear the list between phases.
	/// </summary>
	protected readonly List<string> heard = new List<string>();
	protected SaveLoadGameHandler saveLoad;
	protected LocationHandler locations;
	protected LocationArea start, forest, lake;
	protected MultipleRemaining miles;

	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts with empty PlayerPrefs and
	/// the same random sequence.
	/// </summary>
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 1;
	}

	// The survival scene's clock, days, energy, stamina and action UI, then what the test adds; runs the first frame.
	protected void Build(Action more)
	{
		Engine.Load(() => {
			// Core runs first because the additions read its fields, such as days and actions.
			Core();
			more();
		});
		Frame();
	}

	protected void Core()
	{
		// A full day is 1440 minutes, and the count starts at that maximum.
		dayMinutes = Count("Day minutes", 1440, 1440);
		dayMinutes.gameObject.AddComponent<DaylightModifier>();
		clock = Add<GameTimeTicks>();
		clock.dayMinutes = dayMinutes;
		days = Count("Days survived", 1);
		days.gameObject.tag = "DaysSurvived";
		days.gameObject.AddComponent<DaysSurvivedModifier>();
		energy = Count("Energy", 500, 1000);
		stamina = Count("Stamina", 50, 100);
		actions = Add<GenericActionHandler>();
		actions.gameObject.tag = "GenericActionHandler";
		actions.gameObject.AddComponent<AudioSource>();
		actions.energy = energy;
		actions.stamina = stamina;
		actions.showExhaustedModifier = Go("Exhausted", false);
		actions.showStaminaExhaustedModifier = Go("No stamina", false);
		actions.genericActionContainer = Go("Action", false);
		actions.actionTitle = Label();
		actions.actionTime = Label();
		actions.actionResultText = Label();
		actions.ActionResultContainer = Go("Result");
		actions.progressbarContainer = Go("Progress");
		actions.progressbarContainer.AddComponent<RectTransform>();
		actions.progressbarContainer.AddComponent<GenericActionProgressbar>();
		Add<ToggleVibrateSettings>().gameObject.tag = "VibrateHandler";
	}

	// SaveLoadGameHandler (slot 1) and LocationHandler with SaveLoadLocation: the crash site leads to the forest and the lake.
	protected void AddLocations()
	{
		saveLoad = Add<SaveLoadGameHandler>();
		saveLoad.gameObject.tag = "SaveLoadGameHandler";
		saveLoad.scenarioSaveSlot = 1;
		// Miles start at 30 of 30, and tests work out traveled miles as 30 minus what remains.
		miles = Count("Miles from safety", 30, 30);
		locations = Add<LocationHandler>();
		SaveLoadLocation saveLoadLocation = locations.gameObject.AddComponent<SaveLoadLocation>();
		start = Area("Crash site");
		forest = Area("Forest");
		lake = Area("Lake");
		// All three areas lead to the forest and the lake, so any trip lands in one of those two.
		start.leadsToLocation = forest.leadsToLocation = lake.leadsToLocation = new[] { forest, lake };
		saveLoadLocation.locations = new[] { start, forest, lake };
		locations.startingLocation = start;
		locations.genericAction = actions;
		locations.travelContainer = Go();
		locations.actionContainer = Go();
		locations.victoryUI = Go("Victory", false);
		locations.foundSomethingContainer = Go("Found", false);
		locations.foundSomethingText = Label();
		locations.currentLocationText = Label();
		locations.currentLocationText2 = Label();
		locations.travelProgress = miles;
		locations.daysSurvived = days;
		locations.theEndButton = Go("The end", false);
		locations.resultTexts = Label();
		// There are three panels, one for each possible next location.
		locations.locationArea = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			LocationAreaUI panel = Add<LocationAreaUI>();
			panel.title = Label();
			panel.extraResources = Label();
			panel.closerToSafety = Label();
			panel.travelTime = Label();
			panel.wood = Go();
			panel.fish = Go();
			panel.trap = Go();
			panel.shelter = Go();
			locations.locationArea[i] = panel.gameObject;
		}
	}

	protected static LocationArea Area(string title)
	{
		LocationArea area = Add<LocationArea>(title);
		area.title = title;
		area.locationBackgroundGO = Go(title, false);
		// Every trip brings the player 2 to 4 miles closer and takes 2 hours, which tests see as
		// 120 day minutes.
		area.closerToSafetyMin = 2;
		area.closerToSafetyMax = 4;
		area.travelTimeMin = area.travelTimeMax = 2;
		// Both fields share one empty array, so areas find nothing and hold no resources unless a
		// test assigns new arrays.
		area.findSomething = area.hasResources = new MultipleRemaining[0];
		return area;
	}

	protected static void Frame(int count = 1)
	{
		for (int i = 0; i < count; i++) {
			// Each frame advances 0.1 seconds, so 10 frames make one second.
			Engine.RunFrame(0.1f);
		}
	}

	protected static GameObject Go(string name = "Object", bool active = true, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the object is deactivated, so objects can be created inactive
		// under a parent.
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	protected static T Add<T>(string name = null) where T : Component, new()
	{
		// The object is named after the component type unless a name is given.
		return Go(name ?? typeof(T).Name).AddComponent<T>();
	}

	protected static MultipleRemaining Count(string name, int count, int max = 9999, Transform parent = null)
	{
		MultipleRemaining remaining = Go(name, true, parent).AddComponent<MultipleRemaining>();
		remaining.remainingCount = count;
		// The maximum defaults to 9999 when none is given.
		remaining.remainingMax = max;
		return remaining;
	}

	protected static Text Label(Transform parent = null)
	{
		return Go("Text", true, parent).AddComponent<Text>();
	}

	protected void Listen(params string[] events)
	{
		foreach (string name in events) {
			// Each listener captures its own event name, because the foreach variable is fresh on
			// every iteration.
			Messenger.AddListener(name, () => heard.Add(name));
		}
	}
}
