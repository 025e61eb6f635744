/*
 * A compound stone: its child stones (stoneLinks) fly as one body and break apart on the first
 * collision. ResetStone resets every link, parents it under the group and records it in
 * _activeStones. StrikeIt sums the mass of the ready links, pulls them under the group and
 * launches the group as a single stone. OnCollisionEnter freezes the group and finishes its timer.
 * It then hands the group's velocity to each ready link, re-parents the link to the group's parent
 * and strikes it off on its own. Update then deactivates the group once no links remain active, or
 * deactivates everything if the timer ran out with no collision.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoneGroup : Stone 
{
	public Stone[] stoneLinks;

	protected bool hasCollided = false;

	/// <summary>
	/// Links still tracked as part of this group; RemoveStone takes entries out.
	/// </summary>
	protected HashSet<Stone> _activeStones = new HashSet<Stone>();

	public override bool IsActive { 
		get {
			// True only when the group and every link are active.
			bool active = isActiveAndEnabled;
			if (!active) {
				return active;
			}

			foreach (Stone link in stoneLinks) {
				active &= link.IsActive;
			}
			
			return active;
		}
		set {
			// Any assignment, true or false, first reactivates every inactive link.
			foreach (Stone link in stoneLinks) {
				if (!link.IsActive) {
					link.IsActive = true;
				}
			}
			if (isActiveAndEnabled != value) {
				gameObject.SetActive(value);
			}
		}
	}

	public void RemoveActiveStonesFromList (List<Stone> stoneList)
	{
		// Recurses through nested groups so only leaf stones are removed from the caller's list.
		foreach (Stone stone in _activeStones) {
			if (stone is StoneGroup) {
				((StoneGroup)stone).RemoveActiveStonesFromList(stoneList);
			}
			else {
				stoneList.Remove(stone);
			}
		}
	}

	public override bool RemoveStone(Stone stone)
	{
		// Delegates to the link only if it was still tracked; otherwise it reports false.
		if (_activeStones.Remove(stone)) {
			return stone.RemoveStone(stone);
		}
		return false;
	}

	public override void ResetStone()
	{
		base.ResetStone();

		// Groups with no links keep their previous _activeStones.
		if (stoneLinks != null && stoneLinks.Length > 0) {
			_activeStones.Clear();
			
			Transform myTransform = Transform;
			foreach (Stone link in stoneLinks) {
				link.ResetStone();
				// Re-parented so the links move with the group until it breaks apart.
				link.Transform.parent = myTransform;
				_activeStones.Add(link);
			}
		}

		hasCollided = false;
	}
	
	public override int StoneCount { 
		get {
			int count = 0;
			// Counts leaf stones among the ready links, recursing through nested groups.
			foreach (Stone link in _activeStones) {
				if (link.IsReady) {
					count += link.StoneCount;
				}
			}
			return count;
		}
	}
	
	public override Vector3 GlobalCenter {
		get {
			Vector3 center = Vector3.zero;
			foreach (Stone link in stoneLinks) {
				center += link.GlobalCenter;
			}

			// Average of the link centers, so attached crystals sit at the middle of the group.
			return center / stoneLinks.Length;
		}
	}

	public override void Update()
	{
		// Base Update is not called, so the group has no y-range deactivation. The timer only
		// advances while running, and finishing freezes the group.
		if (_flyingTimer.State == CountdownTimer.TimerState.Running) {
			_flyingTimer.Run(Time.deltaTime);
			if (_flyingTimer.State == CountdownTimer.TimerState.Finished) {
				IsKinematic = true;
			}
		}

		if (_flyingTimer.State == CountdownTimer.TimerState.Finished && IsKinematic) {
			// After a collision, links that have deactivated are parented back under the group;
			// the group hides once none are active.
			if (hasCollided) {
				bool anyActive = false;
				foreach (Stone link in stoneLinks) {
					bool linkIsActive = link.isActiveAndEnabled;
					anyActive |= linkIsActive;
					if (!linkIsActive) {
						link.Transform.parent = Transform;
					}
				}
			
				if (!anyActive) {
					IsActive = false;
				}
			}
			else {
				// The timer ran out without any collision, so the whole group disappears at once.
				foreach (Stone link in stoneLinks) {
					link.IsActive = false;
				}
				IsActive = false;
			}
		}
	}

	public override void StrikeIt (ToolType tooltype, Vector3 normalizedForce, Vector3 normalizedTorque)
	{
		float totalMass = 0f;
		foreach (Stone stone in _activeStones) {
			// Only ready links add mass and are launched; links struck earlier are left alone.
			if (stone.IsReady) {
				totalMass += stone.Rigidbody.mass;
				
				stone.Transform.parent = Transform;
				stone.StrikeCrystal();
			}
		}

		Rigidbody.mass = totalMass;
		// Torque is doubled for the whole group before the base multipliers apply.
		base.StrikeIt (tooltype, normalizedForce, 2f * normalizedTorque);
	}
	
	protected override void OnCollisionEnter (Collision collision)
	{
		Vector3 oldVelocity = Rigidbody.velocity;
		Vector3 oldAngularVelocity = Rigidbody.angularVelocity;

		// The group stops and its timer is forced to Finished, so Update starts watching the freed
		// links.
		IsKinematic = true;
		
		_flyingTimer.Run(float.MaxValue);

		bool firstStrike = false;

		Transform parent = Transform.parent;
		foreach (Stone stone in _activeStones) {
			if (stone.IsReady) {
				// Detached to the group's parent so each link keeps the group's motion but moves
				// on its own.
				stone.Transform.parent = parent;
				
				stone.Rigidbody.velocity = oldVelocity;
				stone.Rigidbody.angularVelocity = oldAngularVelocity;

				if (collision.contacts != null && collision.contacts.Length > 0) {
					// The torque sign alternates: the first link spins +0.5 about z, the next
					// -0.5, and so on.
					stone.StrikeIt(ToolType.Pick, collision.contacts[0].normal,
						new Vector3(0f, 0f, 0.5f) * (firstStrike ? -1 : 1));
					firstStrike = !firstStrike;
						
				}
				else {
					// With no contact data, links are released to physics with zero force and
					// torque.
					stone.StrikeIt(ToolType.TBM, Vector3.zero, Vector3.zero);
				}
			}
		}

		hasCollided = true;
	}

	public override void AssumeBounds()
	{
		if (stoneLinks != null) {
			Bounds resultBounds = new Bounds();

			for (int i = 0; i < stoneLinks.Length; i++) {
				Bounds sphereBounds = stoneLinks[i].Collider.bounds;

				if (i == 0) {
					// The first link's bounds seed the union; later links are encapsulated into
					// it.
					resultBounds = new Bounds(sphereBounds.center, sphereBounds.size);
				}
				else {
					resultBounds.Encapsulate(sphereBounds);
				}
			}

			float borderRadius = 4.5f;

			Vector3 newCenter = resultBounds.center;
			// Uses the full half-diagonal, unlike the 40% used for a single stone.
			float newRadius = resultBounds.extents.magnitude;
			
			float currentCenterMagnitude = newCenter.magnitude;
			// The same 4.5 border clamp as Stone.AssumeBounds keeps the sphere inside radius 4.5
			// from the origin.
			if (newRadius + currentCenterMagnitude > borderRadius) {
				newCenter.Normalize();
				newCenter *= borderRadius - newRadius;
			}
			
			Collider.center = newCenter;
			Collider.radius = newRadius;
		}
	}

	public override void CalculateMass ()
	{
		float mass = 0f;
		foreach (Stone stone in stoneLinks) {
			// Each link's mass is recomputed first, so the group mass is their current sum.
			stone.CalculateMass();
			mass += stone.Rigidbody.mass;
		}

		Rigidbody.mass = mass;
	}
}
