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
	protected GenericActionHandler actions;
	protected GameTimeTicks clock;
	protected MultipleRemaining dayMinutes, days, energy, stamina;
	protected readonly List<string> heard = new List<string>();

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 1;
	}

	// The survival scene's clock, days, energy, stamina and action UI, then what the test adds; runs the first frame.
	protected void Build(Action more)
	{
		Engine.Load(() => {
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
			Add<ToggleVibrateSettings>().gameObject.tag = "VibrateHandler";
			more();
		});
		Frame();
	}

	protected static void Frame(int count = 1)
	{
		for (int i = 0; i < count; i++) {
			Engine.RunFrame(0.1f);
		}
	}

	protected static GameObject Go(string name = "Object", bool active = true, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	protected static T Add<T>(string name = null) where T : Component, new()
	{
		return Go(name ?? typeof(T).Name).AddComponent<T>();
	}

	protected static MultipleRemaining Count(string name, int count, int max = 9999, Transform parent = null)
	{
		MultipleRemaining remaining = Go(name, true, parent).AddComponent<MultipleRemaining>();
		remaining.remainingCount = count;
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
			Messenger.AddListener(name, () => heard.Add(name));
		}
	}
}
