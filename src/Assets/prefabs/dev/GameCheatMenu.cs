/*
 * Shows a debug-build IMGUI overlay, once the game model is loaded, that lets a tester set the
 * bank balance, add progress in one step and claim boosters. Load and unload events from
 * GameManager toggle modelReady, and the layout is computed once in Start from the screen size.
 */
using UnityEngine;
using System;

public class GameCheatMenu : MonoBehaviour
{
	private bool modelReady;
	private bool toggleCheatMenu;
	private int height;
	private int width;
	private int elementheight;
	private int elementwidth;
	private int vStart;
	public string bankFieldString = "100000";
	public string progressString = "0";
	public bool ShowMenu = true;

	void Start()
	{
		// Sizes are captured once, so a later change of resolution does not resize the menu.
		height = Screen.height;
		width = Screen.width;
		vStart = height / 6;
		elementwidth = Screen.width/6;
		elementheight = height / 14;
		MonoBehaviourSingleton<GameManager>.Instance.GameModelLoaded += HandleGameModelLoaded;
		MonoBehaviourSingleton<GameManager>.Instance.GameModelUnloaded += HandleGameModelUnloaded;
	}

	private void HandleGameModelUnloaded(object sender, System.EventArgs e)
	{
		modelReady = false;
	}

	void HandleGameModelLoaded (object s, EventArgs a)
	{
		modelReady = true;
	}

	void OnGUI()
	{
		// All three gates must pass: the menu is enabled, the build is a debug build and a model
		// is loaded.
		if(!this.ShowMenu)
			return;
		if(!Debug.isDebugBuild)
			return;
		if (!modelReady)
			return;
		// The box spans down to the bottom of the screen when open and only two rows when
		// collapsed.
		GUI.Box(new Rect(10, vStart, width/2, (toggleCheatMenu ? height - vStart : elementheight * 2)), "Cheat Menu");
		if(GUI.Button(new Rect(10, vStart + elementheight, width/4, elementheight), (toggleCheatMenu ? "Hide" : "Open")))
		{
			toggleCheatMenu = !toggleCheatMenu;
		}

		if(!toggleCheatMenu)
			return;

		// frame four
		bankFieldString = GUI.TextField(new Rect (10, vStart + elementheight* 2, elementwidth, elementheight), bankFieldString);
		// Text that does not parse as an int is ignored and leaves the bank unchanged.
		if(GUI.Button(new Rect (20 + elementwidth, vStart + elementheight * 2, elementwidth, elementheight), "Set Bank Amount"))
		{
            int amount = 0;
            if (int.TryParse(bankFieldString, out amount)) 
            {
				MonoBehaviourSingleton<GameManager>.Instance.GameCore.Bank.SetFromCheat(this, amount);
			}
		}

		// FRAME 2

		progressString = GUI.TextField(new Rect (10, vStart + elementheight * 4, elementwidth, elementheight), progressString, 7);
		
		// The field above is limited to 7 characters, so the largest enterable delta is 9999999
		// and the smallest is -999999.
		if(GUI.Button(new Rect (20 + elementwidth, vStart + elementheight * 4, elementwidth, elementheight), "Set delta Progress"))
		{
			int added = 0;
			if (int.TryParse(progressString, out added))
			{
				MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.AddFromCheat(this, added);
			}
		}

		// FRAME 5
		if(GUI.Button(new Rect(10, vStart + elementheight * 6, elementwidth, elementheight), "Unlock all boosters"))
		{
			// Only boosters in the Unclaimable or Claimable state are claimed; boosters in any
			// other state are skipped.
			foreach(BoosterBase booster in MonoBehaviourSingleton<GameManager>.Instance.GameCore.GameActionElements.AllBoosters)
			{
				if(booster.State == BoosterBase.BoosterState.Unclaimable  || booster.State == BoosterBase.BoosterState.Claimable)
					booster.Claim();
			}
		}
	}
}
