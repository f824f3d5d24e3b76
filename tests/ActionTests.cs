/*
 * Scenario tests for the player's field actions: scavenging, collecting wood, fishing, collecting
 * water, building a shelter and campfire, and placing and collecting traps. Each test builds a
 * fresh scene of game objects and components through the shared scene helpers. It then calls the
 * action methods directly, or runs frames so that progress bars and per-frame checks can finish.
 * Results are read back through item counts and the texts of the generic action panel. Where
 * chance decides, a fixed UnityEngine.Random seed makes each run draw the same numbers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ActionTests : SceneTest
{
	[Fact]
	public void ScavengingFindsMoreByDayOrWithALightThanInTheDark()
	{
		// Declared outside and filled inside the Build callback, so the assertions can reach the
		// built components once the scene exists.
		ScavengeHandler scavenge = null;
		MultipleRemaining wood = null, berries = null, flashlight = null, torch = null;
		Build(() => {
			scavenge = Add<ScavengeHandler>();
			scavenge.wood = wood = Count("Wood", 0);
			// The third Count argument caps the count, so berries never go above 2; the later
			// scavenges rely on this.
			scavenge.foragingGetsYouItem = new[] { berries = Count("Berries", 0, 2) };
			scavenge.lightsourcesFlashLight = flashlight = Count("Flashlight", 0);
			scavenge.lightsourcesTorch = torch = Count("Torch", 2);
			scavenge.axe = Count("Axe", 0);
			scavenge.gametime = clock;
		});
		// This first scavenge runs before dayMinutes is lowered, and it finds berries without any
		// light source, so it counts as a daytime search.
		scavenge.Scavenge();
		Assert.Equal(1, berries.GetRemainingCount());
		// The wood found here is random, so only the range 1 to 2 is checked.
		Assert.InRange(wood.GetRemainingCount(), 1, 2);
		Assert.EndsWith(" and berries. ", actions.actionResultText.text);
		Assert.Equal("1 hour", actions.actionTime.text);

		// 600 is at or below the 720 that GameTimeTicks.IsDay treats as night, so this and later
		// scavenges happen in the dark: the torch goes from 2 to 1 as its light is used, and
		// berries reach their cap of 2.
		dayMinutes.SetRemainingCountTo(600);
		scavenge.Scavenge();
		Assert.Equal(1, torch.GetRemainingCount());
		Assert.Equal(2, berries.GetRemainingCount());

		// With no torch and no flashlight, the dark branch finds exactly one piece of wood and
		// explains why nothing else turned up.
		torch.SetRemainingCountTo(0);
		int woodBefore = wood.GetRemainingCount();
		scavenge.Scavenge();
		Assert.Equal("Found Wood. It's too dark to find anything else. I'd need a lightsource. ", actions.actionResultText.text);
		Assert.Equal(woodBefore + 1, wood.GetRemainingCount());

		// A flashlight gives the light instead of the torch; berries stay at 2 because that is the
		// cap they were built with.
		flashlight.SetRemainingCountTo(1);
		scavenge.Scavenge();
		Assert.StartsWith("Found wood (", actions.actionResultText.text);
		Assert.Equal(2, berries.GetRemainingCount());
	}

	[Fact]
	public void CollectingWoodFindsWoodAsTheProgressbarRunsAndMoreInAWoodedPlace()
	{
		GameObject bar = null;
		CompletedCollectingWood collect = null;
		Build(() => {
			AddLocations();
			start.leadsToLocation = new[] { forest };
			// Only the forest has wood, so the location check should set isGoodArea once the
			// player is there.
			forest.hasWood = true;
			// The bar starts inactive so that collecting begins only when the test activates it.
			bar = Go("Progress bar", false);
			bar.AddComponent<RectTransform>();
			bar.AddComponent<Progressbar>();
			collect = Add<CompletedCollectingWood>();
			collect.gameObject.AddComponent<AudioSource>();
			collect.hideOnCompleted = bar;
			collect.showOnCompleted = Go("Done", false);
			collect.result = Label();
			collect.wood = Count("Wood", 0);
			collect.berries = Count("Berries", 0);
			collect.tinderFungus = Count("Tinder fungus", 0);
			CheckIfGoodLocationToCollectWood check = Add<CheckIfGoodLocationToCollectWood>();
			check.locationHandler = locations;
			check.collectWood = collect;
		});
		Assert.False(collect.isGoodArea);
		// The start's only route leads to the forest, and arriving there makes the area good for
		// wood.
		locations.TravelToLocationA();
		Assert.True(collect.isGoodArea);

		// A fixed seed makes the random wood yield the same on every run; the assertion still
		// allows 1 to 3.
		UnityEngine.Random.seed = 2;
		// Activating the bar starts its progress, and 45 frames are enough for it to complete,
		// hide itself and show the done object.
		bar.SetActive(true);
		Frame(45);
		Assert.False(bar.activeSelf);
		Assert.True(collect.showOnCompleted.activeSelf);
		Assert.InRange(collect.wood.GetRemainingCount(), 1, 3);
	}

	[Fact]
	public void FishingCatchesFishWithBaitAndVibrates()
	{
		CompletedFishAction fishing = null;
		Build(() => {
			// Unlike the wood bar, this bar is active from the start, so fishing progresses from
			// the first frame.
			GameObject bar = Go("Progress bar");
			bar.AddComponent<RectTransform>();
			bar.AddComponent<Progressbar>();
			fishing = Add<CompletedFishAction>();
			fishing.gameObject.AddComponent<AudioSource>();
			fishing.hideOnCompleted = bar;
			fishing.showOnCompleted = Go("Done", false);
			fishing.result = Label();
			fishing.rawFish = Count("Raw fish", 0);
			fishing.bait = Count("Bait", 3);
			fishing.qualityFishingRod = Count("Fishing rod", 1);
		});
		// Vibrations are compared against the count before the catch, so only this test's
		// vibrations are counted.
		int vibrations = Handheld.vibrations;
		UnityEngine.Random.seed = 2;
		// After 45 frames one bait is used (3 to 2), and each fish caught gives exactly one
		// vibration.
		Frame(45);
		Assert.Equal(2, fishing.bait.GetRemainingCount());
		Assert.True(fishing.showOnCompleted.activeSelf);
		Assert.InRange(fishing.rawFish.GetRemainingCount(), 1, 3);
		Assert.Equal(fishing.rawFish.GetRemainingCount(), Handheld.vibrations - vibrations);
	}

	[Fact]
	public void WaterIsCollectedIntoEmptyBottlesFromEachSource()
	{
		MultipleRemaining empty = null, unsafeWater = null, filledCatcher = null, emptyCatcher = null;
		WaterAction action = null;
		WaterHandler handler = null;
		CollectWater oneBottle = null, allBottles = null, raincatcher = null;
		Text availability = null;
		Build(() => {
			empty = Count("Empty bottle", 1);
			unsafeWater = Count("Unsafe water", 0);
			action = Add<WaterAction>();
			action.waterBottleEmptyGO = empty;
			action.waterBottleUnsafeWaterGO = unsafeWater;
			// All three sources share the same empty-bottle and unsafe-water counts, so each fill
			// below can be traced against those two numbers.
			oneBottle = Source(empty, unsafeWater);
			allBottles = Source(empty, unsafeWater);
			allBottles.fillAllEmptyBottles = true;
			raincatcher = Source(empty, unsafeWater);
			raincatcher.isRaincatcher = true;
			// The raincatcher needs its full state as gear and turns it into the empty state when
			// it is used.
			raincatcher.RequiresGear = new[] { new RequiredGear { gear = filledCatcher = Count("Raincatcher (full)", 1) } };
			raincatcher.raincatcherFilledWithWater = filledCatcher;
			raincatcher.emptyRaincatcher = emptyCatcher = Count("Raincatcher", 0);
			handler = Add<WaterHandler>();
			handler.selectedWaterSource = oneBottle;
			handler.recipeTitle = Label();
			handler.recipeDescription = Label();
			handler.timeNeeded = Label();
			handler.requiresOrConsumes = Label();
			handler.fillEmptyBottlesButton = Go();
			handler.missingIngredients = Go();
			CheckWaterAvailability check = Add<CheckWaterAvailability>();
			check.displaytext = availability = Label();
			check.waterSource = oneBottle;
			check.waterAvailableColor = new Color(0, 1, 0, 1);
			check.waterNotAvailableColor = new Color(1, 0, 0, 1);
		});
		// The one empty bottle becomes unsafe water; a second try finds no bottle and leaves
		// unsafe water at 1.
		action.CollectWater();
		Assert.Equal("Your water bottle is now full", actions.actionResultText.text);
		action.CollectWater();
		Assert.Equal("Oh, I don't have an empty bottle to fill.", actions.actionResultText.text);
		Assert.Equal(1, unsafeWater.GetRemainingCount());
		// One frame lets the per-frame handlers write their texts: with 0 empty bottles the
		// requirement is missing and the availability text turns red.
		Frame();
		Assert.Equal("Requires: Empty bottle", handler.requiresOrConsumes.text);
		Assert.Equal("Time needed: 30 minutes", handler.timeNeeded.text);
		Assert.True(handler.missingIngredients.activeSelf);
		Assert.Equal(new Color(1, 0, 0, 1), availability.color);

		// With 3 empty bottles, the next frame shows the fill button and turns the availability
		// text green.
		empty.SetRemainingCountTo(3);
		Frame();
		Assert.True(handler.fillEmptyBottlesButton.activeSelf);
		Assert.Equal(new Color(0, 1, 0, 1), availability.color);
		// The single-bottle source fills one bottle, so empty bottles go from 3 to 2.
		handler.FillEmptyBottles();
		Assert.Equal("Collecting water", actions.actionTitle.text);
		Assert.Equal(2, empty.GetRemainingCount());
		// The all-bottles source fills the remaining 2 bottles, so unsafe water goes from 2 to 4.
		handler.SelectWaterSource(allBottles);
		handler.FillEmptyBottles();
		Assert.Equal(0, empty.GetRemainingCount());
		Assert.Equal(4, unsafeWater.GetRemainingCount());

		// The raincatcher fills the one bottle (unsafe water 4 to 5) and moves its single full
		// raincatcher to the empty count.
		empty.SetRemainingCountTo(1);
		handler.SelectWaterSource(raincatcher);
		UnityEngine.Random.seed = 3;
		handler.FillEmptyBottles();
		Assert.Equal(5, unsafeWater.GetRemainingCount());
		Assert.Equal(0, filledCatcher.GetRemainingCount());
		Assert.Equal(1, emptyCatcher.GetRemainingCount());
	}

	/// <summary>
	/// Builds a water source that needs no gear and turns empty bottles from the given count into
	/// the given water.
	/// </summary>
	static CollectWater Source(MultipleRemaining empty, MultipleRemaining water)
	{
		CollectWater source = Add<CollectWater>();
		source.RequiresGear = new RequiredGear[0];
		source.ConsumesGear = new[] { new RequiredGear { gear = empty } };
		source.producesGear = water;
		return source;
	}

	[Fact]
	public void ShelterIsBuiltFromItsGearAndRainMakesItHarderAndTheCampfireTakesWood()
	{
		ShelterBuilder shelter = null;
		CampfireBuilder campfire = null;
		MultipleRemaining rain = null, log = null;
		Build(() => {
			energy.gameObject.AddComponent<EnergyModifier>();
			shelter = Add<ShelterBuilder>();
			shelter.gameObject.AddComponent<AudioSource>();
			shelter.requiresGear = Count("Knife", 1);
			shelter.consumesGear = Count("Branches", 3);
			shelter.campsiteComponentToBuild = Count("Shelter", 0);
			// Rain at 100 makes the first build fail under seed 2.
			shelter.rainAffects = rain = Count("Rain", 100);
			shelter.buildButtonGO = Go();
			shelter.buildComponentBlueprintGO = Go();
			shelter.buildComponentCompletedGO = Go();
			campfire = Add<CampfireBuilder>();
			campfire.gameObject.AddComponent<AudioSource>();
			campfire.consumesGear = Count("Wood", 2);
			campfire.campsiteComponentToImprove = Count("Campfire", 5);
			log = Count("Burning log", 1);
			log.gameObject.AddComponent<DestroyWhenCampfireStopsBurning>().objectPool = Go("Pool", false).transform;
		});
		Assert.True(shelter.buildButtonGO.activeSelf);
		Assert.False(shelter.buildComponentCompletedGO.activeSelf);

		UnityEngine.Random.seed = 2;
		// The failed build still uses one branch (3 to 2) and leaves energy at 499.
		shelter.Build();
		Assert.Equal("Failed. It's raining too much...", actions.actionResultText.text);
		Assert.Equal(0, shelter.campsiteComponentToBuild.GetRemainingCount());
		Assert.Equal(2, shelter.consumesGear.GetRemainingCount());
		Assert.Equal(499, energy.GetRemainingCount());

		// Without rain the build completes in 30 minutes, and the completed object replaces the
		// build button.
		rain.SetRemainingCountTo(0);
		shelter.Build();
		Assert.Equal("Completed", actions.actionResultText.text);
		Assert.Equal("30 minutes", actions.actionTime.text);
		Assert.Equal(1, shelter.campsiteComponentToBuild.GetRemainingCount());
		Assert.True(shelter.buildComponentCompletedGO.activeSelf);
		Assert.False(shelter.buildButtonGO.activeSelf);

		// Improving takes one wood (2 to 1) and raises the campfire count from 5 to 25.
		campfire.Improve();
		Assert.Equal(25, campfire.campsiteComponentToImprove.GetRemainingCount());
		Assert.Equal(1, campfire.consumesGear.GetRemainingCount());
		// When the campfire stops burning, the burning log empties and its object is no longer
		// active in the hierarchy; its objectPool is an inactive object.
		Messenger.Broadcast("CampfireStoppedBurning");
		Assert.Equal(0, log.GetRemainingCount());
		Assert.False(log.gameObject.activeInHierarchy);
	}

	[Fact]
	public void APlacedTrapCatchesAsHoursPassAndIsLostOnTheWalk()
	{
		Transform inUse = null;
		MultipleRemaining snare = null, rabbit = null, steps = null, deadfall = null, sticks = null;
		GameObject caught = null, trapAction = null;
		Value rating = null;
		PlayMakerFSM fsm = null;
		ListCurrentlyActiveTraps list = null;
		CollectTraps collect = null;
		Build(() => {
			AddLocations();
			start.hasAnimalsToTrap = true;
			inUse = Go("Traps in use").transform;
			// The snare starts under the traps-in-use container; when its last one is used it
			// moves under the inactive Traps object and sends TrapParentUpdated.
			snare = Count("Snare", 1, 9, inUse);
			snare.parentAfterIncrease = inUse;
			snare.parentAfterLastRemainingUsed = Go("Traps", false).transform;
			snare.NotifyAfterParentUpdate = true;
			snare.NotifyAfterParentUpdateEvent = "TrapParentUpdated";
			TrapCanProduce produce = snare.gameObject.AddComponent<TrapCanProduce>();
			produce.produces = rabbit = Count("Rabbit", 0);
			// A 100 percent hourly chance makes the catch certain for an hour of waiting.
			produce.chancesOfCatchingPerHour = 100;
			Add<TrapTriggeredHandler>().showGO = caught = Go("Caught", false);
			rating = Add<Value>();
			rating.gameObject.AddComponent<WildernessSurvivalRating>();
			fsm = Add<PlayMakerFSM>();
			fsm.gameObject.AddComponent<ListenToEvent>();
			list = Add<ListCurrentlyActiveTraps>();
			list.trapsInUseContainer = inUse;
			list.currentListOfTraps = Label();
			steps = Count("Steps", 0);
			steps.gameObject.AddComponent<IncreaseOnTravel>();
			CheckIfTrapMakingIsPossible check = Add<CheckIfTrapMakingIsPossible>();
			check.locationHandler = locations;
			check.trapAction = trapAction = Go("Make a trap", false);
			deadfall = Count("Deadfall", 2);
			deadfall.gameObject.AddComponent<CollectTrapListener>().collectingTrapGetsYou = new[] { sticks = Count("Sticks", 0) };
			collect = Add<CollectTraps>();
			collect.genericActionHandler = actions;
		});
		// The start location has animals to trap, so the make-a-trap action is shown.
		Assert.True(trapAction.activeSelf);
		list.UpdateCurrentlyAvailableTrapsUI();
		Assert.Equal("Snare", list.currentListOfTraps.text);
		int vibrations = Handheld.vibrations;

		// Waiting 60 minutes covers one full hour: the snare catches one rabbit, shows the caught
		// object, raises the survival rating to 1 and vibrates once.
		actions.ShowActionUI("WAITING", string.Empty, 60, null);
		Assert.Equal(1, rabbit.GetRemainingCount());
		Assert.True(caught.activeSelf);
		Assert.Equal(1, rating.GetCurrentValue());
		Assert.Equal(vibrations + 1, Handheld.vibrations);

		// Walking away loses the placed snare: its count drops to 0, the caught notice hides, one
		// step is counted and the listening FSM receives the parent event.
		Messenger.Broadcast("StartedWalking");
		Assert.Equal(0, snare.GetRemainingCount());
		Assert.False(caught.activeSelf);
		Assert.Equal(1, steps.GetRemainingCount());
		Assert.Contains("TrapParentUpdated", fsm.sentEvents);
		list.UpdateCurrentlyAvailableTrapsUI();
		Assert.Equal("(none)", list.currentListOfTraps.text);
		// With no snare left, another hour of waiting catches nothing.
		actions.ShowActionUI("WAITING", string.Empty, 60, null);
		Assert.Equal(1, rabbit.GetRemainingCount());

		// Each of the two deadfalls gives one stick when it is dismantled, so sticks go from 0 to
		// 2 and deadfalls from 2 to 0.
		collect.CollectAllPlacedTraps();
		Assert.Equal("Dismantling traps...", actions.actionTitle.text);
		Assert.Equal(2, sticks.GetRemainingCount());
		Assert.Equal(0, deadfall.GetRemainingCount());
	}
}
