/*
 * A pooled wall made of single stones, some of them also paired into two-stone groups; a progress
 * value from 0 to 1 says what fraction of its stones should already be knocked out. On init, every
 * stone and group is reset and the active lists are refilled. Progress updates then strike or
 * silently deactivate stones until the removed fraction catches up with the requested progress,
 * preferring whole groups for normal and drill hits. Removing a stone also takes it out of every
 * active group, and any group left with fewer than two stones is dropped. Two context menu
 * commands build the stone and group links in the editor.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class GenericWall : PoolObject
{
    public StoneGroup[] stoneGroupsLinks;
    public Stone[] singleStoneLinks;

    /// <summary>
    /// Used by the game-end path only when its length matches singleStoneLinks; otherwise stones
    /// there are picked at random.
    /// </summary>
    public Stone[] endGameStoneOrder;

    protected List<Stone> _activeSingleStones = new List<Stone>();

    protected List<StoneGroup> _activeStoneGroups = new List<StoneGroup>();

    protected float _torqueFactor = 1.0f;

    protected float _forceFactor = 1.0f;

    private int _totalSingleStoneCount;

    public bool emitParticles = true;

    /// <summary>
    /// Counts ready stones and, in the same pass, removes stones that are no longer IsReady; the
    /// index advances only when a stone is kept, so nothing is skipped after a RemoveAt.
    /// </summary>
    public int ActiveSingleStoneCount
    {
        get
        {
            int count = 0;
            int i = 0;
            while (i < _activeSingleStones.Count)
            {
                Stone stone = _activeSingleStones[i];
                if (stone.IsReady)
                {
                    count++;
                    i++;
                }
                else
                {
                    _activeSingleStones.RemoveAt(i);
                }
            }
            return count;
        }
    }

    public int TotalSingleStoneCount
    {
        get { return _totalSingleStoneCount; }
    }

    public float Progress
    {
        // With 20 stones in total and 15 still ready this gives 0.25; with no stones at all the
        // float division is 0/0 and yields NaN.
        get { return 1.0f - (float)ActiveSingleStoneCount / _totalSingleStoneCount; }
    }

    public float Thickness
    {
        get;
        set;
    }

    public override void InitPoolObject()
    {
        base.InitPoolObject();
        _activeSingleStones.Clear();
        _activeStoneGroups.Clear();
        _activeSingleStones.AddRange(singleStoneLinks);
        _activeStoneGroups.AddRange(stoneGroupsLinks);

        // Each group is reset and takes its own stones out of the temporary list, so the loop
        // below resets only the stones that are in no group.
        foreach (StoneGroup group in _activeStoneGroups)
        {
            group.ResetStone();
            group.IsActive = true;
            group.RemoveActiveStonesFromList(_activeSingleStones);
        }

        foreach (Stone stone in _activeSingleStones)
        {
            stone.ResetStone();
            stone.IsActive = true;
        }

        // Refilled with every stone, because the list above was only scratch space for the reset.
        _activeSingleStones.Clear();
        _activeSingleStones.AddRange(singleStoneLinks);

        // Counted through ActiveSingleStoneCount, so stones not ready after the reset are excluded
        // from both the list and the total.
        _totalSingleStoneCount = ActiveSingleStoneCount;

        Transform.rotation = Quaternion.identity;
        Transform.Rotate(new Vector3(0, 0, UnityEngine.Random.value * 360.0f));
    }

    public override void TerminatePoolObject()
    {
        base.TerminatePoolObject();
    }

    public bool IsActive
    {
        get
        {
            // True if any linked stone component is active and enabled; false for an empty array.
            bool result = false;

            foreach (Stone stones in this.singleStoneLinks)
            {
                result |= stones.isActiveAndEnabled;
            }
            return result;
        }
    }

    public virtual bool AddCrystal(Crystal crystal)
    {
        if (_activeSingleStones.Count > 0)
        {
            // Hands the crystal to a random stone that is still standing; returns false once every
            // stone is gone, so the crystal is not placed.
            _activeSingleStones[UnityEngine.Random.Range(0, _activeSingleStones.Count)].AddCrystal(crystal);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Removes stones without strikes or particles. Up to 1.0, random stones go until Progress
    /// reaches the target; above 1.0, every stone goes from the end of the list with no group
    /// cleanup.
    /// </summary>
    public virtual void ProgressChangedSilent(float newProgress)
    {
        if (newProgress <= 1.0f)
        {
            while (Progress < newProgress && _activeSingleStones.Count > 0)
            {
                Stone stone = RemoveActiveStone(Mathf.FloorToInt(UnityEngine.Random.value * _activeSingleStones.Count), true);
                stone.IsActive = false;
            }
        }
        else
        {
            while (_activeSingleStones.Count > 0)
            {
                Stone stone = RemoveActiveStone(_activeSingleStones.Count - 1, false);
                stone.IsActive = false;
            }
        }
    }

    public virtual void ProgressChanged(ToolType tooltype, float newProgress)
    {
        int stonesToStrike = 0;

        if (newProgress >= 1.0f)
        {
            // Taken before the list is cleared, to size the whole-front particle burst.
            int activeStoneCount = _activeSingleStones.Count;

            foreach (Stone stone in _activeSingleStones)
            {
                stone.StrikeIt(tooltype, _forceFactor, _torqueFactor);
            }

            _activeSingleStones.Clear();
            _activeStoneGroups.Clear();

            TunnelManager.Instance.stoneParticleSystem.EmitWholeFront(Transform.position, activeStoneCount);

            return;

        }
        else
        {
            // For example, with 20 stones, Progress at 0.25 and a new value of 0.5, this gives
            // round(0.25 * 20) = 5 stones to strike.
            stonesToStrike = Mathf.RoundToInt((newProgress - Progress) * _totalSingleStoneCount);
            if (stonesToStrike > 0)
            {
                if (tooltype == ToolType.Normal || tooltype == ToolType.PowerDrill)
                {
                    while (stonesToStrike > 0 && _activeSingleStones.Count > 0)
                    {
                        // Groups are used only while two or more strikes remain; a group subtracts
                        // its StoneCount, so the counter can end below zero, and that overshoot is
                        // not carried over.
                        if (stonesToStrike > 1 && _activeStoneGroups.Count > 0)
                        {
                            stonesToStrike -= StrikeRandomStoneGroup(tooltype, emitParticles);
                        }
                        else
                        {
                            stonesToStrike -= StrikeRandomSingleStone(tooltype, emitParticles);
                        }
                    }
                }
                else if (tooltype == ToolType.Explosive || tooltype == ToolType.ProgressBoost)
                {
                    int destroyed = 0;
                    while (stonesToStrike > 0 && _activeSingleStones.Count > 0)
                    {
                        // Particles are suppressed per stone here, and one combined effect sized
                        // by the destroyed count is emitted after the loop.
                        int strickenStones = StrikeRandomSingleStone(tooltype, false);
                        // A stone that is not ready counts as 0 but has already been removed from
                        // the list, so the loop still moves forward.
                        stonesToStrike -= strickenStones;
                        destroyed += strickenStones;
                    }
                    if (emitParticles)
                    {
                        if (tooltype == ToolType.Explosive)
                        {
                            TunnelManager.Instance.stoneParticleSystem.EmitExplosion(Transform.position, destroyed);
                        }
                        else
                        {
                            TunnelManager.Instance.stoneParticleSystem.EmitWholeFront(Transform.position, destroyed);
                        }
                    }
                }
                else
                {
                    while (stonesToStrike > 0 && _activeSingleStones.Count > 0)
                    {
                        stonesToStrike -= StrikeRandomSingleStone(tooltype, emitParticles);
                    }
                }
            }
            else
            {
                // The gain rounded down to no stones, so only a no-removal effect plays.
                if (emitParticles)
                {
                    TunnelManager.Instance.stoneParticleSystem.EmitNoStoneRemove(Transform.position);
                }
            }
        }
    }

    public virtual void ProgressChangedGameEnd(float newProgress, int remainingHits)
    {
        int orderCounter = 0;

        // When hits remain, at least one stone is kept standing; only with zero remaining hits may
        // the last stone fall.
        while (Progress < newProgress &&
               ((remainingHits == 0 && _activeSingleStones.Count > 0) ||
                (remainingHits > 0 && _activeSingleStones.Count > 1)))
        {
            if (endGameStoneOrder != null && endGameStoneOrder.Length == singleStoneLinks.Length)
            {
                bool foundOne = false;
                // orderCounter persists across outer iterations, so each position in the ordered
                // list is checked at most once per call.
                while (!foundOne && orderCounter < endGameStoneOrder.Length)
                {
                    Stone stone = endGameStoneOrder[orderCounter];
                    if (_activeSingleStones.Contains(stone))
                    {
                        StrikeSingleStone(stone, ToolType.ProgressBoost, true);
                        foundOne = true;
                    }
                    orderCounter++;
                }
            }
            else
            {
                StrikeRandomSingleStone(ToolType.ProgressBoost, true);
            }
        }
    }

    protected int StrikeRandomSingleStone(ToolType tooltype, bool emitParticle)
    {
        // Random.value can be exactly 1, which makes the index equal to Count; RemoveActiveStone
        // clamps that to the last index.
        Stone stone = RemoveActiveStone(Mathf.FloorToInt(UnityEngine.Random.value * _activeSingleStones.Count), true);
        return StrikeSingleStone(stone, tooltype, emitParticle);
    }

    protected int StrikeSingleStone(Stone stone, ToolType tooltype, bool emitParticle)
    {
        // Returns 1 only for a stone that is ready; a null or spent stone counts as 0.
        if (stone != null && stone.IsReady)
        {
            stone.StrikeIt(tooltype, _forceFactor, _torqueFactor);
            if (emitParticle)
            {
                TunnelManager.Instance.stoneParticleSystem.EmitSingle(stone);
            }
            return 1;
        }
        return 0;
    }

    protected int StrikeRandomStoneGroup(ToolType tooltype, bool emitParticle)
    {
        StoneGroup stoneGroup = RemoveActiveGroup(Mathf.FloorToInt(UnityEngine.Random.value * _activeStoneGroups.Count), true);
        return StrikeStoneGroup(stoneGroup, tooltype, emitParticle);
    }

    protected int StrikeStoneGroup(StoneGroup stoneGroup, ToolType tooltype, bool emitParticle)
    {
        if (stoneGroup != null && stoneGroup.IsReady)
        {
            stoneGroup.StrikeIt(tooltype, _forceFactor, _torqueFactor);
            if (emitParticle)
            {
                TunnelManager.Instance.stoneParticleSystem.EmitGroup(stoneGroup);
            }
            // Returns how many stones the group held, for the caller's strike counter.
            return stoneGroup.StoneCount;
        }

        return 0;
    }

    protected StoneGroup RemoveActiveGroup(int groupIndex, bool removeFromOtherGroups)
    {
        if (_activeStoneGroups.Count > 0)
        {
            groupIndex = Mathf.Clamp(groupIndex, 0, Mathf.Max(_activeStoneGroups.Count - 1, 0));
            StoneGroup stoneGroup = _activeStoneGroups[groupIndex];
            _activeStoneGroups.RemoveAt(groupIndex);

            // Every stone of the group leaves the single list and, when requested, the other
            // groups, which may drop more groups.
            foreach (Stone stone in stoneGroup.stoneLinks)
            {
                RemoveActiveStone(stone, removeFromOtherGroups);
            }

            return stoneGroup;
        }
        return null;
    }

    protected Stone RemoveActiveStone(int stoneIndex, bool removeFromOtherGroups)
    {
        if (_activeSingleStones.Count > 0)
        {
            stoneIndex = Mathf.Clamp(stoneIndex, 0, Mathf.Max(_activeSingleStones.Count - 1, 0));
            return RemoveActiveStone(_activeSingleStones[stoneIndex], removeFromOtherGroups);
        }
        return null;
    }

    protected Stone RemoveActiveStone(Stone stone, bool removeFromOtherGroups)
    {
        // Groups are cleaned only if the stone was actually still active.
        if (_activeSingleStones.Remove(stone) && removeFromOtherGroups)
        {
            RemoveStoneFromOtherGroups(stone);
        }
        return stone;
    }

    protected void RemoveStoneFromOtherGroups(Stone stone)
    {
        // Iterates backward so RemoveAt does not skip the next group.
        for (int i = _activeStoneGroups.Count - 1; i >= 0; i--)
        {
            StoneGroup stoneGroup = _activeStoneGroups[i];
            if (stoneGroup.RemoveStone(stone))
            {
                // A group that has lost a stone is no longer a pair, so it cannot be struck as a
                // group.
                if (stoneGroup.StoneCount < 2)
                {
                    _activeStoneGroups.RemoveAt(i);
                }
            }
        }
    }

    #region Editor stuff

    /// <summary>
    /// Editor command: for every descendant except the wall itself, replaces any existing Stone and
    /// collider with a fresh SphereCollider and Stone, resets the scale and rotation, then sizes
    /// the stone and computes its mass.
    /// </summary>
    [ContextMenu("Find and Setup Stones in Child Transforms")]
    public virtual void FindSetupStone()
    {
        List<Transform> transformsInChild = new List<Transform>(GetComponentsInChildren<Transform>());
        transformsInChild.Remove(Transform);

        foreach (Transform transformInChild in transformsInChild)
        {
            Stone[] stones = transformInChild.GetComponents<Stone>();
            foreach (Stone stone in stones)
            {
                DestroyImmediate(stone);
            }

            Collider[] colliders = transformInChild.GetComponents<Collider>();
            foreach (Collider collider in colliders)
            {
                DestroyImmediate(collider);
            }

            transformInChild.gameObject.AddComponent<SphereCollider>();
            transformInChild.localScale = Vector3.one;
            transformInChild.rotation = Quaternion.identity;
            Stone stoneInChild = transformInChild.gameObject.AddComponent<Stone>();
            stoneInChild.AssumeBounds();
            stoneInChild.CalculateMass();
        }
    }

    /// <summary>
    /// Editor command: deletes existing group objects, reparents the remaining stones and sets
    /// their layer, then pairs stones greedily into two-stone groups.
    /// </summary>
    [ContextMenu("Setup Stones and Groups")]
    public virtual void StoneAndGroupSetup()
    {
        List<Stone> allStones = new List<Stone>(GetComponentsInChildren<Stone>());
        int i = 0;
        while (i < allStones.Count)
        {
            Stone stone = allStones[i];
            if (stone is StoneGroup)
            {
                allStones.RemoveAt(i);
                DestroyImmediate(stone.gameObject);
            }
            else
            {
                stone.Transform.parent = Transform;
                stone.AssumeBounds();
                stone.gameObject.layer = 8;
                i++;
            }
        }

        singleStoneLinks = allStones.ToArray();

        List<StoneGroup> stoneGroups = new List<StoneGroup>();
        int groupIndex = 0;
        bool foundOne = true;
        // Takes the first remaining stone and looks for its nearest neighbour in the XY plane;
        // they pair only if distance * 0.8 is below the sum of their radii, so two stones of
        // radius 0.5 pair when closer than 1.25.
        while (allStones.Count > 1 && foundOne)
        {
            foundOne = false;
            Stone stoneA = allStones[0];
            Stone stoneB = null;
            float minDist = float.MaxValue;
            for (int b = 1; b < allStones.Count; b++)
            {
                Stone tempStone = allStones[b];
                Vector3 dVector = tempStone.GlobalCenter - stoneA.GlobalCenter;
                dVector.z = 0;
                float dist = Mathf.Abs(dVector.magnitude);
                if (dist < minDist)
                {
                    if (dist * 0.8f < stoneA.Collider.radius + tempStone.Collider.radius)
                    {
                        stoneB = tempStone;
                        minDist = dist;
                    }
                }
            }

            if (stoneA != null && stoneB != null)
            {
                foundOne = true;
                StoneGroup stoneGroup = CreateGroup("g" + (groupIndex) + " (2-stones)");
                groupIndex++;
                stoneGroup.stoneLinks = new[] { stoneA, stoneB };
                stoneGroup.AssumeBounds();
                stoneGroup.gameObject.layer = 8;
                stoneGroups.Add(stoneGroup);
                allStones.Remove(stoneA);
                allStones.Remove(stoneB);
            }
            else
            {
                // A stone with no partner is dropped from the search; foundOne stays true, so the
                // loop ends only when fewer than two stones remain.
                foundOne = true;
                allStones.Remove(stoneA);
            }
        }

        stoneGroupsLinks = stoneGroups.ToArray();
    }
    /// <summary>
    /// Builds an empty GameObject with a SphereCollider and a StoneGroup, parented to the wall.
    /// </summary>
    protected StoneGroup CreateGroup(string name)
    {
        GameObject groupObj = new GameObject(name);
        groupObj.AddComponent<SphereCollider>();
        StoneGroup stoneGroup = groupObj.AddComponent<StoneGroup>();
        stoneGroup.Transform.parent = Transform;
        return stoneGroup;
    }
    #endregion
}
