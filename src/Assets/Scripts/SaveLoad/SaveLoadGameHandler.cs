/*
 * Coordinates saving and loading for one scenario slot by broadcasting "SaveGame" and "LoadGame"
 * with the slot number, and keeps a per-slot "savegameexists" flag in PlayerPrefs. After the first
 * frame it either loads or broadcasts "StartedNewGame". It then saves on a fixed timer, when
 * quitting to the main menu, and on request, until GameEnded clears the flag and turns saving off.
 */
using UnityEngine;

public class SaveLoadGameHandler : MonoBehaviour {

    public bool autoSaveIsEnabled = true;
    public int scenarioSaveSlot = 0;
    public float secondsBetweenAutoSaves = 30;

    public float nextAutoSaveTime;
    bool firstFrameCompleted;

    private void OnEnable()
    {
        Messenger.AddListener("QuittingBackToMainMenu", OnQuittingBackToMainMenu);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("QuittingBackToMainMenu", OnQuittingBackToMainMenu);
    }

    private void OnQuittingBackToMainMenu()
    {
        SaveGame();
    }

    // Use this for initialization
    void Start () {

        nextAutoSaveTime = Time.time + secondsBetweenAutoSaves;

        if(scenarioSaveSlot == 0)
        {
            Debug.LogError("Scenario save slot cannot be 0. Each scenario must have unique number. That's where all the data is stored. For example the first forest scenario uses number one: 1");
        }
    }

    void LateUpdate()
    {
        // This runs in LateUpdate of the first frame, so listeners added in other components'
        // OnEnable and Start are in place before the load or new-game message goes out.
        if(firstFrameCompleted == false)
        {
            firstFrameCompleted = true;

            if (SaveGameExists())
            {
                LoadGame();
            }
            else
            {
                StartNewGame();
            }
        }
    }

    void StartNewGame()
    {
        Messenger.Broadcast("StartedNewGame");
    }

    public bool SaveGameExists()
    {
        // Slot 1 gives the key "scenario_1_savegameexists"; only a stored value of 1 counts as an
        // existing save.
        string key = "scenario_" + scenarioSaveSlot.ToString() + "_savegameexists";
        if(PlayerPrefs.HasKey(key) == false)
        {
            return false;
        }

        int val = PlayerPrefs.GetInt(key);
        if (val == 1)
        {
            return true;
        }

        return false;
    }

    public void GameEnded()
    {
        // Turning autoSaveIsEnabled off also blocks SaveGame, so quitting after the game ends does
        // not set the flag back to 1.
        autoSaveIsEnabled = false;
        string key = "scenario_" + scenarioSaveSlot.ToString() + "_savegameexists";
        PlayerPrefs.SetInt(key, 0);
    }

    public void SaveWhenGoingToQuitScreen()
    {
        SaveGame();
    }

    // Update is called once per frame
    void Update () {

        if(autoSaveIsEnabled == false)
        {
            return;
        }

        if (Time.time > nextAutoSaveTime)
        {
            // Adding to the previous target rather than to Time.time keeps saves on a fixed grid;
            // after a long stall, several frames in a row each save until the target catches up.
            nextAutoSaveTime = nextAutoSaveTime + secondsBetweenAutoSaves;
            SaveGame();
        }
    }

    void SaveGame()
    {
        if (autoSaveIsEnabled == false)
        {
            return;
        }

        string key = "scenario_" + scenarioSaveSlot.ToString() + "_savegameexists";

        Messenger<int>.Broadcast("SaveGame", scenarioSaveSlot);
        // The flag is set after the broadcast, so it marks a save only once the listeners have
        // been told to write.
        PlayerPrefs.SetInt(key, 1);
    }

    void LoadGame()
    {
        Messenger<int>.Broadcast("LoadGame", scenarioSaveSlot);
        
    }
}
