/*
 * Shows a debug-build IMGUI overlay that edits saved PlayerPrefs directly. Deleting all prefs is
 * always offered, and the game state is then recomputed from GlobalSettings. Saved progress,
 * tutorial state and booster states can only be written while the game is user- or app-suspended.
 */
using UnityEngine;
using System;

/// <summary>
/// Save manipulate cheat. also contains place for cheats to set api state
/// </summary>
public class SaveManipulateCheatMenu : MonoBehaviour {

	int height;
	int elementheight;
	int elementwidth;
	int vStart;
	
	string progressString = "100000";

	public bool ShowMenu = true;

	void Start()
	{
		height = Screen.height;
		vStart = height / 6;
		// Buttons are a quarter of the screen wide and a fourteenth of its height, laid out from
		// one sixth down.
		elementwidth = Screen.width/4;
		elementheight = height / 14;
	}
	void OnGUI()
	{
		if(!this.ShowMenu)
			return;
		if(!Debug.isDebugBuild)
			return;

		//save reset
		
		if(GUI.Button(new Rect (10, vStart -10 , elementwidth, elementheight), "delete all playerprefs"))
		{
			PlayerPrefs.DeleteAll();
			// After the wipe, the state is derived again so that the game reflects the emptied
			// save.
			MonoBehaviourSingleton<GameManager>.Instance.State = GlobalSettings.GetGameState();
		}

		// The editing buttons appear only in the two suspended states.
		if(MonoBehaviourSingleton<GameManager>.Instance.State == GameManager.GameState.UserSuspended ||
		   MonoBehaviourSingleton<GameManager>.Instance.State == GameManager.GameState.AppSuspended)
		{
			//set progress
			progressString = GUI.TextField(new Rect (10, vStart + elementheight, elementwidth, elementheight), progressString);
			if(GUI.Button(new Rect (10, vStart + elementheight * 2, elementwidth, elementheight), "Set Saved Progress"))
			{
				int progress = 0;
				if (int.TryParse(progressString, out progress))
				{
					// Text that does not parse is ignored; valid text overwrites the saved
					// progress key.
					PlayerPrefs.SetInt("pk_progress", progress);
				}
			}
			
			//tut set
			if(GUI.Button(new Rect (10, vStart + elementheight * 4, elementwidth, elementheight), "set tutorial start"))
			{
				PlayerPrefs.SetInt("TUTORIAL_STATE", (int)TutorialManager.TutorialState.Started);
				// Starting the tutorial also zeroes the stored old bank balance.
				PlayerPrefs.SetInt("TUTORIAL_OLD_BANK_BALANCE", 0);
			}
			if(GUI.Button(new Rect (10, vStart + elementheight * 5, elementwidth, elementheight), "set tutorial done"))
			{
				PlayerPrefs.SetInt("TUTORIAL_STATE", (int)TutorialManager.TutorialState.Finished);
			}
			
			//booster set
			if(GUI.Button(new Rect(10, vStart + elementheight * 7, elementwidth, elementheight), "unlock all boosters"))
			{
				// Writes Spent to the keys pk_booster0 through pk_booster14, which are 15 keys.
				for(int i = 0; i < 15; i++)
				{
					PlayerPrefs.SetInt("pk_booster" + i, (int)BoosterBase.BoosterState.Spent);
				}
			}
		}
	}
}
