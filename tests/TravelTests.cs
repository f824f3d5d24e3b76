/*
 * Checks starting gear, locations, travel, saving and loading, victory, carrying capacity and
 * random encounters, mostly on scenes built with AddLocations, where travel brings the player 2 to
 * 4 of 30 miles closer. Travel through LocationHandler runs a TRAVELING action on
 * GenericActionHandler, so time, found items and per-trip counters change together. The save test
 * goes through two loads of the intro and survival scenes. The values it checks after loading come
 * from PlayerPrefs written by the first survival scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TravelTests : SceneTest
{
	[Fact]
	public void ANewGameKeepsOneRandomStartingItemAndSetsTheStartingLocation()
	{
		Transform gear = null, inventory = null;
		Build(() => {
			AddLocations();
			// Better visibility gives three next locations, so all three panels are expected to
			// show.
			start.hasBetterVisibility = true;
			gear = Go("Random gear").transform;
			inventory = Go("Inventory").transform;
			Transform pool = Go("Pool", false).transform;
			// Three items start in the gear with one each. Items 0 and 1 return to the gear once
			// used up, while item 2 goes to the hidden pool, so the child count of the gear
			// depends on which item is picked.
			for (int i = 0; i < 3; i++) {
				MultipleRemaining item = Count("Item " + i, 1, 9, gear);
				item.parentAfterIncrease = inventory;
				item.parentAfterLastRemainingUsed = i == 2 ? pool : gear;
				item.initialRemainingCountAfterRandomStartingGearSelection = 2;
			}
			Add<StartingGearRandomizer>().randomStartingGearContainer = gear;
		});

		// Whatever stays in the gear must be at 0, and exactly one item reaches the inventory with
		// a count of 2.
		for (int i = 0; i < gear.childCount; i++) {
			Assert.Equal(0, gear.GetChild(i).GetComponent<MultipleRemaining>().GetRemainingCount());
		}
		Assert.Equal(1, inventory.childCount);
		Assert.Equal(2, inventory.GetChild(0).GetComponent<MultipleRemaining>().GetRemainingCount());
		Assert.Equal("Crash site", locations.currentLocationText.text);
		Assert.Equal("Crash site", locations.currentLocationText2.text);
		Assert.True(start.locationBackgroundGO.activeSelf);
		foreach (GameObject panel in locations.locationArea) {
			Assert.True(panel.activeSelf);
			// Each panel shows one of the start's two destinations.
			Assert.Contains(panel.GetComponent<LocationAreaUI>().title.text, new[] { "Forest", "Lake" });
		}
	}

	[Fact]
	public void TheGameSavesAndTheNextSurvivalSceneContinuesIt()
	{
		ShowContinueButton menu = null;
		LoadScenario scenario = null;
		MultipleRemaining wood = null, meat = null, spoiled = null;
		TimeDestroys spoils = null;
		GameObject dayOne = null, loading = null;
		// The intro builder adds the continue button pair and a LoadScenario. The survival builder
		// rebuilds the full scene with a 1-second autosave, spoiling meat and the day-one panel.
		Engine.scenes["intro"] = () => {
			menu = Add<ShowContinueButton>();
			menu.continueButton = Go();
			menu.continueButtonDisabled = Go();
			menu.savegameinfotext = Label();
			scenario = Add<LoadScenario>();
		};
		Engine.scenes["survival"] = () => {
			Core();
			AddLocations();
			saveLoad.secondsBetweenAutoSaves = 1;
			wood = Count("Wood", 0);
			meat = Count("Meat", 2);
			spoils = meat.gameObject.AddComponent<TimeDestroys>();
			spoils.producesPrefab = spoiled = Count("Spoiled meat", 0);
			ShowDayOneContainer show = Add<ShowDayOneContainer>();
			show.dayOneContainerToShowGO = dayOne = Go("Day one", false);
			show.loadingExistingGame = loading = Go("Loading", false);
		};
		Engine.LoadScene("intro");
		Frame();
		// With no save yet, only the disabled continue button shows. Starting slot 1 reaches
		// survival within 7 frames as a new game, with day one shown.
		Assert.True(menu.continueButtonDisabled.activeSelf);
		scenario.StartNewGame(1);
		Frame(7);
		Assert.Equal("survival", Engine.sceneName);
		Assert.True(dayOne.activeSelf);

		locations.TravelToLocationB();
		string location = locations.currentLocation.title;
		int milesLeft = miles.GetRemainingCount();
		// Meat spoils with 2 hours left. After 3 hours, one of the two meat is gone, one spoiled
		// meat exists, and the next spoiling is 3 hours away.
		Assert.Equal(2, spoils.GetHoursBeforeDestroyed());
		actions.ShowActionUI("WAITING", string.Empty, 180, null);
		Assert.Equal(1, meat.GetRemainingCount());
		Assert.Equal(1, spoiled.GetRemainingCount());
		Assert.Equal(3, spoils.GetHoursBeforeDestroyed());
		// 11 frames are 1.1 seconds, which passes the 1-second autosave, so wood 4 is saved. Wood
		// 5 is set afterwards, and the quit broadcast is expected to save it.
		wood.SetRemainingCountTo(4);
		Frame(11);
		Assert.Equal(4, PlayerPrefs.GetInt("scenario_1_Wood"));
		wood.SetRemainingCountTo(5);
		Messenger.Broadcast("QuittingBackToMainMenu");

		Engine.LoadScene("intro");
		Frame();
		// With a save present, the continue button shows with the auto-saved text.
		Assert.True(menu.continueButton.activeSelf);
		Assert.Equal("AUTO-SAVED GAME", menu.savegameinfotext.text);
		// Loading the save shows the loading panel instead of day one. It restores wood 5, the
		// spoiled meat, the location and the remaining miles, and the spoiling timer is expected
		// at 4 hours. The loading panel hides 12 frames later.
		scenario.LoadNextScenario();
		Frame(8);
		Assert.True(loading.activeSelf);
		Assert.False(dayOne.activeSelf);
		Assert.Equal(5, wood.GetRemainingCount());
		Assert.Equal(1, spoiled.GetRemainingCount());
		Assert.Equal(4, spoils.GetHoursBeforeDestroyed());
		Assert.Equal(location, locations.currentLocationText.text);
		Assert.Equal(milesLeft, miles.GetRemainingCount());
		Frame(12);
		Assert.False(loading.activeSelf);
	}

	[Fact]
	public void TravelingBringsThePlayerCloserToSafetyAndTheWalkChangesWhatIsCarried()
	{
		MultipleRemaining cordage = null, fish = null, steps = null, fire = null, ash = null, water = null, lakes = null, creeks = null;
		GameObject shownOnTravel = null;
		Build(() => {
			AddLocations();
			// Only the lake can be reached, so TravelToLocationA must go there.
			start.leadsToLocation = new[] { lake };
			lake.findSomething = new[] { cordage = Count("Cordage", 0) };
			lake.hasResources = new[] { fish = Count("Fish", 0) };
			steps = Count("Steps", 0);
			steps.gameObject.AddComponent<IncreaseOnTravel>();
			fire = Count("Campfire", 3);
			fire.gameObject.AddComponent<RemoveRemainingOnTravel>().producePrefabOnTravel = ash = Count("Ash", 0);
			water = Count("Water", 10);
			water.gameObject.AddComponent<RemoveRemainingOnTravelByValue>().removeBy = 4;
			lakes = Count("Lakes", 0);
			lakes.gameObject.AddComponent<ArrivedToLake>();
			lake.leadsToLocation = new[] { Area("Creek") };
			lake.leadsToLocation[0].leadsToLocation = new[] { lake };
			creeks = Count("Creeks", 0);
			creeks.gameObject.AddComponent<ArrivedToCreek>();
			ShowOnTravel show = Add<ShowOnTravel>();
			show.go = shownOnTravel = Go();
			show.showAfterTraveling = true;
		});
		Assert.False(shownOnTravel.activeSelf);

		// Seed 2 fixes the draws, and the miles gained by the trip must equal what
		// GetCloserToSafety returned beforehand.
		UnityEngine.Random.seed = 2;
		int closer = lake.GetCloserToSafety();
		locations.TravelToLocationA();

		Assert.Same(lake, locations.GetCurrentLocation());
		Assert.Equal(30 - closer, miles.GetRemainingCount());
		Assert.Equal("TRAVELING", actions.actionTitle.text);
		// An area travel time of 2 means 120 day minutes pass.
		Assert.Equal(1440 - 120, dayMinutes.GetRemainingCount());
		// One trip finds cordage and reports it, adds one fish at the lake and one step, and uses
		// up the 3-count campfire, leaving one ash. It also takes water from 10 down to 6 and
		// records one lake arrival.
		Assert.Equal(1, cordage.GetRemainingCount());
		Assert.Equal("There's something useful here. You found Cordage", locations.foundSomethingText.text);
		Assert.Equal(1, fish.GetRemainingCount());
		Assert.Equal(1, steps.GetRemainingCount());
		Assert.Equal(0, fire.GetRemainingCount());
		Assert.Equal(1, ash.GetRemainingCount());
		Assert.Equal(6, water.GetRemainingCount());
		Assert.Equal(1, lakes.GetRemainingCount());
		Assert.True(shownOnTravel.activeSelf);
		Assert.False(locations.travelContainer.activeSelf);
		// The lake leads only to the creek, so the second trip records one creek arrival.
		locations.TravelToLocationA();
		Assert.Equal(1, creeks.GetRemainingCount());
	}

	[Fact]
	public void ReachingSafetyShowsVictoryAndTheResult()
	{
		Build(() => AddLocations());
		// With 2 miles left and every trip worth at least 2 miles, the first trip reaches safety,
		// and the victory panel shows without a walking broadcast.
		miles.SetRemainingCountTo(2);
		Listen("StartedWalking");

		locations.TravelToLocationA();
		Assert.True(locations.victoryUI.activeSelf);
		Assert.Empty(heard);
		// The result text shows after 101 frames, or 10.1 seconds, and the end button after 100
		// more.
		Frame(101);
		Assert.Equal("YOU TRAVELED FOR 1 DAYS AND MADE YOUR WAY TO SAFETY. ", locations.resultTexts.text);
		Assert.False(locations.theEndButton.activeSelf);
		Frame(100);
		Assert.True(locations.theEndButton.activeSelf);
	}

	[Fact]
	public void CarryingTooMuchStopsTheWalk()
	{
		MultipleRemaining backpack = null;
		CalculateCarryingCapacity capacity = null;
		WalkHandler walk = null;
		IsCarryingTooMuch travelScreen = null;
		Build(() => {
			Transform inventory = Go("Inventory").transform;
			// 3 rocks at 2 space each make 6 used, against a capacity of 5 without a backpack.
			Count("Rocks", 3, 9999, inventory).takesAdditionalSpacePerRemaining = 2;
			backpack = Count("Backpack", 0, 1, inventory);
			backpack.increasesCarryingSpace = 10;
			capacity = Add<CalculateCarryingCapacity>();
			capacity.inventories = new[] { inventory };
			capacity.gearThatIncreasesCarrySpace = new[] { backpack };
			capacity.stamina = stamina;
			capacity.carryingCapacityText = Label();
			capacity.carryingCapacityProgress = Add<RectTransform>();
			walk = Add<WalkHandler>();
			walk.carryingCapacity = capacity;
			travelScreen = Go("Travel screen", false).AddComponent<IsCarryingTooMuch>();
			travelScreen.carryingCapacity = capacity;
			travelScreen.actionContainer = Go();
			travelScreen.notAvailableContainer = Go();
		});
		Listen("StartedWalking");

		// The load is too heavy, so StartWalking broadcasts nothing and the screen shows the
		// not-available panel.
		walk.StartWalking();
		Assert.Empty(heard);
		travelScreen.gameObject.SetActive(true);
		Assert.True(travelScreen.notAvailableContainer.activeSelf);
		Assert.Equal("6 / 5", capacity.carryingCapacityText.text);
		// Over capacity the bar is at 400. With the backpack raising capacity to 15, a load of 6
		// of 15 fills 160 of 400.
		Assert.Equal(400, capacity.carryingCapacityProgress.sizeDelta.x);

		backpack.SetRemainingCountTo(1);
		// Turning the screen off and on refreshes its check, which now shows the action panel.
		travelScreen.gameObject.SetActive(false);
		travelScreen.gameObject.SetActive(true);
		Assert.True(travelScreen.actionContainer.activeSelf);
		Assert.Equal("6 / 15", capacity.carryingCapacityText.text);
		Assert.Equal(160, capacity.carryingCapacityProgress.sizeDelta.x);
		walk.StartWalking();
		Assert.Equal(new[] { "StartedWalking" }, heard);

		// With stamina at 0, the recalculation after the broadcast shows capacity 5 even with the
		// backpack, so the load is too much again.
		stamina.SetRemainingCountTo(0);
		Messenger.Broadcast("GotRidOfSomeItems");
		Assert.Equal("6 / 5", capacity.carryingCapacityText.text);
		Assert.True(capacity.GetIsCarryingTooMuch());
	}

	[Fact]
	public void LocationsOfferAsManyChoicesAsTheirVisibilityAndSpecialPlacesOnlyInTheirDays()
	{
		LocationArea special = null;
		Build(() => {
			AddLocations();
			special = Add<LocationArea>();
			special.availableForVisitingStartDay = 3;
			forest.leadsToSpecialLocation = special;
		});
		// Normal visibility gives 2 choices, better gives 3 and poor gives 1. Extra resources list
		// cordage material and vantage point, or read (none).
		Assert.Equal(2, forest.GetNewLocationsToGenerateCount());
		Assert.Equal("(none)", forest.GetExtraResourcesText());
		forest.hasBetterVisibility = forest.hasCordageMaterial = true;
		Assert.Equal(3, forest.GetNewLocationsToGenerateCount());
		Assert.Equal("Cordage material, Vantage point", forest.GetExtraResourcesText());
		lake.hasPoorVisibility = true;
		Assert.Equal(1, lake.GetNewLocationsToGenerateCount());

		// Before day 3, the special place never comes up in 50 draws. On day 3 it must come up 1
		// to 15 times in 50.
		for (int i = 0; i < 50; i++) {
			Assert.NotSame(special, forest.GetRandomAreaTemplate());
		}
		days.SetRemainingCountTo(3);
		int specials = 0;
		for (int i = 0; i < 50; i++) {
			specials += forest.GetRandomAreaTemplate() == special ? 1 : 0;
		}
		Assert.InRange(specials, 1, 15);
		// With the last day set to 3 and day 3 current, the special place is not available.
		special.availableForVisitingLastDay = 3;
		Assert.False(special.IsAvailableForVisiting());
	}

	[Fact]
	public void ARandomEncounterHappensAtMostOnceADayAndTakesItsResource()
	{
		MultipleRemaining food = null, today = null, found = null;
		RandomEncounterHandler handler = null;
		FoundSomething foundSomething = null;
		Build(() => {
			today = Count("Encounters today", 0);
			handler = today.gameObject.AddComponent<RandomEncounterHandler>();
			handler.EventListener = "StartedWalking";
			handler.randomEventPool = Go("Encounters").transform;
			handler.energy = energy;
			handler.encounterContainerGO = Go("Encounter", false);
			handler.encounterDescription = Label();
			handler.loseResourceText = Label();
			RandomEncounter wolf = Count("Wolf", 2, 9, handler.randomEventPool).gameObject.AddComponent<RandomEncounter>();
			wolf.resourceToLose = food = Count("Food", 3);
			wolf.loseAmount = 2;
			wolf.description = "A wolf stole your food";
			foundSomething = Add<FoundSomething>();
			foundSomething.foundResource = found = Count("Rope", 0);
			foundSomething.foundAmount = 2;
		});
		// Without energy, the walk brings no encounter.
		energy.SetRemainingCountTo(0);
		Messenger.Broadcast("StartedWalking");
		Assert.Equal(3, food.GetRemainingCount());

		// After a full day, the first walk triggers the only encounter: the wolf takes 2 of the 3
		// food and shows its texts. A second walk on the same day takes nothing.
		actions.ShowActionUI("WAITING", string.Empty, 1440, null);
		Messenger.Broadcast("StartedWalking");
		Assert.Equal(1, food.GetRemainingCount());
		Assert.True(handler.encounterContainerGO.activeSelf);
		Assert.Equal("A wolf stole your food", handler.encounterDescription.text);
		Assert.Equal("LOST Food", handler.loseResourceText.text);
		Messenger.Broadcast("StartedWalking");
		Assert.Equal(1, food.GetRemainingCount());

		// Dealing with the found-something encounter adds its amount of 2 rope.
		foundSomething.DealWithTheEncounter();
		Assert.Equal(2, found.GetRemainingCount());
	}
}
