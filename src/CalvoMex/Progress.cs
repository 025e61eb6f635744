/*
 * Tracks the progress counter that tools, boosts and a cheat raise. Each raise calls CheckGameEnd
 * before ProgressChanged, so listeners see the capped value. Reaching TargetProgress-1 fires
 * TargetProgressReached. Only CompleteManualGameEndProgress sets the exact target, and it does so
 * only during Ending once no manual clicks remain.
 */
using UnityEngine;
using System.Collections;

public class Progress {

	public event ProgressChangedDelegate ProgressChanged = delegate { };
	public delegate void ProgressChangedDelegate(ToolType toolType, int change, bool isManual = false);

	public event System.EventHandler TargetProgressReached = delegate {};

	public Progress(int currentProgress) {
		CurrentProgress = currentProgress;
	}

	public int CurrentProgress { get; private set; }

	public const int TargetProgress = 57000000;

	public void AddProgress(ToolType toolType, int progressEffect, bool isManual) {
		CurrentProgress += progressEffect;
		CheckGameEnd();
		ProgressChanged(toolType, progressEffect, isManual);
	}

	public IEnumerator ApplyBoost(ProgressOnceBoost boost) {
		// Waits out the pause first, then half a second, so the change is reported while the game
		// is running.
		while(GameManager.Instance.State == GameManager.GameState.Paused) {
			yield return null; //wait for game to launch so that notification is shown
		}
		yield return new WaitForSeconds(0.5f);
		CurrentProgress += boost.BonusProgress;
		CheckGameEnd();
		ProgressChanged(ToolType.ProgressBoost, boost.BonusProgress);
	}

	public void CompleteManualGameEndProgress(int remainingManualClicks) {
		if(GameManager.Instance.State == GameManager.GameState.Ending && remainingManualClicks <= 0) {
			CurrentProgress = TargetProgress;
		}
	}

	public void CheckGameEnd() {
		// For example, 56999990 plus 50 is capped to 56999999 and fires the event. Any later add
		// that keeps the value at the cap fires it again.
		if(CurrentProgress >= TargetProgress-1) {
			if(CurrentProgress > TargetProgress-1) {
				//overshot - cap just below the target instead
				CurrentProgress = TargetProgress-1;
			}
			TargetProgressReached(this, null);
		}
	}

	public void AddFromCheat (GameCheatMenu cheatMenu, int progressDelta) {
		// The delta may be negative, which lowers progress with no floor.
		CurrentProgress += progressDelta;
		CheckGameEnd();
		ProgressChanged(ToolType.Cheat, progressDelta);
	}

}
