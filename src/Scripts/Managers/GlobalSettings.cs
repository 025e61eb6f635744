using UnityEngine;
using System;

/*! \file 
 */
/*! \brief Stores the game state, sound settings and saved game values in the player preferences.
 * */
public class GlobalSettings{
    
    private static string pk_vr_tutorial = "pk_vr_tutorial";
    private static string pk_gamestate = "pk_gamestate";
    private static string pk_bank = "pk_bank";
    private static string pk_progress = "pk_progress";
    private static string[] pk_tool_quantity = { "pk_tool_quantity_1", "pk_tool_quantity_2", "pk_tool_quantity_3", "pk_tool_quantity_4"};
    private static string pk_booster = "pk_booster";
    private static string pk_savetime = "pk_save_timestamp";
    private static string pk_soundMuted  = "pk_soundMuted";
    private static string pk_milestone = "pk_milestone";
    private static string pk_notification_amount = "pk_notification_amount";

    /// <summary>
    /// This is the in-memory copy of the setting. LoadSoundSettings fills it and SaveSoundSettings
    /// writes it out.
    /// </summary>
    public static bool SoundIsMuted = false;
    public static int NotificationAmount = 0;
    
    /*! \brief Load the saved game state. */
	public static GameManager.GameState GetGameState()
    {
        // A missing key reads as 0, so a fresh install gets the GameState value 0.
        return (GameManager.GameState)PlayerPrefs.GetInt(pk_gamestate, 0);  // Starts at count zero.
    }
    
    /*! \brief Save the game state.*/
    public static void SaveGameState(GameManager.GameState gameState)
    {
        PlayerPrefs.SetInt(pk_gamestate, (int)gameState);
    }
    
    /*! \brief Time of the last save, or now if there is none.
    */
    public static DateTime GetLastSaveTime()
    {
        // With no stored timestamp this returns now, so the elapsed time since the last save is
        // about zero.
        DateTime lastSave = DateTime.Now;
        if (PlayerPrefs.HasKey(pk_savetime)){
            var savetimeStr = PlayerPrefs.GetString(pk_savetime);
            // The value is DateTime.Now ticks as written by EasySave. long.Parse throws if the
            // stored string is not an integer.
            lastSave = new DateTime(long.Parse(savetimeStr));
        }
        return lastSave;
    }
    
    /*! \brief Whether the VR tutorial has been completed.
        */
    public static bool VRTutorialCompleted
    {
        get
        {
            return GetPlayerPrefBool(pk_vr_tutorial);
        }
        set
        {
            SetPlayerPrefBool(pk_vr_tutorial, value);
        }
    }
    
    /*! \brief Save the sound muted setting.
        */
    public static void SaveSoundSettings()
    {
        SetPlayerPrefBool(pk_soundMuted, SoundIsMuted);
    }
    
    /*! \brief Load the sound muted setting.
        * \return Whether sound is muted.
        */
    public static bool LoadSoundSettings()
    {
        SoundIsMuted = GetPlayerPrefBool(pk_soundMuted);        
        return SoundIsMuted;
    }
	
    /*! \brief Store a boolean as an integer player preference.
        * \param[in] key The preference key.
        * \param[in] boolean The value.
    */
    private static void SetPlayerPrefBool(string key, bool boolean)
    {
		// Yes/no logic.
        int n = 0;
        if (boolean)
            n = 1;
        PlayerPrefs.SetInt(key, n);
    }

    /*! \brief Read a boolean stored as an integer player preference.
        * \param[in] key The preference key. */
    private static bool GetPlayerPrefBool(string key){
        // Only a stored 1 reads as true, and a missing key reads as false.
        return (PlayerPrefs.GetInt(key, 0) == 1);
    }

    /// <summary>
    /// Milestones are not written here; they are stored through SaveMilestoneClaimed.
    /// </summary>
    public static void EasySave(GameCore core)
    {
        // Ticks are stored as a string because PlayerPrefs has no 64-bit integer setter.
        var ticks = System.DateTime.Now.Ticks;
        var savetime = ticks.ToString();

        // time stamp changes as the game runs
        PlayerPrefs.SetString(pk_savetime, savetime);  // this is a PlayerPref!!

        // save the bank and progress value only
        PlayerPrefs.SetInt(pk_bank, core.Bank.Amount);
        PlayerPrefs.SetInt(pk_progress, core.Progress.CurrentProgress);

        // save tool quantity
        for (int i = 0; i<pk_tool_quantity.Length; i++)
        {
            // Tools must hold at least as many entries as pk_tool_quantity, or the index throws.
            PlayerPrefs.SetInt(pk_tool_quantity[i], core.GameActionElements.Tools[i].Quantity);
        }
        
        // save boosters
        for (int b = 0; b < core.GameActionElements.AllBoosters.Count; b++)
        {
            // Keys are pk_booster plus the index, such as "pk_booster0". AllBoosters must keep the
            // same order between save and load.
            PlayerPrefs.SetInt(pk_booster + b.ToString(), (int)core.GameActionElements.AllBoosters[b].State);
        }
    }

    /// <summary>
    /// Progress is created before Bank because the Bank constructor takes core.Progress.
    /// </summary>
    public static void EasyLoad(GameCore core)
    {
        // progress first
        core.Progress = new Progress( PlayerPrefs.GetInt(pk_progress));

        // then bank
        core.Bank = new Bank(core.Progress, PlayerPrefs.GetInt(pk_bank));
        
        // then tools
        for (int i = 0; i < pk_tool_quantity.Length; i++)
        {
            // A missing key yields 0, so unsaved tools reset to zero.
            var amount = PlayerPrefs.GetInt(pk_tool_quantity[i], 0);
            core.GameActionElements.Tools[i].Quantity = amount;
        }
        
        // then boosters
        for (int b = 0; b < core.GameActionElements.AllBoosters.Count; b++)
        {
            // A missing key reads as 0 and is cast to BoosterState value 0.
            core.GameActionElements.AllBoosters[b].State = (BoosterBase.BoosterState)PlayerPrefs.GetInt(pk_booster + b.ToString());
        }

        // and no milestones since there is nothing saved

    }

    /*! \brief Save whether a milestone has been claimed.
	*/
    public static void SaveMilestoneClaimed(int milestoneIndex, bool claimed)
    {
        // There is one key per milestone index, such as "pk_milestone3".
        SetPlayerPrefBool(pk_milestone + milestoneIndex.ToString(), claimed);
    }

    /*!\brief Load whether a milestone has been claimed.
    */
    public static bool LoadMilestoneClaimed(int milestoneIndex)
    {
        return GetPlayerPrefBool(pk_milestone + milestoneIndex.ToString());
    }

    /*!\brief Save the amount of notifications.
	*/
    public static void SaveNotificationAmount(int amount)
    {
        PlayerPrefs.SetInt(pk_notification_amount, amount);
        // Keeps the static field equal to the stored value.
        GlobalSettings.NotificationAmount = amount;
    }

    /*!\brief Load the amount of notifications.
		*/    
    public static int LoadNotificationAmount()
    {
        // A missing key reads as 0.
        GlobalSettings.NotificationAmount = PlayerPrefs.GetInt(pk_notification_amount);                
        return NotificationAmount;
    }




}
