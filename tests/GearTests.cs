/*
 * Scenario tests for the inventory and item handling: paging the gear list, eating and drinking,
 * cooking, disassembling and throwing away, crafting recipes, and how MultipleRemaining counts are
 * bounded, parented, saved and loaded. Shared helpers add a SelectedItemHandler with all its
 * labels, plus inventory items. Each item is a capped count under an Inventory container, with a
 * title and a description. Tests select an item, call the action method, and check the counts, the
 * action panel texts and which buttons are shown. Saving and loading go through the SaveGame and
 * LoadGame messenger events, with a slot number.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using setting;
using Xunit;

public class GearTests : SceneTest
{
	/// <summary>
	/// Set by AddSelection or by the test's own build; Item places new items under it.
	/// </summary>
	Transform inventory;
	SelectedItemHandler selected;

	/// <summary>
	/// Must run inside a Build callback before Item is called, because Item parents its counts
	/// under the inventory created here.
	/// </summary>
	void AddSelection()
	{
		inventory = Go("Inventory").transform;
		selected = Add<SelectedItemHandler>();
		selected.gameObject.AddComponent<AudioSource>();
		selected.selectedGearContainerUI = Go();
		selected.labelUI = Label();
		selected.weightUI = Label();
		selected.remainingUI = Label();
		selected.nameUI = Label();
		selected.descriptionUI = Label();
		selected.eatActionGO = Go();
		selected.drinkActionGO = Go();
		selected.cookActionGO = Go();
		selected.throwAwayActionGO = Go();
		selected.disassembleActionGO = Go();
		selected.disassembleActionText = Label();
		selected.disassembleProducesItemsText = Label();
		selected.disassembleProducesText = Label();
		selected.campfire = Count("Campfire", 1);
	}

	/// <summary>
	/// Makes an inventory item capped at 9 that returns to the inventory when it grows. Its
	/// description is "A " plus the lowercased name and a period, so "Raw fish" reads "A raw
	/// fish.".
	/// </summary>
	MultipleRemaining Item(string name, int count)
	{
		MultipleRemaining item = Count(name, count, 9, inventory);
		item.parentAfterIncrease = inventory;
		item.gameObject.AddComponent<AudioSource>();
		NameAndInformation info = item.gameObject.AddComponent<NameAndInformation>();
		info.title = name;
		info.description = "A " + name.ToLower() + ".";
		return item;
	}

	[Fact]
	public void TheInventoryShowsFourItemsAPageAndTheSelectedItemsTexts()
	{
		GearHandler gear = null;
		GearUI[] slots = new GearUI[4];
		Transform food = null;
		Build(() => {
			AddSelection();
			for (int i = 0; i < 5; i++) {
				// Item i takes i carry space, so Item 3 shows SIZE: 3 and Item 4 takes 4.
				Item("Item " + i, 1).takesSpace = i;
			}
			// Item 0 has 3 uses; this shows once Item 0 is selected as the first item.
			inventory.GetChild(0).gameObject.AddComponent<Durability>().durability = 3;
			TimeDestroys spoils = inventory.GetChild(4).gameObject.AddComponent<TimeDestroys>();
			spoils.useDecayText = true;
			spoils.labelBeforeDestroying = "FRESH";
			food = Go("Food").transform;
			MultipleRemaining fish = Item("Fish", 2);
			// The fish moves to the food container, so it appears only in the food inventory.
			fish.transform.parent = food;
			fish.gameObject.AddComponent<CanBeEaten>().receiveCalories = 300;
			gear = Add<GearHandler>();
			gear.gearSlots = new GameObject[4];
			for (int i = 0; i < 4; i++) {
				slots[i] = Add<GearUI>();
				slots[i].gearName = Label();
				slots[i].gearCarrySpaceNeeded = Label();
				gear.gearSlots[i] = slots[i].gameObject;
			}
			gear.listGearContainer = inventory;
			gear.listFoodContainer = food;
			gear.gearIcon = Go();
			gear.foodIcon = Go();
			gear.inventoryTitleUI = Label();
			gear.selectedItemHandler = selected;
		});
		// The four slots show the first page, Items 0 to 3, and the first item becomes selected.
		gear.ShowInventory();
		Assert.Equal("Inventory", gear.inventoryTitleUI.text);
		Assert.Equal("Item 3", slots[3].gearName.text);
		Assert.Equal("SIZE: 3", slots[3].gearCarrySpaceNeeded.text);
		Assert.Equal("Item 0", selected.nameUI.text);
		Assert.Equal("3 USES REMAINING", selected.remainingUI.text);

		// The second page holds only Item 4; the unused slots are hidden, as checked on slot 1.
		gear.TurnNextInventoryPage();
		Assert.Equal("Item 4", slots[0].gearName.text);
		Assert.False(slots[1].gameObject.activeSelf);
		gear.SelectGearInSlot(0);
		Assert.Equal("SPOILS IN 4 HOURS", selected.remainingUI.text);
		Assert.Equal("FRESH", selected.labelUI.text);
		Assert.Equal("TAKES CARRY SPACE: 4 ", selected.weightUI.text);
		// Turning past the last page wraps back to the first, and turning back returns to Item 4.
		gear.TurnNextInventoryPage();
		Assert.Equal("Item 0", slots[0].gearName.text);
		gear.TurnPreviousInventoryPage();
		Assert.Equal("Item 4", slots[0].gearName.text);

		// Switching to food lists the fish and selects it: its description gains its calories, and
		// it can be eaten but not drunk.
		gear.ShowFoodInventory();
		Assert.Equal("Food", gear.inventoryTitleUI.text);
		Assert.True(gear.foodIcon.activeSelf);
		Assert.Equal("2 REMAINING", selected.remainingUI.text);
		Assert.Equal("A fish. Calories: 300", selected.descriptionUI.text);
		Assert.True(selected.eatActionGO.activeSelf);
		Assert.False(selected.drinkActionGO.activeSelf);
	}

	[Fact]
	public void EatingAndDrinkingFeedThePlayerOrMakeThemSickByTheirParasites()
	{
		MultipleRemaining hydration = null, berries = null, meat = null, water = null, creekWater = null, bottles = null;
		Build(() => {
			AddSelection();
			energy.gameObject.AddComponent<EnergyModifier>();
			hydration = Count("Hydration", 50);
			hydration.gameObject.AddComponent<ModifyOnDrinkingCleanWater>();
			bottles = Count("Empty bottle", 0);
			berries = Item("Berries", 3);
			CanBeEaten eaten = berries.gameObject.AddComponent<CanBeEaten>();
			eaten.receiveCalories = 40;
			eaten.reduceThirstBy = 5;
			meat = Item("Raw meat", 1);
			meat.gameObject.AddComponent<CanBeEaten>().receiveCalories = 300;
			meat.gameObject.AddComponent<Parasites>().oddsOfContainingParasites = 100;
			water = Item("Clean water", 2);
			CanBeDrink drink = water.gameObject.AddComponent<CanBeDrink>();
			drink.receiveCalories = 10;
			drink.produceAfterDrinkingCompleted = bottles;
			water.gameObject.AddComponent<Parasites>().oddsOfContainingParasites = 0;
			creekWater = Item("Creek water", 1);
			creekWater.gameObject.AddComponent<CanBeDrink>().produceAfterDrinkingCompleted = bottles;
			creekWater.gameObject.AddComponent<Parasites>().oddsOfContainingParasites = 100;
		});
		int vibrations = Handheld.vibrations;
		// Berries give 40 calories and reduce thirst by 5: energy reads 540, hydration goes from
		// 50 to 55, and one of the three berries is used.
		selected.SelectGear(berries.gameObject);
		selected.EatSelectedGear();
		Assert.Equal(540, energy.GetRemainingCount());
		Assert.Equal(55, hydration.GetRemainingCount());
		Assert.Equal(2, berries.GetRemainingCount());

		selected.SelectGear(meat.gameObject);
		// The meat is certain to have parasites: energy drops to 100 and a food poisoning notice
		// shows with one vibration. Eating the only piece also clears the selection and hides its
		// panel.
		selected.EatSelectedGear();
		Assert.Equal(100, energy.GetRemainingCount());
		Assert.Equal("FOOD POISONING, FEELING WEAK...", actions.actionTitle.text);
		Assert.Equal(vibrations + 1, Handheld.vibrations);
		Assert.Null(selected.selectedGear);
		Assert.False(selected.selectedGearContainerUI.activeSelf);

		selected.SelectGear(water.gameObject);
		// Clean water without parasites adds 10 hydration and 10 energy and leaves an empty
		// bottle.
		selected.DrinkSelectedGear();
		Assert.Equal(65, hydration.GetRemainingCount());
		Assert.Equal(110, energy.GetRemainingCount());
		Assert.Equal(1, bottles.GetRemainingCount());

		selected.SelectGear(creekWater.gameObject);
		// Creek water with parasites gives no hydration but still returns its bottle, so the
		// bottles reach 2.
		selected.DrinkSelectedGear();
		Assert.Equal("STOMACH PAINS", actions.actionTitle.text);
		Assert.Equal(65, hydration.GetRemainingCount());
		Assert.Equal(2, bottles.GetRemainingCount());
	}

	[Fact]
	public void CookingDisassemblingAndThrowingAwayChangeTheGear()
	{
		MultipleRemaining fish = null, cooked = null, backpack = null, cordage = null, fabric = null, rock = null;
		Build(() => {
			AddSelection();
			fish = Item("Raw fish", 2);
			cooked = Item("Cooked fish", 0);
			fish.gameObject.AddComponent<CanBeCooked>().producesPrefab = new[] { cooked.gameObject };
			backpack = Item("Old backpack", 1);
			cordage = Item("Cordage", 0);
			fabric = Item("Fabric", 0);
			CanBeDisassembled parts = backpack.gameObject.AddComponent<CanBeDisassembled>();
			// Cordage is listed twice, so disassembling yields 2 cordage and 1 fabric, while the
			// produces text names each item once.
			parts.producesPrefab = new[] { cordage.gameObject, cordage.gameObject, fabric.gameObject };
			parts.disassembleVerb = "CUT";
			rock = Item("Rock", 2);
		});
		selected.SelectGear(fish.gameObject);
		Assert.True(selected.cookActionGO.activeSelf);
		// Cooking takes one raw fish (2 to 1), makes one cooked fish and selects it; cooked fish
		// cannot be cooked, so the cook button hides.
		selected.CookSelectedGear();
		Assert.Equal(1, fish.GetRemainingCount());
		Assert.Equal(1, cooked.GetRemainingCount());
		Assert.Equal("COOKING...", actions.actionTitle.text);
		Assert.Same(cooked.gameObject, selected.selectedGear);
		Assert.False(selected.cookActionGO.activeSelf);

		selected.SelectGear(backpack.gameObject);
		// The disassemble verb is used both as the button text and in the produces heading.
		Assert.Equal("CUT", selected.disassembleActionText.text);
		Assert.Equal("CUT TO GET:", selected.disassembleProducesText.text);
		Assert.Equal("Cordage, Fabric", selected.disassembleProducesItemsText.text);
		selected.DisassembleSelectedGear();
		Assert.Equal(0, backpack.GetRemainingCount());
		Assert.Equal(2, cordage.GetRemainingCount());
		Assert.Equal(1, fabric.GetRemainingCount());

		selected.SelectGear(rock.gameObject);
		// Throwing away removes one rock (2 to 1) and refreshes the remaining text.
		selected.ThrowAwaySelectedGear();
		Assert.Equal(1, rock.GetRemainingCount());
		Assert.Equal("1 REMAINING", selected.remainingUI.text);
	}

	[Fact]
	public void CraftingARecipeSucceedsFailsOrBreaksTheRequiredGear()
	{
		CraftingRecipe recipe = null;
		CraftingRecipeHandler handler = null;
		CheckCraftingAvailabilityOnce once = null;
		Text availability = null;
		MultipleRemaining knife = null, sticks = null, spear = null;
		Build(() => {
			recipe = Add<CraftingRecipe>();
			recipe.RecipeTitle = "Spear";
			recipe.RequiresGear = new[] { new RequiredGear { gear = knife = Count("Knife", 2) } };
			// Sticks are consumed two at a time; the knife is only required, so it is listed
			// without an amount.
			recipe.ConsumesGear = new[] { new RequiredGear { gear = sticks = Count("Sticks", 4), amount = 2 } };
			// The spear is capped at 1, so one successful craft fills it.
			recipe.producesGear = spear = Count("Spear", 0, 1);
			recipe.requiredGearThatMightBreak = knife;
			recipe.oddsOfBreakingRequiredGearOnFailure = 100;
			recipe.oddsOfSuccess = 100;
			recipe.craftActionTitle = "CRAFTING";
			recipe.craftActionDoneSuccessfullyText = "Made a spear";
			recipe.craftActionFailedText = "It broke apart";
			handler = Add<CraftingRecipeHandler>();
			handler.selectedcraftingRecipe = recipe;
			handler.recipeTitle = Label();
			handler.recipeDescription = Label();
			handler.timeNeeded = Label();
			handler.requiresOrConsumes = Label();
			handler.youHaveText = Label();
			handler.craftButton = Go();
			handler.missingIngredients = Go();
			CheckCraftingAvailability check = Add<CheckCraftingAvailability>();
			check.displaytext = availability = Label();
			check.craftingRecipe = recipe;
			check.craftingNotAvailableColor = new Color(1, 0, 0, 1);
			once = Add<CheckCraftingAvailabilityOnce>();
			once.craftingRecipe = recipe;
			once.craftingAvailableColorGO = Go();
			once.notAvailableGO = Go();
		});
		// One frame lets the per-frame availability checks write their texts and toggle the
		// buttons.
		Frame();
		Assert.Equal("Requires: Knife, Sticks (2)", handler.requiresOrConsumes.text);
		Assert.Equal("You have: Knife (2), Sticks (4)", handler.youHaveText.text);
		Assert.True(handler.craftButton.activeSelf);
		Assert.True(once.craftingAvailableColorGO.activeSelf);

		// With success odds of 100, sticks go from 4 to 2 and one spear is made; with the spear at
		// its cap, the once-check shows not available.
		handler.CraftRecipe();
		Assert.Equal("Made a spear", actions.actionResultText.text);
		Assert.Equal(1, spear.GetRemainingCount());
		Assert.Equal(2, sticks.GetRemainingCount());
		Assert.True(once.notAvailableGO.activeSelf);
		// After the next frame the recipe shows as missing and its text turns red.
		Frame();
		Assert.True(handler.missingIngredients.activeSelf);
		Assert.Equal(new Color(1, 0, 0, 1), availability.color);

		// Raising the cap lets crafting run again. With 0 success odds and 100 break odds, the
		// knife breaks (2 to 1) and the sticks stay at 2.
		spear.remainingMax = 9;
		recipe.oddsOfSuccess = 0;
		handler.CraftRecipe();
		Assert.Equal("Knife breaks!", actions.actionResultText.text);
		Assert.Equal(1, knife.GetRemainingCount());
		Assert.Equal(2, sticks.GetRemainingCount());

		// A plain failure uses up the last 2 sticks without making a spear.
		recipe.oddsOfBreakingRequiredGearOnFailure = 0;
		handler.CraftGivenRecipe(recipe);
		Assert.Equal("It broke apart", actions.actionResultText.text);
		Assert.Equal(0, sticks.GetRemainingCount());
		Assert.Equal(1, spear.GetRemainingCount());
	}

	[Fact]
	public void ATrapRecipeListsWhatItConsumesUntilItIsCrafted()
	{
		Craftable snare = null;
		RecipeHandler handler = null;
		ListTrapMakingResources list = null;
		Value rating = null;
		MultipleRemaining cordage = null, snares = null;
		Build(() => {
			snare = Add<Craftable>();
			snare.recipeTitle = "SNARE";
			snare.craftingTimeMinutesRequired = 45;
			// The snare needs 2 cordage and 1 stick; amounts above one appear in parentheses, as
			// in "Cordage (2), Sticks".
			snare.consumesGear = new[] { new RequiredGear { gear = cordage = Count("Cordage", 3), amount = 2 }, new RequiredGear { gear = Count("Sticks", 2) } };
			snare.producesGear = snares = Count("Snare", 0);
			handler = Add<RecipeHandler>();
			handler.selectedRecipeContainer = Go("Recipe", false);
			handler.recipeName = Label();
			handler.recipeDescription = Label();
			handler.craftingRequiresResources = Label();
			handler.craftingRequiresTime = Label();
			handler.youHaveResources = Label();
			handler.craftButtonGO = Go();
			list = handler.gameObject.AddComponent<ListTrapMakingResources>();
			list.trapresourcesText = Label();
			rating = Add<Value>();
			rating.gameObject.AddComponent<WildernessSurvivalRating>();
		});
		// Selecting the recipe lists what it consumes, the 45-minute time, and what the player
		// holds: 3 cordage and 2 sticks.
		handler.SelectRecipe(snare);
		Assert.Equal("Cordage (2), Sticks", handler.craftingRequiresResources.text);
		Assert.Equal("45 minutes", handler.craftingRequiresTime.text);
		Assert.Equal("Cordage (3), Sticks (2)", handler.youHaveResources.text);
		list.UpdateTrapResourcesText();
		Assert.Equal("Cordage (2), Sticks", list.trapresourcesText.text);

		// Crafting uses 2 cordage (3 to 1) and a stick, makes one snare and raises the rating to
		// 1. One cordage is below the 2 needed, so the trap list reads not enough and reselecting
		// hides the craft button.
		handler.Craft();
		Assert.Equal("CRAFTING SNARE", actions.actionTitle.text);
		Assert.Equal("YOU GOT Snare", actions.actionResultText.text);
		Assert.Equal(1, cordage.GetRemainingCount());
		Assert.Equal(1, snares.GetRemainingCount());
		Assert.Equal(1, rating.GetCurrentValue());
		Assert.Equal("(not enough)", list.trapresourcesText.text);
		Assert.False(handler.selectedRecipeContainer.activeSelf);
		handler.SelectRecipe(snare);
		Assert.False(handler.craftButtonGO.activeSelf);
	}

	[Fact]
	public void MultipleRemainingKeepsItsBoundsMovesBetweenParentsAndSavesByName()
	{
		MultipleRemaining knife = null;
		Transform pool = null;
		int loaded = -1;
		Build(() => {
			inventory = Go("Inventory").transform;
			pool = Go("Pool", false).transform;
			knife = Count("Pocket knife", 0, 3, pool);
			knife.parentAfterIncrease = inventory;
			knife.parentAfterLastRemainingUsed = pool;
			knife.takesSpace = 1;
			knife.takesAdditionalSpacePerRemaining = 2;
			knife.takesAdditionalSpacePerRemainingThree = 1;
			knife.increasesCarryingSpace = 5;
			knife.NotifyAfterLoading = true;
			knife.NotifyAfterLoadingEvent = "LoadedKnives";
		});
		// Registered after Build, so it receives the count sent when the knife finishes loading.
		Messenger<int>.AddListener("LoadedKnives", count => loaded = count);
		// With nothing remaining, the knife adds no carry space.
		Assert.Equal(0, knife.GetIncreasesCarryingSpaceIfSomethingRemaining());

		// Adding 5 against a cap of 3 stops at 3, and the knife moves from the inactive pool to
		// the inventory, where it is active.
		knife.IncreaseRemainingCount(5);
		Assert.Equal(3, knife.GetRemainingCount());
		Assert.True(knife.ReachedMaxRemaining());
		Assert.Same(inventory, knife.transform.parent);
		Assert.True(knife.gameObject.activeInHierarchy);
		// Total space is 8: takesSpace 1, then takesAdditionalSpacePerRemaining 2 times the 3 held
		// is 6, plus takesAdditionalSpacePerRemainingThree 1.
		Assert.Equal(1 + 6 + 1, knife.GetTakesTotalSpace());
		Assert.Equal(5, knife.GetIncreasesCarryingSpaceIfSomethingRemaining());

		// Slot 4 saves under a key built from the slot number and the name, with the space turned
		// into an underscore.
		Messenger<int>.Broadcast("SaveGame", 4);
		Assert.Equal(3, PlayerPrefs.GetInt("scenario_4_Pocket_knife"));
		knife.ReduceRemainingCountBy(1);
		// Loading slot 4 restores 3 after the reduction to 2, and sends that count through
		// LoadedKnives.
		Messenger<int>.Broadcast("LoadGame", 4);
		Assert.Equal(3, knife.GetRemainingCount());
		Assert.Equal(3, loaded);
		// No save for slot 5 is made in this test, so the load gives 0, and the empty knife
		// returns to the inactive pool.
		Messenger<int>.Broadcast("LoadGame", 5);
		Assert.Equal(0, loaded);
		Assert.Same(pool, knife.transform.parent);
		Assert.False(knife.gameObject.activeInHierarchy);

		// Counts never drop below 0: a negative increase and then a reduction by 4 both leave the
		// knife empty.
		knife.IncreaseRemainingCount(-2);
		Assert.True(knife.HasNothingRemaining());
		knife.ReduceRemainingCountBy(4);
		Assert.Equal(0, knife.GetRemainingCount());
		knife.SetRemainingCountTo(2);
		Assert.True(knife.HasRemainingAtLeast(2));
		Assert.False(knife.HasRemainingAtLeast(3));
	}

	[Fact]
	public void SetHasGameInProgressHearsTheSaveAndLoadsItOnStart()
	{
		MultipleRemaining wood = null;
		SetHasGameInProgress progress = null;
		// The scene is kept as a callback so that the same layout can be built twice.
		Action scene = () => {
			wood = Count("Wood", 0);
			progress = Add<SetHasGameInProgress>();
			progress.LoadGameIfInProgress = true;
			progress.loadGameScreen = Go("Loading", false);
		};
		Build(scene);
		Assert.False(progress.loadGameScreen.activeSelf);
		wood.SetRemainingCountTo(7);
		// Saving marks a game as in progress through the save_game_exists preference.
		Messenger<int>.Broadcast("SaveGame", 1);
		Assert.Equal(1, PlayerPrefs.GetInt("save_game_exists"));

		// Rebuilding the scene makes new objects. They load the saved wood of 7 and show the
		// loading screen, which hides again after 26 frames.
		Build(scene);
		Assert.Equal(7, wood.GetRemainingCount());
		Assert.True(progress.loadGameScreen.activeSelf);
		Frame(26);
		Assert.False(progress.loadGameScreen.activeSelf);
	}
}
