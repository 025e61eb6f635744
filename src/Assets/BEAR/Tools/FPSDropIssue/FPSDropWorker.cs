/*
 * Spends CPU time on purpose in every fixed update, update and late update, looping a set number
 * of times per call.
 */
using UnityEngine;

public class FPSDropWorker : MonoBehaviour {

	public int FixedUpdateCycles = 1000;
	public int UdpateCycles = 1000;
	public int LateUpdateCycles = 1000;

	void FixedUpdate()
	{
		DoStupidThings(FixedUpdateCycles);
	}

	void Update()
	{
		DoStupidThings(UdpateCycles);
	}

	void LateUpdate()
	{
		DoStupidThings(LateUpdateCycles);
	}

	protected void DoStupidThings(int count)
	{
		Vector3 vector = Vector3.one;
		for (int i = 0; i < count; i++) {
			float m = vector.magnitude;
			// The added 0.01 keeps r positive, so the vector never shrinks to zero before the next
			// Normalize.
			float r = Mathf.Abs(Random.value*m) + 0.01f;
			vector.Normalize();
			vector *= r;
		}
	}
}
