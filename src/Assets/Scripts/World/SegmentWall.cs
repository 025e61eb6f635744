/*
 * A wall taken from its pool turns itself to a random angle about z and sets each active single
 * stone to fly along the x axis, away from the side its center lies on.
 */
using UnityEngine;

public class SegmentWall : GenericWall
{
	public override void InitPoolObject ()
	{
		base.InitPoolObject ();
	
		_torqueFactor = 0.25f;
		_forceFactor = 0.25f;
		
		Transform.Rotate(new Vector3(0f, 0f, Random.value * 360f));
		foreach (Stone activeStone in _activeSingleStones) {
			// A stone centred at x = 2 gets direction (-1, 0, 0); one at x = 0 keeps a zero vector
			// after Normalize.
			Vector3 direction = activeStone.GlobalCenter;
			direction.z = 0f;
			direction.y = 0f;
			direction = -direction;
			direction.Normalize();
			activeStone.FlightDirection = direction;
		}
	}
	
	public override bool AddCrystal (Crystal crystal)
	{
		Debug.LogError("Not implmeneted");
		return false;
	}
}
