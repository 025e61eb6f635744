/*
 * Drives four particle systems and four trail renderers whenever the tool at index 3 fires
 * DoToolEffect. The subscription is made when a game model loads and removed on unload and on
 * destroy. Each effect starts a coroutine that turns emission and trails on for half the tool's
 * cooldown. Trail time shrinks with the remaining time and emission fades over the final second.
 * Both arrays are indexed 0 to 3 and need at least four entries.
 */
using UnityEngine;
using System.Collections;

public class TBMVisualEffect : MonoBehaviour
{
	public ParticleSystem[] particleSystems;
	public TrailRenderer[] trailRenderers;
	public int maxEmissionRate = 14;

	private Tool tbm;
	private Animation _animation;

	public void Start()
	{
		// Everything starts silent until the first tool effect.
		for (int i = 0; i < 4; i++) {
			particleSystems[i].emissionRate = 0f;
			trailRenderers[i].time = 0f;
		}

		GameManager.Instance.GameModelLoaded += Instance_GameModelLoaded;
		GameManager.Instance.GameModelUnloaded += Instance_GameModelUnloaded;
	}

	public void OnDestroy()
	{
		GameManager gameManager = GameManager.Instance;
		if (gameManager != null) {
			gameManager.GameModelLoaded -= Instance_GameModelLoaded;
			gameManager.GameModelUnloaded -= Instance_GameModelUnloaded;
		}
		
		if (tbm != null) {
			tbm.DoToolEffect -= TBMVisualEffect_DoToolEffect;
			tbm = null;
		}
	}

	void Instance_GameModelLoaded(object sender, System.EventArgs e)
	{
		tbm = GameManager.Instance.GameCore.GameActionElements.Tools[3];
		tbm.DoToolEffect += TBMVisualEffect_DoToolEffect;
	}
	
	void Instance_GameModelUnloaded(object sender, System.EventArgs e)
	{
		if (tbm != null) {
			tbm.DoToolEffect -= TBMVisualEffect_DoToolEffect;
			tbm = null;
		}
	}

	void TBMVisualEffect_DoToolEffect (ToolType toolType, int effectAmount, bool isManual)
	{
		// Every DoToolEffect call starts a new coroutine, manual or not; overlapping runs write
		// the same components each frame.
		StartCoroutine(PlayTBMEffectForLimitedTime());
	}
	
	
	
	private IEnumerator PlayTBMEffectForLimitedTime()
	{
		// For a 4-second cooldown, t starts at 2; emission stays at maxEmissionRate until t drops
		// below 1, because it is scaled by Clamp01(t).
		float t = tbm.CooldownCycleSeconds * 0.5f;
		for (int i = 0; i < 4; i++)
		{
			particleSystems[i].emissionRate = maxEmissionRate;
			trailRenderers[i].time = t;
		}
		
		while (t > 0)
		{
			yield return null;
			
			t -= Time.deltaTime;
			for (int i = 0; i < 4; i++) {
				// Trail length in seconds tracks the time left, so trails shorten as the effect
				// ends.
				trailRenderers[i].time = t;
				particleSystems[i].emissionRate = Mathf.Lerp(0f, maxEmissionRate, Mathf.Clamp01(t));
			}
		}
		
		// Clears both explicitly, since the last loop step may leave small positive values.
		for (int i = 0; i < 4; i++)
		{
			particleSystems[i].emissionRate = 0f;
			trailRenderers[i].time = 0f;
		}
	}
}
