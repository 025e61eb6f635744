using UnityEngine;
using System.Collections;

/// <summary>
/// Manager for the tutorial levels
/// </summary>
public class TutorialManager : MonoBehaviour {
    /// <summary>
    /// game state for tutorial process
    /// </summary>
    public enum TutorialState {
        /// <summary>
        /// The numeric values are saved under TUTORIAL_STATE, so reordering or inserting members
        /// changes which step a saved game resumes into.
        /// </summary>
        Started,        // just started, nothing done yet
        ExplainDigging, // standing with the miner, explains the basic tutorial
        ExplainBank,    // explains banking
        WaitForBuyTool, // waiting for the player to buy a tool
        ExplainBuyTool, // explaining how to buy a tool
        WaitForCumulate,    // waiting for the player to buy the cumulation booster (the crossbow)
        ExplainCumulateTool,// explaining how to buy the crossbow
        WaitForCristal, // waiting for the first cristal
        ExplainCristal, // explaining how to click the cristal
        Finished }; // finished the tut, yay!

    /// <summary>
    /// Shared by every dialog's open and close tween.
    /// </summary>
    private const float TutorialDialogOpenTweenTime = 0.7f;

    public RectTransform ExplainDigging;            // dialog object

    public ToolView exampleToolView;                // tool view to highlight (first usable tool)
    public RectTransform ExplainCumulateTool;       // dialog to ecplain tool cumulation
    public RectTransform ExplainBuyTool;            // dialog to explain tool buying

    public RectTransform ExplainCristal;            // dialog to explain crystals

    public RectTransform ExplainBank;       // dialog to explain banking

    TutorialState State;                    // current tut state
    /// <summary>
    /// Saved together with the state, so the drop check in BankAccountChanged still works after a
    /// restart.
    /// </summary>
    int oldBankBalance;                     // old bank balance to check bank balance changes
    /// <summary>
    /// Set to 0 after the first InitState, so later model loads skip the one second delay.
    /// </summary>
    float startToFirstTutorialWait = 1f;    // wait after tutorial start (false stars) (only at the start)

	// Use this for initialization
	void Start () {
        // get tutorial state
        State = (TutorialState)PlayerPrefs.GetInt("TUTORIAL_STATE", (int)TutorialState.Started);
        // get last bank balance
        oldBankBalance = PlayerPrefs.GetInt("TUTORIAL_OLD_BANK_BALANCE", 0);

        // hide all dialogs
        ExplainDigging.localScale = Vector3.zero;
        // ExplainDigging is already zero here, so this call skips it.
        ScaleAllDialogs(0);

        // set up game manager events
        MonoBehaviourSingleton<GameManager>.Instance.GameModelLoaded += new System.EventHandler(Instance_GameModelLoaded);
	}

    /// <summary>
    /// fires when the game model was loaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void Instance_GameModelLoaded(object sender, System.EventArgs e)
    {
        // start the state initilisation
        StartCoroutine(InitState());
    }

    /// <summary>
    /// inbitilaises the tutorial state
    /// </summary>
    /// <returns></returns>
    IEnumerator InitState()
    {
        // wait
        yield return new WaitForSeconds(startToFirstTutorialWait);
        // wait not again
        startToFirstTutorialWait = 0;

        // also wait for running gameplay
        while (MonoBehaviourSingleton<GameManager>.Instance.State != GameManager.GameState.Running)
            yield return null;

        // start state machine
        switch (State)
        {
            // A fresh game and a saved ExplainDigging state both open the digging dialog again.
            // Finished has no case, so nothing is shown.
            case TutorialState.Started:     // new game
            case TutorialState.ExplainDigging:
                ShowDiggingTutorial();
                break;

            case TutorialState.ExplainBank:
                ShowBankTutorial();
                break;

            // Waiting states only subscribe. The next dialog appears on the next bank change, not
            // at load, even if the tool is already affordable.
            case TutorialState.WaitForBuyTool:      // wait for the first tool to buy
                MonoBehaviourSingleton<GameManager>.Instance.GameCore.Bank.BankAmountChanged += new Bank.BankAmountChangedDelegate(BankAccountChanged);
                break;

            // Explain states reopen their dialog and also listen, so the drop in balance that ends
            // them is still seen.
            case TutorialState.ExplainBuyTool:  // first tool buy available
                MonoBehaviourSingleton<GameManager>.Instance.GameCore.Bank.BankAmountChanged += new Bank.BankAmountChangedDelegate(BankAccountChanged);
                ShowBuyTutorial();
                break;

            case TutorialState.WaitForCumulate:     // first tool has been bought --> wait for the cumulation tool
                MonoBehaviourSingleton<GameManager>.Instance.GameCore.Bank.BankAmountChanged += new Bank.BankAmountChangedDelegate(BankAccountChanged);
                break;

            case TutorialState.ExplainCumulateTool: // cumulation now available
                MonoBehaviourSingleton<GameManager>.Instance.GameCore.Bank.BankAmountChanged += new Bank.BankAmountChangedDelegate(BankAccountChanged);
                ShowCumulateTutorial();
                break;

            case TutorialState.WaitForCristal:  // waiting for the first cristal
                MonoBehaviourSingleton<GameManager>.Instance.GameCore.GameActionElements.NewUnclaimedBooster += new System.EventHandler(NewCristal);
                break;

            // A saved crystal explanation is not reopened. The hide without animation moves the
            // state back to WaitForCristal and waits for a new crystal, and its bank unsubscribe
            // does nothing here.
            case TutorialState.ExplainCristal:  // just a cristal was created, explain it!
                HideCumulateTutorial(false);
                break;
        }

    }
    

    /// <summary>
    /// fires on destruction of this class element
    /// </summary>
    void OnDestroy()
    {
        // Every handler this class can add is removed whatever the state; removing one that was
        // never added does nothing.
        GameManager GM = MonoBehaviourSingleton<GameManager>.Instance;
        if (GM != null)
        {
            // deregister events
            GM.GameModelLoaded -= new System.EventHandler(Instance_GameModelLoaded);
            GameCore GC = GM.GameCore;
            if (GC != null)
            {
                if (GC.Progress != null)
                {
                    GC.Progress.ProgressChanged -= new Progress.ProgressChangedDelegate(ProgressChanged);
                    GC.Progress.ProgressChanged -= new Progress.ProgressChangedDelegate(ProgressChangedBanking);
                }

                if (GC.Bank != null)
                    GC.Bank.BankAmountChanged -= new Bank.BankAmountChangedDelegate(BankAccountChanged);

                if (GC.GameActionElements != null)
                {
                    GC.GameActionElements.NewUnclaimedBooster -= new System.EventHandler(NewCristal);
                    // Only an existing booster can hold the CrystalClaimed handler.
                    if (GC.GameActionElements.UnclaimedBooster != null)
                        GC.GameActionElements.UnclaimedBooster.BoosterClaimed -= new System.EventHandler(CrystalClaimed);
                }
            }
        }
    }

    /// <summary>
    /// saves the tutorial state and bank amount for continueing the tutorial
    /// </summary>
    void Save()
    {
        // Stored as the enum's int value; see TutorialState.
        PlayerPrefs.SetInt("TUTORIAL_STATE", (int)State);
        PlayerPrefs.SetInt("TUTORIAL_OLD_BANK_BALANCE", oldBankBalance);
    }


    /*********** DIGGNIG TUTORIAL ***********/

    /// <summary>
    /// show the digging tutorial (explain the basics)
    /// </summary>
    void ShowDiggingTutorial()
    {
        // Saved before the dialog opens, so a restart during the open tween resumes at this step.
        State = TutorialState.ExplainDigging;

        // listen to progress events to hide the tutorial after the miner showed enough
        MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.ProgressChanged += new Progress.ProgressChangedDelegate(ProgressChanged);
        // save state
        Save();

        // show the dialog
        ExplainDigging.gameObject.SetActive(true);
        // iTween calls the onupdate method by name on this game object, so renaming
        // ScaleDiggingDialog stops the dialog from scaling without any error.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", TutorialDialogOpenTweenTime, "easetype", iTween.EaseType.easeOutExpo, "onupdate", "ScaleDiggingDialog"));
    }

    /// <summary>
    /// hide the digging tutorial
    /// </summary>
    /// <param name="animated">hide with animation?</param>
    void HideDiggingTutorial(bool animated)
    {
        // hide the dialog
        if (animated)
            iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", TutorialDialogOpenTweenTime, "easetype", iTween.EaseType.easeInExpo, "onupdate", "ScaleDiggingDialog"));
        else
            ScaleDiggingDialog(0);

        // remove event
        MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.ProgressChanged -= new Progress.ProgressChangedDelegate(ProgressChanged);
        // save state
        Save();

        // start the bank rulz explanation
        ShowBankTutorial();
    }

    /*********** DIGGING TUTORIAL END ***********/





    /*********** BANKING TUTORIAL ***********/

    /// <summary>
    /// shows the banking tutorial
    /// </summary>
    void ShowBankTutorial()
    {
        // Reached from the digging hide and from InitState on resume; the dialog closes once
        // progress passes 9.
        State = TutorialState.ExplainBank;

        // listen to progress events to hide the tutorial after the miner showed enough
        MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.ProgressChanged += new Progress.ProgressChangedDelegate(ProgressChangedBanking);
        // save state
        Save();

        ExplainBank.gameObject.SetActive(true);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", TutorialDialogOpenTweenTime, "easetype", iTween.EaseType.easeOutExpo, "onupdate", "ScaleBankDialog"));
    }

    /// <summary>
    /// hides the banking tutorial
    /// </summary>
    /// <param name="animated"></param>
    void HideBankTutorial(bool animated)
    {
        // hide dialog
        if (animated)
            iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", TutorialDialogOpenTweenTime, "easetype", iTween.EaseType.easeInExpo, "onupdate", "ScaleBankDialog"));
        else
            ScaleBankDialog(0);

        // remove event
        MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.ProgressChanged -= new Progress.ProgressChangedDelegate(ProgressChangedBanking);

        State = TutorialState.WaitForBuyTool;
        // The balance is taken as the waiting state begins, as the base for the purchase check.
        oldBankBalance = MonoBehaviourSingleton<GameManager>.Instance.GameCore.Bank.Amount;
        // save state
        Save();

        // wait for tool buy finished
        MonoBehaviourSingleton<GameManager>.Instance.GameCore.Bank.BankAmountChanged += new Bank.BankAmountChangedDelegate(BankAccountChanged);
    }

    /*********** BANKING TUTORIAL END ***********/






    /*********** BUY TUTORIAL ***********/

    /// <summary>
    /// shows the buy tutorial
    /// </summary>
    void ShowBuyTutorial()
    {
        // show the tool
        if(!exampleToolView.stateAnimator.GetBool("FoldoutOpen"))
        {
            // The fold-out is opened through its button only when the animator reports it closed,
            // and showingTutorial is set only in that case.
            exampleToolView.toolFoldOut.onClick.Invoke();
            exampleToolView.showingTutorial = true;
        }


        State = TutorialState.ExplainBuyTool;
        // save state
        Save();

        ExplainBuyTool.gameObject.SetActive(true);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", TutorialDialogOpenTweenTime, "easetype", iTween.EaseType.easeOutExpo, "onupdate", "ScaleBuyingDialog"));
    }

    /// <summary>
    /// hides the buying tutorial
    /// </summary>
    /// <param name="animated"></param>
    void HideBuyTutorial(bool animated)
    {
        if (animated)       // hid dialog
            iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", TutorialDialogOpenTweenTime, "easetype", iTween.EaseType.easeInExpo, "onupdate", "ScaleBuyingDialog"));
        else
            ScaleBuyingDialog(0);

        // hide tool view (set back to init state)
        exampleToolView.showingTutorial = false;

        // The bank handler stays subscribed, since WaitForCumulate also reacts to bank changes.
        State = TutorialState.WaitForCumulate;
        // save state
        Save();
    }

    /*********** BUY TUTORIAL END ***********/




    /*********** CUMULATION TUTORIAL ***********/

    /// <summary>
    /// shows the tool cumulation tutorial
    /// </summary>
    void ShowCumulateTutorial()
    {
        // show the tool
        if (!exampleToolView.stateAnimator.GetBool("FoldoutOpen"))
        {
            exampleToolView.toolFoldOut.onClick.Invoke();
            exampleToolView.showingTutorial = true;
        }


        State = TutorialState.ExplainCumulateTool;
        // save state
        Save();

        // show dialog
        ExplainCumulateTool.gameObject.SetActive(true);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", TutorialDialogOpenTweenTime, "easetype", iTween.EaseType.easeOutExpo, "onupdate", "ScaleCumulateDialog"));
    }

    /// <summary>
    /// hides the cumulation tutorial
    /// </summary>
    /// <param name="animated"></param>
    void HideCumulateTutorial(bool animated)
    {
        // hide dialog
        if (animated)
            iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", TutorialDialogOpenTweenTime, "easetype", iTween.EaseType.easeInExpo, "onupdate", "ScaleCumulateDialog"));
        else
            ScaleCumulateDialog(0);

        // remove event
        MonoBehaviourSingleton<GameManager>.Instance.GameCore.Bank.BankAmountChanged -= new Bank.BankAmountChangedDelegate(BankAccountChanged);

        // hide tool view (set back to init state)
        exampleToolView.showingTutorial = false;

        // The bank handler was removed above; from here only a new crystal advances the tutorial.
        State = TutorialState.WaitForCristal;
        // save state
        Save();

        // wait for cristal
        MonoBehaviourSingleton<GameManager>.Instance.GameCore.GameActionElements.NewUnclaimedBooster += new System.EventHandler(NewCristal);
    }

    /*********** CUMULATION TUTORIAL END ***********/



    /*********** CRYSTAL TUTORIAL ***********/

    /// <summary>
    /// shows the crystal tutorial
    /// </summary>
    IEnumerator ShowCristalTutorial()
    {
        // remove event handler
        MonoBehaviourSingleton<GameManager>.Instance.GameCore.GameActionElements.NewUnclaimedBooster -= new System.EventHandler(NewCristal);

        // Saved before the wait, so a restart during it lands in the ExplainCristal case of
        // InitState.
        State = TutorialState.ExplainCristal;
        // save state
        Save();

        // activeInHierarchy also requires every parent to be active, so the loop waits frames
        // until the dialog can show. The booster claim handler is only added after that.
        ExplainCristal.gameObject.SetActive(true);

        // wait for it to be active
        while (!ExplainCristal.gameObject.activeInHierarchy)
            yield return null;

        // show dialog
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "delay", 1f, "time", TutorialDialogOpenTweenTime, "easetype", iTween.EaseType.easeOutExpo, "onupdate", "ScaleCrystalDialog"));

        // wait for crystal to be removed
        MonoBehaviourSingleton<GameManager>.Instance.GameCore.GameActionElements.UnclaimedBooster.BoosterClaimed += new System.EventHandler(CrystalClaimed);
    }

    /// <summary>
    /// hides the crystal tutorial
    /// </summary>
    /// <param name="animated"></param>
    void HideCristalTutorial(bool animated)
    {
        // hide dialog
        if (animated)
            iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", TutorialDialogOpenTweenTime, "easetype", iTween.EaseType.easeInExpo, "onupdate", "ScaleCrystalDialog"));
        else
            ScaleCrystalDialog(0);

        // remove event
        MonoBehaviourSingleton<GameManager>.Instance.GameCore.GameActionElements.UnclaimedBooster.BoosterClaimed -= new System.EventHandler(CrystalClaimed);

        // Finished has no case in InitState, so a completed tutorial stays hidden after restarts.
        State = TutorialState.Finished;
        // save state
        Save();
    }

    /*********** CRYSTAL TUTORIAL END ***********/



    /// <summary>
    /// fires when the bank balance changed
    /// </summary>
    /// <param name="changeType"></param>
    void BankAccountChanged(Bank.ChangeType changeType)
    {
        // get current bank balance
        int newBankBalance = MonoBehaviourSingleton<GameManager>.Instance.GameCore.Bank.Amount;

        // oldBankBalance is replaced after the switch on every event, so a drop is measured
        // against the previous event's balance. For example, going from 50 to 30 closes an explain
        // dialog.
        switch (State)
        {
            case TutorialState.WaitForBuyTool:      // wait for tool buy available

                if (CheckBuyAvailable())
                    ShowBuyTutorial();
                break;

            case TutorialState.ExplainBuyTool:     // wait for first tool buy finish

                // Any decrease counts as the purchase, whatever the amount was spent on.
                if (newBankBalance < oldBankBalance)
                    HideBuyTutorial(true);

                break;
            case TutorialState.WaitForCumulate:     // bank account reduced - lets wait for cumulate

                // The same first-tool price gates both this step and the buy step.
                if (CheckBuyAvailable())
                    ShowCumulateTutorial();
                break;

            case TutorialState.ExplainCumulateTool:

                if (newBankBalance < oldBankBalance)
                    HideCumulateTutorial(true);

                break;
        }


        // continue
        oldBankBalance = newBankBalance;
    }

    /// <summary>
    /// progress event handler for the digging part
    /// </summary>
    /// <param name="toolType"></param>
    /// <param name="change"></param>
    /// <param name="isManual"></param>
    void ProgressChanged(ToolType toolType, int change, bool isManual)
    {
        // The arguments are ignored; only the total progress counts.
        CheckDiggingProgress();
    }

    /// <summary>
    /// progress event handler for the banking part
    /// </summary>
    /// <param name="toolType"></param>
    /// <param name="change"></param>
    /// <param name="isManual"></param>
    void ProgressChangedBanking(ToolType toolType, int change, bool isManual)
    {
        CheckBankingProgress();
    }

    //-------------------------------------

    /// <summary>
    /// evenmt handler for new crystal
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void NewCristal(object sender, System.EventArgs e)
    {
        // Runs as a coroutine because the dialog waits to become active before it opens.
        StartCoroutine(ShowCristalTutorial());
    }

    /// <summary>
    /// event handler for crystal claim
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void CrystalClaimed(object sender, System.EventArgs e)
    {
        HideCristalTutorial(true);
    }

    //-------------------------------------

    /// <summary>
    /// check for tutorial hide on digging
    /// </summary>
    void CheckDiggingProgress()
    {
        // Strictly greater, so the dialog stays open at a progress of exactly 4.
        if (MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.CurrentProgress > 4)
            HideDiggingTutorial(true);
    }

    /// <summary>
    /// check for tutorial hide on banking
    /// </summary>
    void CheckBankingProgress()
    {
        if (MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.CurrentProgress > 9)
            HideBankTutorial(true);
    }

    /// <summary>
    /// checks if the first tool buy is available (to explain it)
    /// </summary>
    /// <returns></returns>
    bool CheckBuyAvailable()
    {
        // Assumes at least one tool. Tools[0] is the tool that both the buy and cumulate steps
        // wait to afford.
        Tool T = MonoBehaviourSingleton<GameManager>.Instance.GameCore.GameActionElements.Tools[0];
        return MonoBehaviourSingleton<GameManager>.Instance.GameCore.Bank.CanSpend(T.NextPrice);
    }


  
    //-------------------------------------

    /// <summary>
    /// scales the digging dialog 0..1
    /// </summary>
    /// <param name="val"></param>
    void ScaleDiggingDialog(float val)
    {
        // The Vector2 result converts to a Vector3 with z set to 0; val runs from 0 to 1 in the
        // tweens.
        ExplainDigging.localScale = Vector2.Lerp(Vector2.zero, Vector2.one, val);
    }

    /// <summary>
    /// scales the buy tutorial dialog 0..1
    /// </summary>
    /// <param name="val"></param>
    void ScaleBuyingDialog(float val)
    {
        ExplainBuyTool.localScale = Vector2.Lerp(Vector2.zero, Vector2.one, val);
    }

    /// <summary>
    /// scales the crystal tutorial dialog 0..1
    /// </summary>
    /// <param name="val"></param>
    void ScaleCrystalDialog(float val)
    {
        ExplainCristal.localScale = Vector2.Lerp(Vector2.zero, Vector2.one, val);
    }

    /// <summary>
    /// scales the cumulate tut dialog 0..1
    /// </summary>
    /// <param name="val"></param>
    void ScaleCumulateDialog(float val)
    {
        ExplainCumulateTool.localScale = Vector2.Lerp(Vector2.zero, Vector2.one, val);
    }

    /// <summary>
    /// scales the bank tutorial dialog 0..1
    /// </summary>
    /// <param name="val"></param>
    void ScaleBankDialog(float val)
    {
        ExplainBank.localScale = Vector2.Lerp(Vector2.zero, Vector2.one, val);
    }

    /// <summary>
    /// scales all visible dialogs
    /// </summary>
    /// <param name="val"></param>
    void ScaleAllDialogs(float val)
    {
        // Only dialogs with a nonzero x scale are changed.
        if (ExplainDigging.localScale.x > 0)
            ExplainDigging.localScale = Vector2.Lerp(Vector2.zero, Vector2.one, val);

        if (ExplainBuyTool.localScale.x > 0)
            ExplainBuyTool.localScale = Vector2.Lerp(Vector2.zero, Vector2.one, val);

        if (ExplainCristal.localScale.x > 0)
            ExplainCristal.localScale = Vector2.Lerp(Vector2.zero, Vector2.one, val);

        if (ExplainCumulateTool.localScale.x > 0)
            ExplainCumulateTool.localScale = Vector2.Lerp(Vector2.zero, Vector2.one, val);

        if (ExplainBank.localScale.x > 0)
            ExplainBank.localScale = Vector2.Lerp(Vector2.zero, Vector2.one, val);
    }





}
