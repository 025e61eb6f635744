/*
 * Shows one booster in a list. For Unclaimable or Claimable states, Bind shows the lock overlay
 * and dims the button. Otherwise it loads the thumbnail from Resources as a full-texture sprite
 * and wires the click. The click passes the bound booster to BoosterDetailPanel through a static
 * field, then opens the detail panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BoosterListItem : MonoBehaviour
{

	public Button openBoosterDetailButton;
	public GameObject LockedStateGameObject;

	private BoosterBase myBooster;
	
	public void Bind(BoosterBase booster)
	{
		myBooster = booster;

		if (booster.State == BoosterBase.BoosterState.Unclaimable || booster.State == BoosterBase.BoosterState.Claimable)
		{
			// set locked state
			LockedStateGameObject.SetActive (true);
			openBoosterDetailButton.image.color = new Color (1f, 1f, 1f, 0.25f);
		}
		else
		{
			LockedStateGameObject.SetActive (false);

			var tex = (Texture2D)Resources.Load ("ImageResources/" + booster.InfoImageThumbnailName);
			var sprite = Sprite.Create (tex, new Rect (0f, 0f, tex.width, tex.height), Vector2.zero);
			openBoosterDetailButton.image.overrideSprite = sprite;
			openBoosterDetailButton.image.color = Color.white;
			tex = null;
			GC.Collect();
			
			openBoosterDetailButton.onClick.AddListener(OpenBoosterDetail);
		}
	}

	private void OpenBoosterDetail()
	{
		// Must be set before opening, since the panel reads the booster from this static field.
		BoosterDetailPanel.currentBooster = myBooster;
		MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward ("BoosterInfoDetail");
	}

}
