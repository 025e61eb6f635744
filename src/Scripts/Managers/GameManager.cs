using UnityEngine;
using System.Linq;
using System;
using static BFLocalization;

/*! \file 
 */
/*! \brief Manages the game state and runs the game core.
    */
public class GameManager : MonoBehaviourSingleton<GameManager>{

    /*! \brief The game core.
      */
    public GameCore GameCore;
    
    /*! \brief States of the game.
    */
    public enum GameState{
        NotStarted = 0,
		Running = 1,
		Paused = 2,
		UserSuspended = 3,
		AppSuspended = 4,
		Ending = 5,
        Ended = 6,
	}

    [HideInInspector]
    public GameState State;

    /*! \brief Raised when the game model has been unloaded.
     * */
    public event EventHandler GameModelUnloaded = delegate {};

    /*! \brief Raised when the game model has been loaded.
     * */
    public event EventHandler GameModelLoaded = delegate {};

       /*! \brief Creates the game core and reads the saved game state. */
	public override void Awake(){
        mInstance = this;     
		base.Awake();
		GameCore = new GameCore();    

        // set the current game state from the global storage
        State = GlobalSettings.GetGameState();
	}


    /*! \brief Run the game core while the game is running.
    */
    private void Update(){
        if (State == GameState.Running){
            GameCore.Run(Time.deltaTime, false);
        }
	}
    
    /*! \brief Suspend the game when the application is paused and resume it when the application returns.
    */
    protected void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            if (State == GameState.Running || State == GameState.Paused)
            {
                Suspend(GameState.AppSuspended);
            }
        }
        else
        {
            
            if (State == GameState.AppSuspended)
            {
                Debug.Log("Auto Resuming from app suspend");
                Resume();
            }
        }
    }

    /*! \brief Start a new game and hook the target progress handler.
    */
	public void NewGame(){
        GameCore.NewGame();

		// hook the target progress
		GameCore.Progress.TargetProgressReached += Progress_TargetProgressReached;

        // set the model loaded flag
        GameModelLoaded(this, null);
        State = GameState.Running;
	}

    /*! \brief Mark the game as ended once the end sequence has been confirmed.
    */
    public void ConfirmFinishedGameEndSequence(){
        if(State == GameState.Ending){
            State = GameState.Ended;
            GlobalSettings.SaveGameState(State);
            // player is allowed to participate in the contest
            ContestData.CanParticipate = true;
        }
    }

    /*! \brief Save the game and start the ending.
		*/
    private void Progress_TargetProgressReached(object sender,EventArgs e){
        GameCore.Save();
        State = GameState.Ending;
    }

    /*! \brief Method for the game to suspend - the game is saved and the model unloaded when suspending.
	*/
    public void Suspend(GameState toState)
    {        
        GameCore.Progress.TargetProgressReached -= Progress_TargetProgressReached;

        if ((State == GameState.Running) || (State == GameState.Paused))
        {
            if (toState != GameState.AppSuspended && toState != GameState.UserSuspended){
                Debug.LogError("Game Suspend called with invalid target State: " + toState.ToString());
                return;         
            }
            GameCore.Save();
            GameCore.SetupLocalNotifications();

            State = toState;
            GlobalSettings.SaveGameState(State);
            
            GameModelUnloaded(this, null);
        }
    }

    /*! \brief Method for the game to switch between paused- and running state.
    	*/
    public void SetPause(bool paused) {
        switch (State)
        {
        case GameState.Running:
        case GameState.Paused:
            State = paused ? GameState.Paused : GameState.Running;
            break;
        default:
            break;
        }
    }
    
    /*! \brief Load the saved game, run it for the time since the last save and continue.
	*/
    public void Resume()
    {
        GameCore.Load();

        // hook the target progress
        GameCore.Progress.TargetProgressReached += Progress_TargetProgressReached;

        GameCore.ClearLocalNotifications();

        var lastSaveTime = GlobalSettings.GetLastSaveTime();
        var timeSinceLastSave = DateTime.Now - lastSaveTime;

        GameCore.Run((float)timeSinceLastSave.TotalSeconds, true);
        GameModelLoaded(this, null);
        State = GameState.Running;

        GameCore.Progress.CheckGameEnd();
    }
}
