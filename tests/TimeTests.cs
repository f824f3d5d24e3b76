/*
 * Checks how the action times in GenericActionHandler move the day clock, and what reacts to it:
 * days survived, travel text, night and day backgrounds and sounds, stamina, resting and rain.
 * Each test builds a Core scene with 1440 day minutes remaining, runs actions of given lengths and
 * asserts counts, texts and the ordered broadcasts captured by Listen. Time that passes in one
 * action carries into the next day. A paused clock lets an action pass without changing day
 * minutes or stamina.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimeTests : SceneTest
{
	[Fact]
	public void DayBeginsReachesTheTravelProgressThroughTheMessenger()
	{
		Text progress = null;
		Build(() => {
			DisplayRemainingTravelProgress display = Add<DisplayRemainingTravelProgress>();
			display.currentValueText = progress = Label();
			display.milesFromSafety = Count("Miles", 60, 60);
			display.daysSurvived = days;
		});
		// A 1440-minute wait ends day 1, and the display learns of the new day by message and
		// shows day 2.
		actions.ShowActionUI("WAITING", string.Empty, 1440, null);

		Assert.Equal(2, days.GetRemainingCount());
		Assert.Equal("DAY 2 / 60 MILES FROM SAFETY", progress.text);
	}

	[Fact]
	public void ActionsPassTheClockThroughDayAndNight()
	{
		GameObject night = null, dayTwo = null;
		AudioSource owl = null, birds = null;
		Text daylight = null, hours = null;
		Build(() => {
			stamina.gameObject.AddComponent<ModifyStamina>().offGround = Count("Sleeping pad", 0);
			night = Go("Night", false);
			Add<NightBeginsHandler>().showNightBackgroundGO = night;
			Add<DayBeginsHandler>().hideNightBackgroundGO = night;
			owl = Add<AudioSource>();
			owl.gameObject.AddComponent<OwlSoundWhenNightBegins>();
			birds = Add<AudioSource>();
			birds.gameObject.AddComponent<BirdSoundWhenDayBegins>().birdclip = new[] { new AudioClip() };
			ShowOnDayTwo showOnDayTwo = Add<ShowOnDayTwo>();
			showOnDayTwo.go = dayTwo = Go();
			showOnDayTwo.showAfterDayTwo = true;
			DisplayDaylightRemainingHours daylightHours = dayMinutes.gameObject.AddComponent<DisplayDaylightRemainingHours>();
			daylightHours.currentValueText = daylight = Label();
			daylightHours.nightBackgroundGO = Go();
			DisplayRemainingHours remainingHours = dayMinutes.gameObject.AddComponent<DisplayRemainingHours>();
			remainingHours.currentValueText = hours = Label();
			remainingHours.barRectCurrentValue = Add<RectTransform>();
		});
		Assert.False(dayTwo.activeSelf);

		// Two 30-minute walks are expected to cost 1 stamina in total, from 50 to 49, while it is
		// still day.
		actions.ShowActionUI("WALKING", string.Empty, 30, null);
		actions.ShowActionUI("WALKING", string.Empty, 30, null);
		Assert.Equal(49, stamina.GetRemainingCount());
		Assert.True(clock.IsDay());

		// After 60 plus 660 minutes, 720 of 1440 remain. Night has begun, the owl plays and both
		// labels read 12 hours.
		actions.ShowActionUI("WAITING", string.Empty, 660, null);
		Frame();
		Assert.True(night.activeSelf);
		Assert.True(owl.isPlaying);
		Assert.False(clock.IsDay());
		Assert.Equal("12 HOURS DARKNESS REMAINING", daylight.text);
		Assert.Equal("12 HOURS", hours.text);

		// 720 minutes of sleep reach the next morning: the night background hides, the birds play,
		// day 2 is reached and stamina is at 26 with no sleeping pad.
		actions.ShowActionUI("SLEEPING", string.Empty, 720, null);
		Frame();
		Assert.False(night.activeSelf);
		Assert.True(birds.isPlaying);
		Assert.True(dayTwo.activeSelf);
		Assert.Equal(2, days.GetRemainingCount());
		Assert.Equal(26, stamina.GetRemainingCount());
		Assert.Equal("12 HOURS DAYLIGHT REMAINING", daylight.text);

		// With the clock paused, a 120-minute wait leaves both day minutes and stamina unchanged.
		clock.PauseTime();
		actions.ShowActionUI("WAITING", string.Empty, 120, null);
		Assert.Equal(1440, dayMinutes.GetRemainingCount());
		Assert.Equal(26, stamina.GetRemainingCount());
	}

	[Fact]
	public void DaylightCrossingsBroadcastOnceEachAndJumpsCarryOverMidnight()
	{
		Build(() => { });
		// Listening starts after Build, so broadcasts from the first frame are not recorded.
		Listen("NightBegins", "AboutMidNightBegins", "DayBegins");

		// 700 minutes cross no boundary. 160 more, 860 in all, cross night and about-midnight once
		// each.
		actions.ShowActionUI("A", string.Empty, 700, null);
		Assert.Empty(heard);
		actions.ShowActionUI("B", string.Empty, 160, null);
		Assert.Equal(new[] { "NightBegins", "AboutMidNightBegins" }, heard);

		heard.Clear();
		// 1000 more minutes make 1860, which is 420 minutes into the next day. Only DayBegins is
		// heard and 1440 - 420 minutes remain, so the jump carries over midnight.
		actions.ShowActionUI("C", string.Empty, 1000, null);
		Assert.Equal(new[] { "DayBegins" }, heard);
		Assert.Equal(1440 - 420, dayMinutes.GetRemainingCount());
	}

	[Fact]
	public void ExhaustionDoublesAnActionsTime()
	{
		Build(() => { });
		// A normal 60-minute action shows as 1 hour with the progress bar. 21 frames, or 2.1
		// seconds, later the result replaces the bar and the title.
		actions.ShowActionUI("FISHING", "Caught a fish!", 60, null);
		Assert.Equal("1 hour", actions.actionTime.text);
		Assert.True(actions.progressbarContainer.activeSelf);
		Assert.False(actions.ActionResultContainer.activeSelf);
		Frame(21);
		Assert.False(actions.progressbarContainer.activeSelf);
		Assert.False(actions.actionTitle.gameObject.activeSelf);
		Assert.True(actions.ActionResultContainer.activeSelf);

		// With stamina at 0, 45 minutes show as 90. With energy also at 0, 90 minutes show as 3
		// hours, and only the energy exhaustion marker is shown.
		stamina.SetRemainingCountTo(0);
		actions.ShowActionUI("FISHING", "Caught a fish!", 45, null);
		Assert.Equal("90 minutes", actions.actionTime.text);
		Assert.True(actions.showStaminaExhaustedModifier.activeSelf);

		energy.SetRemainingCountTo(0);
		actions.ShowActionUI("FISHING", "Caught a fish!", 90, null);
		Assert.Equal("3 hours", actions.actionTime.text);
		Assert.True(actions.showExhaustedModifier.activeSelf);
		Assert.False(actions.showStaminaExhaustedModifier.activeSelf);

		// A broken rod replaces the result text and shows 1 hour. A zero-minute action goes
		// straight to the result without a progress bar.
		Messenger.Broadcast("FishingRodBreaks");
		Assert.Equal("Come on... Fishing rod broke!", actions.actionResultText.text);
		Assert.Equal("1 hour", actions.actionTime.text);
		actions.ShowActionUI("BROKE", "Rod broke", 0, null);
		Assert.True(actions.ActionResultContainer.activeSelf);
		Assert.False(actions.progressbarContainer.activeSelf);
	}

	[Fact]
	public void RestingRecoversStaminaAndRestingUntilMorningEndsTheNight()
	{
		MultipleRemaining pad = null;
		RestHandler rest = null;
		Build(() => {
			pad = Count("Sleeping pad", 0);
			stamina.gameObject.AddComponent<ModifyStamina>().offGround = pad;
			rest = Add<RestHandler>();
			rest.DayMinutesRemaining = dayMinutes;
		});

		// Without a sleeping pad, a 3-hour rest is expected to take stamina from 50 to 67, written
		// as 50 + 20 - 3.
		rest.StartResting();
		Assert.Equal("3 hours", actions.actionTime.text);
		Assert.Equal(50 + 20 - 3, stamina.GetRemainingCount());

		// With a pad the gain is random, so the test checks only the range from 67 + 21 - 3 to 67
		// + 40 - 3.
		pad.SetRemainingCountTo(1);
		rest.StartResting();
		Assert.InRange(stamina.GetRemainingCount(), 67 + 21 - 3, 67 + 40 - 3);

		// From 900 minutes remaining, resting until morning crosses night, about-midnight and day
		// in that order. It ends at a full 1440 minutes on day 2 and leaves stamina at 85.
		dayMinutes.SetRemainingCountTo(900);
		Listen("NightBegins", "AboutMidNightBegins", "DayBegins");
		rest.RestUntilMorning();
		Assert.Equal("RESTING", actions.actionTitle.text);
		Assert.Equal(new[] { "NightBegins", "AboutMidNightBegins", "DayBegins" }, heard);
		Assert.Equal(1440, dayMinutes.GetRemainingCount());
		Assert.Equal(2, days.GetRemainingCount());
		Assert.Equal(100 - 15, stamina.GetRemainingCount());
	}

	[Fact]
	public void RainFallsAboutMidnightFromDayTwoFillsWhatCatchesItAndEndsWhileResting()
	{
		MultipleRemaining rain = null, rainwater = null, dew = null, collected = null, water = null;
		AudioSource rainAudio = null;
		RainAudioPlayer rainPlayer = null;
		GameObject raining = null;
		RestHandler rest = null;
		Build(() => {
			rain = Count("Rain", 0);
			rain.gameObject.AddComponent<RainModifier>().daysSurvived = days;
			rainAudio = rain.gameObject.AddComponent<AudioSource>();
			rainPlayer = rain.gameObject.AddComponent<RainAudioPlayer>();
			rainPlayer.itIsRainingGO = raining = Go("Raining", false);
			rainPlayer.rainVolume = 0.3f;
			rainwater = Count("Rain water", 0);
			rainwater.gameObject.AddComponent<IncreaseOnRain>().rain = rain;
			dew = Count("Morning dew", 0);
			dew.gameObject.AddComponent<MorningDewModifier>().oddsOfMorningDew = 100;
			MultipleRemaining raincatcher = Count("Raincatcher", 1);
			FillWithWater fill = raincatcher.gameObject.AddComponent<FillWithWater>();
			fill.rain = rain;
			fill.collectedRainwater = collected = Count("Collected rainwater", 0);
			water = Count("Water", 0);
			SumMultipleRemaining sum = water.gameObject.AddComponent<SumMultipleRemaining>();
			sum.a = rainwater;
			sum.b = collected;
			rest = Add<RestHandler>();
			rest.DayMinutesRemaining = dayMinutes;
		});

		// 900 minutes of day 1 bring no rain. 1080 more reach 540 minutes into day 2, and morning
		// dew is certain at odds of 100.
		actions.ShowActionUI("WAITING", string.Empty, 900, null);
		Assert.Equal(0, rain.GetRemainingCount());
		actions.ShowActionUI("WAITING", string.Empty, 1080, null);
		Assert.Equal(1, dew.GetRemainingCount());
		Assert.Equal(2, days.GetRemainingCount());

		// Seed 3 fixes the random draws, and 360 more minutes bring 328 rain. The next frame
		// starts the rain audio and shows the raining object.
		UnityEngine.Random.seed = 3;
		actions.ShowActionUI("WAITING", string.Empty, 360, null);
		Assert.Equal(328, rain.GetRemainingCount());
		Frame();
		Assert.True(rainAudio.isPlaying);
		Assert.True(raining.activeSelf);

		int puddles = rainwater.GetRemainingCount();
		// Resting until morning stops the rain and adds between 268 and 328 to the puddles,
		// written as 328 - 60 and 328. Waiting afterwards adds nothing.
		rest.RestUntilMorning();
		Assert.Equal(0, rain.GetRemainingCount());
		Assert.InRange(rainwater.GetRemainingCount(), puddles + 328 - 60, puddles + 328);
		puddles = rainwater.GetRemainingCount();
		actions.ShowActionUI("WAITING", string.Empty, 120, null);
		Assert.Equal(puddles, rainwater.GetRemainingCount());
		// The next frame fills the water collected by the raincatcher, and Water is expected to
		// equal the puddles plus the collected water.
		Frame();
		Assert.NotEqual(0, collected.GetRemainingCount());
		Assert.Equal(puddles + collected.GetRemainingCount(), water.GetRemainingCount());

		// Once the rain has stopped, the volume falls frame by frame. Within 300 frames, or 30
		// seconds, the audio stops and the raining object hides.
		float volume = rainAudio.volume;
		Frame();
		Assert.True(rainAudio.volume < volume);
		Frame(300);
		Assert.False(rainAudio.isPlaying);
		Assert.False(raining.activeSelf);
	}
}
