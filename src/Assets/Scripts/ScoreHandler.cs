/*
 * Works out the current run's distance, days and ending from game counters, and keeps the best run
 * in PlayerPrefs. At start it wipes all PlayerPrefs when the stored reset marker is older than the
 * Version component's value. A run replaces the record when it travels further, or travels as far
 * in fewer days.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour {
	public MultipleRemaining daysSurvived;
	public MultipleRemaining milesFromSafety;
	public MultipleRemaining bodyheat;
	public MultipleRemaining hydration;

	public string gameOverReason = string.Empty;

	private const string RESETED_SCORES_IN_VERSION = "RESETED_SCORES_IN_VERSION";
	private const string ALLTIME_HIGHSCORE_MILES_TRAVELED = "ALLTIME_HIGHSCORE_MILES_TRAVELED";
	private const string ALLTIME_HIGHSCORE_GAMEOVER_REASON = "ALLTIME_HIGHSCORE_GAMEOVER_REASON";
	private const string ALLTIME_HIGHSCORE_DAYS_SURVIVED = "ALLTIME_HIGHSCORE_DAYS_SURVIVED";

	/// <summary>
	/// Stays 0 when no reset marker is stored, so the first launch always triggers a wipe once the
	/// version value is above 0.
	/// </summary>
	private int hasresetedscoreinversion = 0;

	/// <summary>
	/// These ending codes are stored with the highscore and read back as integers by the display
	/// code.
	/// </summary>
	private const int GAMEOVER_SURVIVED_BY_WALK_TO_SAFETY = 1;
	private const int GAMEOVER_PERISHED_BY_THIRST = 2;
	private const int GAMEOVER_PERISHED_BY_COLDNESS = 3;
	private const int GAMEOVER_SURVIVED_BY_GETTING_RESCUED = 4;
	private const int GAMEOVER_PERISHED_BY_GETTING_REALLY_SICK_DUE_WATER = 5;

	private Version version;

	void Start () {
		version = gameObject.GetComponent<Version>();
		if (version == null) {
			Debug.LogError("ScoreHandler is missing version info");
		}
		DeleteOldRecords();
	}

	/// <summary>
	/// DeleteAll clears every PlayerPrefs key, including settings and save flags, not only scores.
	/// For example, a stored 1 with a version value of 2 wipes everything and then stores 2. This
	/// needs the Version component, or it throws.
	/// </summary>
	void DeleteOldRecords () {
		if (PlayerPrefs.HasKey(RESETED_SCORES_IN_VERSION)) {
			hasresetedscoreinversion = PlayerPrefs.GetInt(RESETED_SCORES_IN_VERSION);
		}
		if (hasresetedscoreinversion < version.GetVersionWhereScoreMustBeReseted()) {
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt(RESETED_SCORES_IN_VERSION, version.GetVersionWhereScoreMustBeReseted());
		}
	}

	/// <summary>
	/// Only exactly zero miles remaining counts as a win here.
	/// </summary>
	public bool GetWonCurrentGame () {
		if (milesFromSafety.GetRemainingCount() == 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// For example, a record of 40 miles in 6 days is replaced by 40 miles in 5 days or by 41 miles
	/// in any time. A first run of 0 miles sets no record, because 0 days is never below 0.
	/// </summary>
	public bool UpdateHighScore () {
        if (getCurrentGameTraveled() > getAlltimeTraveled()) {
			// this is new all time high score! Hoooray!
			setAlltimeTraveled(getCurrentGameTraveled());
			setAlltimeDaysSurvived(getCurrentGameDaysSurvived());
			setAlltimeHighscoreGameOverReason(getCurrentGameOverReason());
			return true;
		}
        if (getCurrentGameTraveled() == getAlltimeTraveled() &&
				getCurrentGameDaysSurvived() < getAlltimeDaysSurvived()) {
			// this is new all time high score for shortest time to finish! yey!
			setAlltimeTraveled(getCurrentGameTraveled());
			setAlltimeDaysSurvived(getCurrentGameDaysSurvived());
			setAlltimeHighscoreGameOverReason(getCurrentGameOverReason());
			return true;
		}
		return false;
	}

	/// <summary>
	/// Either key alone counts as having a highscore.
	/// </summary>
	public bool HasHighscore () {
        if (PlayerPrefs.HasKey(ALLTIME_HIGHSCORE_MILES_TRAVELED)) {
			return true;
		}
		if (PlayerPrefs.HasKey(ALLTIME_HIGHSCORE_DAYS_SURVIVED)) {
			return true;
		}
		return false;
	}

    public void setAlltimeTraveled (int miles) {
		PlayerPrefs.SetInt(ALLTIME_HIGHSCORE_MILES_TRAVELED, miles);
	}

	public int getAlltimeTraveled () {
        if (PlayerPrefs.HasKey(ALLTIME_HIGHSCORE_MILES_TRAVELED)) {
			return PlayerPrefs.GetInt(ALLTIME_HIGHSCORE_MILES_TRAVELED);
		}
		return 0;
	}

	public void setAlltimeDaysSurvived (int days) {
		PlayerPrefs.SetInt(ALLTIME_HIGHSCORE_DAYS_SURVIVED, days);
	}

	public int getAlltimeDaysSurvived () {
		if (PlayerPrefs.HasKey(ALLTIME_HIGHSCORE_DAYS_SURVIVED)) {
			return PlayerPrefs.GetInt(ALLTIME_HIGHSCORE_DAYS_SURVIVED);
		}
		return 0;
	}
	
	public int getAlltimeHighscoreGameOverReason () {
        if (PlayerPrefs.HasKey(ALLTIME_HIGHSCORE_GAMEOVER_REASON)) {
			return PlayerPrefs.GetInt(ALLTIME_HIGHSCORE_GAMEOVER_REASON);
		}
		return 0;
	}

	public void setAlltimeHighscoreGameOverReason (int reason) {
		PlayerPrefs.SetInt(ALLTIME_HIGHSCORE_GAMEOVER_REASON, reason);
	}

	/// <summary>
	/// For example, a maximum of 50 and 12 remaining gives 38 miles traveled.
	/// </summary>
	public int getCurrentGameTraveled () {
		return milesFromSafety.GetRemainingMax() - milesFromSafety.GetRemainingCount();
    }

	public int getCurrentGameDaysSurvived () {
		return daysSurvived.GetRemainingCount();
    }

    /// <summary>
    /// Checks run in priority order, so reaching safety wins over thirst or cold on the same turn.
    /// Codes 4 and 5 are never returned here, and 0 means no ending applies.
    /// </summary>
    public int getCurrentGameOverReason () {
		// SURVIVED!
        if (milesFromSafety.GetRemainingCount() <= 0) {
			return GAMEOVER_SURVIVED_BY_WALK_TO_SAFETY;
		}
		// perished by thirst
		if (hydration.GetRemainingCount() <= 0) {
			return GAMEOVER_PERISHED_BY_THIRST;
		}
		// perished by coldness
		if (bodyheat.GetRemainingCount() <= 0) {
			return GAMEOVER_PERISHED_BY_COLDNESS;
		}
		return 0;
	}

}
