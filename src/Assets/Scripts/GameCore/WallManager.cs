using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wall pooling manager.
/// manages spawning/activation of walls based on progress
/// </summary>
public class WallManager : MonoBehaviour {
	
	#region public properties

	public GenericWall[] wallLinks;
	public GenericWall prefabLink;
	public float wallOffset;

	public float wallThickness = 1;
	public int visibleCount = 3;
	public int prewarmCount = 10;
	public int minCompletWallCountForGameEnd = 1; //number of walls left fullfilled for game end (should be > 0)
	#endregion
	#region fields

	protected Transform _transform;
	protected Pool _pool;
	protected int _actualIndex;
	protected List<GenericWall>_activeWalls = new List<GenericWall>();
	protected List<GenericWall> _removedWalls = new List<GenericWall>();
	
	#endregion
	#region public properties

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
	#region public methods

	/// <summary>
	/// Tries the active walls front to back. Returns false if there are none or all refuse.
	/// </summary>
	public virtual bool AddCrystal(Crystal crystal)
	{
		if(_activeWalls.Count > 0)
		{
			for (int i = 0; i < _activeWalls.Count; i++) {
				//try add booster till one succes
				if(_activeWalls[i].AddCrystal(crystal))
					return true;
			}
		}
		return false;
	}
	#endregion
	#region internal methods internal methods

	/// <summary>
	/// init a new manager
	/// needs to be called, when tunnel is loading and be correctly set for initial walls
	/// </summary>
	/// <param name="actualPositionCM">Actual position CM.</param>
	public void InitManager(float actualPositionCM)
	{
		float zeroThickness;

		ConvertPositionCM2Index(actualPositionCM, out _actualIndex, out zeroThickness);

		//build pool if not existend
		if(_pool == null)
		{
			// Built once. Walls already placed in wallLinks go into the pool before the prewarm.
			_pool = new Pool(prefabLink, Transform);
			//add walls till pool full (use prewarmCount times)
			foreach(GenericWall wall in wallLinks)
                _pool.ReturnPoolObject(wall);
            
			_pool.PrewarmPool(prewarmCount);
		}
		//return walls if existed
		while(_activeWalls.Count > 0)
		{
			//return silent
			GenericWall silentWall = _activeWalls[0];
			_activeWalls.Remove(silentWall);
			silentWall.ProgressChangedSilent(1);
			_pool.ReturnPoolObject(silentWall);
		}

		//build init wall queue at 0 progress
		for (int i = 0; i < visibleCount; i++) {
			// Offsets run from -(visibleCount-1) to 0. With 3 walls, they sit at _actualIndex-2,
			// -1 and 0.
			AddLast(null, -((visibleCount-1)-i));
		}
		// Needs visibleCount ≥ 1, or this index throws.
		_activeWalls[0].ProgressChangedSilent(zeroThickness);

	}


	public void ProgressChanged(ToolType tooltype, float newPositionCM, float changeCM)
	{
		int newIndex;
		float newThickness;

		ConvertPositionCM2Index(newPositionCM, out newIndex, out newThickness);

		//move wall till last index visible if needed
		if(newIndex > _actualIndex + visibleCount)
		{
			_actualIndex = newIndex - visibleCount;
		}

		while(_actualIndex < newIndex)
		{
			MoveNextWall();
		}

		GenericWall activeWall = _activeWalls[0];

		activeWall.ProgressChanged(tooltype,newThickness);

	}

	public void Update()
	{
		// A removed wall stays listed until it turns inactive, then goes back to the pool. i
		// advances only past walls that are kept.
		for (int i = 0; i < _removedWalls.Count;)
		{
			GenericWall wall = _removedWalls[i];
			if(!wall.IsActive)
			{
				_removedWalls.RemoveAt(i);
				_pool.ReturnPoolObject(wall);
				// Refilling stops at game end so the end walls are not replaced.
				while(_activeWalls.Count < visibleCount && !TunnelManager.Instance.IsGameEnd)
					AddLast();
			}
			else
			{
				i++;
			}
		}
	}

	public void RemoveUnusedWallsForGameEnd(float actualPositionCM)
	{
		float zeroThickness;

		ConvertPositionCM2Index(actualPositionCM, out _actualIndex, out zeroThickness);

		if(_activeWalls.Count > 0)
		{

			GenericWall activeWall = _activeWalls[0];
			if(activeWall.ActiveSingleStoneCount != activeWall.TotalSingleStoneCount)
			{
				activeWall.ProgressChanged(ToolType.ProgressBoost, 1);
				_activeWalls.RemoveAt(0);
				_removedWalls.Add(activeWall);
			}

			// Trims from the back down to minCompletWallCountForGameEnd walls, then places those
			// ending at _actualIndex.
			for (int i = _activeWalls.Count; i > minCompletWallCountForGameEnd; i--) {
				GenericWall silentWall = _activeWalls[i-1];
				silentWall.ProgressChangedSilent(1);
				_pool.ReturnPoolObject(silentWall);
				_activeWalls.Remove(silentWall);
			}

			for (int i = 0; i < minCompletWallCountForGameEnd; i++) {
				int removeIndex = -((minCompletWallCountForGameEnd-1)-i);
				_activeWalls[i].Transform.localPosition = GetWallLocalPosition(_actualIndex+removeIndex, wallOffset);
			}

		}
		else
		{
			for (int i = 0; i < minCompletWallCountForGameEnd; i++) {
				int removeIndex = -((minCompletWallCountForGameEnd-1)-i);
				AddLast(null, removeIndex);
			}
		}
	}

	public void RemoveEndWallByCountdown(int remainingHits, int totalHitsToEndGame)
	{

		float gameEndProgressValue = 0;
		GenericWall nextWall = null;

		//calculate the needed progressValue based on visible walls 	
		for (int i = 0; i < _activeWalls.Count; i++) 
		{	
			GenericWall wall = _activeWalls[i];
			//how much percent of wall is not done yet
			float progressThickness = wall.Progress;

			// For example, walls at progress 0.4 and 0 leave 0.6 + 1 = 1.6.
			gameEndProgressValue += (1f - progressThickness);

			if(i == 0)
				nextWall = wall; //fist wall is next to destroy

		}

		// Split over the remaining hits plus one. With 4 left, 1.6 / 5 = 0.32 per hit. The last
		// hit uses Ceil (2) so every wall finishes.
		float progressStep = gameEndProgressValue / (remainingHits+1);

		if(remainingHits < 1) //landing on target
			progressStep = Mathf.Ceil(gameEndProgressValue);

		while(nextWall != null && progressStep > 0 && _activeWalls.Count > 0)
		{
			//how much has to be added to get wall 100% done
			float progressToFinishWall = 1f - nextWall.Progress;
			nextWall.ProgressChangedGameEnd(nextWall.Progress + progressStep, remainingHits);
			progressStep-= progressToFinishWall;

			// A wall leaves when it is done or the step overran it. The leftover step carries to
			// the next wall.
			if(nextWall.Progress >= 1 || progressStep > 0)
			{
				_pool.ReturnPoolObject(nextWall);
				_activeWalls.Remove(nextWall);
				if(_activeWalls.Count > 0)
					nextWall = _activeWalls[0];
				else
					nextWall = null;
			}
		}
	}

	#endregion

	#region locals locals

	protected void ConvertPositionCM2Index(float positionCM, out int index, out float restProgress)
	{
		// For example, 250 cm with thickness 1 gives 2.5, so index 2 and rest 0.5. A negative
		// position floors to a negative index.
		float walls = (positionCM/100)/wallThickness;

		index = Mathf.FloorToInt(walls);

		//Rest progress for changing wall == Progress
		restProgress = Mathf.Clamp01(walls - index);
	}

	protected void AddLast(GenericWall wall = null, int indexOffset = 0)
	{
		if(wall == null)
			wall = _pool.LendPoolObject(true, true) as GenericWall;

		wall.Thickness = wallThickness;
		wall.Transform.localPosition = GetWallLocalPosition(_actualIndex + indexOffset, wallOffset);

		_activeWalls.Add(wall);
	}

	protected void MoveNextWall()
	{
		GenericWall activeWall = _activeWalls[0];

		if(activeWall.Progress < 1)
			activeWall.ProgressChanged(ToolType.ProgressBoost, 1);
	
		_activeWalls.RemoveAt(0);
		_removedWalls.Add(activeWall);
		_actualIndex++;

		while(_activeWalls.Count < visibleCount)
		{
            AddLast(null, 0);
		}
	}

	protected Vector3 GetWallLocalPosition(int index, float offset = 0)
	{
		Vector3 v = new Vector3();
		// For example, index 3, thickness 1 and offset 0.5 give z 2.5.
		v.z = (index) * wallThickness - offset;
		
		return v;
	}
	#endregion
}
