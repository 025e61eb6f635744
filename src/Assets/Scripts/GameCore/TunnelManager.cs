/*
 * Drives the tunnel view from the game model's progress. When GameManager reports a loaded model,
 * the manager subscribes to the progress and booster events and initialises both wall managers at
 * the current position. Each progress change arrives in millimetres and is passed on as
 * centimetres to the wall managers, the camera shake and the tool audio. Every frame, Update eases
 * the camera toward the progress point and recentres the tunnel once it drifts too far. Reaching
 * the target progress starts an end phase, in which GameEndProgressHit removes the remaining walls
 * hit by hit; unloading unsubscribes and resets the crystal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[RequireComponent(typeof(Transform))]
public class TunnelManager : MonoBehaviour
{
#region consts
	/// <summary>
	/// The largest lag, in metres, allowed between the camera and progress before the camera is
	/// pulled forward.
	/// </summary>
	public const float MAX_DRIVEIN_DISTANCE_M = 8; // player box is 8m long
	/// <summary>
	/// Once the tunnel's z differs from -progress by more than this many metres, the tunnel is
	/// recentred.
	/// </summary>
	public const float MAX_TUNNELMANAGER_OFFSET_Z = 1000;
	/// <summary>
	/// After a recentre, the colliders are placed this many metres beyond the current position in
	/// tunnel space.
	/// </summary>
	public const float TUNNEL_COLLIDER_OFFSET_Z = 550;
#endregion
#region references to members and properties
	[HeaderAttribute("Links to children")]
	public GameCamera gameCamera;
	public Crystal crystal;
	public GameObject tunnelCap;
	public Transform endPivot;
	public Transform tunnelColliders;
	public WallManager segmentManager;
	public WallManager stoneWallManager;
	public StoneParticleSystem stoneParticleSystem;
	public GameEndEffects gameEndEffects;
	public PickelVisualEffect pickelEffect;
	#endregion
	#region references to other objects
	GameActionElements gameElementsReference;
	Progress gameProgress;
	#endregion
	#region fields

	protected Transform _transform;
	protected bool _isClickable = false;
	protected List<SegmentWall> _segments = new List<SegmentWall>();
	bool _gameEnded = false;

	/// <summary>
	/// Filled lazily by Instance.
	/// </summary>
	static TunnelManager mInstance = null;
	
	#endregion

	#region public properties

	public static TunnelManager Instance
	{
		get
		{
			if (mInstance == null)
			{
				// If no TunnelManager exists this stays null, and the search is repeated on the
				// next access.
				mInstance = GameObject.FindObjectOfType(typeof(TunnelManager)) as TunnelManager;
			}

			return mInstance;
		}
	}

	public Transform Transform
	{
		get
		{
			if (this._transform == null)
			{
				this._transform = base.GetComponent<Transform>();
			}
			
			return this._transform;
		}
	}
	#endregion


	#region properties
	public float ActualPositionCM
	{
		get 
		{
			if(gameProgress != null)
			{
				// Progress is counted in millimetres; for example 12345 mm / 10 gives 1234.5 cm.
				return gameProgress.CurrentProgress / 10.0f; 
			}
			// No model has been loaded yet.
			return 0;
		}
	}


	/// <summary>
	/// returns the target progress in cm
	/// </summary>
	/// <value>The target position CM.</value>
	public int TargetPositionCM
	{
		get 
		{
			return 5700*10*1000;//57000m
		}
	}

	/// <summary>
	/// Returns the current track progress played in meters
	/// </summary>
	/// <value>The actual position M.</value>
	public float ActualPositionM
	{
		get
		{
			// 1234.5 cm / 100 gives 12.345 m.
			return this.ActualPositionCM/100;
		}
	}

	/// <summary>
	/// Returns the current track progress played in meters
	/// </summary>
	/// <value>The actual position M.</value>
	public float TotalPositionM
	{
		get
		{
			return this.ActualPositionCM /100;
		}
	}

	public bool IsGameEnd
	{
		get
		{
			GameManager gm = MonoBehaviourSingleton<GameManager>.Instance;
			// _gameEnded is set by Progress_TargetProgressReached, so this turns true as soon as
			// the target is hit, whatever GameManager's state is.
			return (gm.State == GameManager.GameState.Ending || gm.State == GameManager.GameState.Ended || _gameEnded);
		}
	}


	#endregion



	#region callbacks
	public void Start()
	{
		// Handlers are attached in Start, so a model load raised before Start is not seen here.
		MonoBehaviourSingleton<GameManager>.Instance.GameModelLoaded += this.Instance_GameModelLoaded;
		MonoBehaviourSingleton<GameManager>.Instance.GameModelUnloaded += this.Instance_GameModelUnloaded;

		// init crystal
		this.crystal.Reset();
		// Audio runs for the lifetime of the tunnel and is stopped in OnDestroy.
		AudioManager.Instance.StartAudio();
	}

	protected void OnDestroy()
	{ 
		// GameManager may already be destroyed during shutdown, hence the null checks.
		var gameManager = MonoBehaviourSingleton<GameManager>.Instance;
		if (gameManager != null)
		{
			gameManager.GameModelLoaded   -= this.Instance_GameModelLoaded;
			gameManager.GameModelUnloaded -= this.Instance_GameModelUnloaded;
		}
		var audioManager = AudioManager.Instance;
		if (audioManager != null)
		{
			AudioManager.Instance.StopAudio();
		}
	}


	private void Instance_GameModelLoaded(object sender, EventArgs e)
	{
		this.gameElementsReference = MonoBehaviourSingleton<GameManager>.Instance.GameCore.GameActionElements;
		
		this.gameElementsReference.NewUnclaimedBooster += this.HandleNewUnclaimedBooster;
		MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.TargetProgressReached += this.Progress_TargetProgressReached;
		// gameProgress must be set before InitManager below, because ActualPositionCM returns 0
		// while it is null.
		this.gameProgress = MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress;
		this.gameProgress.ProgressChanged += this.Progress_ProgressChanged;

		if(segmentManager != null)
			segmentManager.InitManager(ActualPositionCM);
		if(stoneWallManager != null)
			stoneWallManager.InitManager(ActualPositionCM);
		// The cap is shown for play and hidden again when the target is reached or an end hit
		// arrives.
		tunnelCap.SetActive(true);

	}

	private void Instance_GameModelUnloaded(object sender, EventArgs e)
	{
		if(crystal != null)
			this.crystal.Reset();

		if(this.gameElementsReference != null)
		{
			this.gameElementsReference.NewUnclaimedBooster -= this.HandleNewUnclaimedBooster;
			this.gameElementsReference = null;
		}

		if(this.gameProgress != null)
		{
			// Removing a handler that Progress_TargetProgressReached already detached has no
			// effect on the delegate.
			this.gameProgress.TargetProgressReached -= this.Progress_TargetProgressReached;
			this.gameProgress.ProgressChanged -= this.Progress_ProgressChanged;
			this.gameProgress = null;
		}
	}

	/// <summary>
	/// A change of 25 mm becomes 2.5 cm; both managers receive the new absolute position and the
	/// delta.
	/// </summary>
	private void Progress_ProgressChanged(ToolType tooltype, int changeMM, bool isManual)
	{
		if(tooltype == ToolType.Explosive)
			gameCamera.DoExplostionShake();
		// progressChange arrives in mm     

		float changeCM = (float)changeMM/10;

		if(segmentManager != null)
			segmentManager.ProgressChanged(tooltype, ActualPositionCM, changeCM);

		if(stoneWallManager != null)
			stoneWallManager.ProgressChanged(tooltype, ActualPositionCM, changeCM);

		AudioManager.Instance.PlayToolSound(tooltype);
	}

	void Progress_TargetProgressReached(object sender, EventArgs e)
	{
		// Detached here so that later progress stops moving walls; from now on walls are removed
		// only through GameEndProgressHit.
		MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.ProgressChanged -= this.Progress_ProgressChanged;
		MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.TargetProgressReached -= this.Progress_TargetProgressReached;
		// when target progress is reached, remove all not current visible walls
		
		segmentManager.RemoveUnusedWallsForGameEnd(ActualPositionCM);
		stoneWallManager.RemoveUnusedWallsForGameEnd(ActualPositionCM);
		tunnelCap.SetActive(false);
		gameEndEffects.SetActiveEndElements(true);

		// Restores the full view distance for the end sequence.
		gameCamera.IsShortViewDistance = false;

		_gameEnded = true;

		gameEndEffects.PlayWaitingForPlayerEndSequence();

	}

	/// <summary>
	/// The crystal is handed out at most once: the field is cleared when a wall accepts it and is
	/// restored by ReturnCrystal. If no wall accepts it, it is kept for the next booster.
	/// </summary>
	private void HandleNewUnclaimedBooster(object sender, EventArgs e)
	{
		if(crystal != null)
		{
			// give booster to gamePlan
			if(stoneWallManager != null && stoneWallManager.AddCrystal(this.crystal))
				crystal = null;
		}
	}

	/// <summary>
	/// The cap is hidden on every hit, but walls and effects advance only in the end phase; a
	/// remainingHits of 0 or less plays the final sequence.
	/// </summary>
	public void GameEndProgressHit(int remainingHits, int totalHitsToEndGame)
	{
		tunnelCap.SetActive(false);

		if(this.IsGameEnd)
		{
			gameEndEffects.GameEndStep(remainingHits, totalHitsToEndGame);

			segmentManager.RemoveEndWallByCountdown(remainingHits, totalHitsToEndGame);
			stoneWallManager.RemoveEndWallByCountdown(remainingHits, totalHitsToEndGame);

			if(pickelEffect != null)
				pickelEffect.StartPickelEffect();


			if(remainingHits <= 0)
			{
				gameCamera.InitGameEndSequence();
				gameEndEffects.PlayFinalSequence();
			}
		}
	}

	public void Update()
	{
		if(MonoBehaviourSingleton<GameManager>.Instance.State == GameManager.GameState.Running ||
		   MonoBehaviourSingleton<GameManager>.Instance.State == GameManager.GameState.Ending)
		{
			// The camera only moves forward. Beyond 8 m of lag it snaps to 8 m behind; otherwise
			// it closes 1% of the gap each frame. For example, with the viewer at 100 and progress
			// at 105 it moves to 100.05, and with progress at 120 it moves to 112.
			float viewerPosition = gameCamera.ViewerPosition;
			
			float distance = ActualPositionM - viewerPosition;
			
			if (distance > 0)
			{
				if (distance > MAX_DRIVEIN_DISTANCE_M)
					gameCamera.ViewerPosition = ActualPositionM- MAX_DRIVEIN_DISTANCE_M; // keep picture in tolerable relationship to train display/statistics
				else 
					gameCamera.ViewerPosition = viewerPosition + distance* 0.01f;

			}
			
			// update pivot
			stoneParticleSystem.Transform.localPosition = new Vector3(0, 0, ActualPositionM);
			
			Vector3 endPivotPosition = new Vector3(0, 0, ActualPositionM);
			// Assigned only when the value changes.
			if (this.endPivot.localPosition != endPivotPosition)
			{
				this.endPivot.localPosition = endPivotPosition;
			}

			// do adjustments for near infinite game progress
			float tunnelZ = this.Transform.position.z;
			
			// The tunnel moves opposite to the progress so that the current point stays near the
			// world origin, which keeps float coordinates small.
			float pivotZ = -ActualPositionM;
			
			// For example, at a progress of 1500 m with the tunnel at z 0, the gap is 1500 > 1000,
			// so the tunnel jumps to -1500 and the colliders move to local z 2050.
			if(Mathf.Abs(pivotZ - tunnelZ) > MAX_TUNNELMANAGER_OFFSET_Z)
			{
				this.Transform.position = new Vector3(0,0,-ActualPositionM);
				
				this.tunnelColliders.localPosition = new Vector3(0, 0, ActualPositionM + TUNNEL_COLLIDER_OFFSET_Z);
			}
		}
	}
#endregion
	#region internal methods internal methods

	/// <summary>
	/// Makes the crystal available again to HandleNewUnclaimedBooster, after resetting it.
	/// </summary>
	public void ReturnCrystal(Crystal returnCrystal)
	{
		crystal = returnCrystal;
		returnCrystal.Reset();
	}

	#endregion
}
