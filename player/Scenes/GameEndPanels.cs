/*
 * Builds three end-of-game panels on the canvas it is given: PreGameEnd, GameEnd and
 * WettbewerbOverlay. Each panel is made with Kit.Panel, its buttons and texts are placed in the
 * panel's Center group, and the panel's inspector fields are bound to them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The game end's panels on the game's panel canvas: the PreGameEnd message, the GameEnd tap panel and the WettbewerbOverlay.
	public static class GameEndPanels
	{
		public static void Build(Canvas canvas)
		{
			GameEndMessage message = Kit.Panel<GameEndMessage>("PreGameEnd", canvas);
			message.OkButton = Kit.Button("OkButton", Kit.Center(message), "MISC_OK");

			GameEndPanel end = Kit.Panel<GameEndPanel>("GameEnd", canvas);
			end.FullScreenButton = Kit.Button("FullScreenButton", Kit.Center(end));
			end.clickCountdownText = Kit.Text("clickCountdownText", Kit.Center(end));
			end.whiteFadeImage = Kit.Image("whiteFadeImage", end.transform);
			// An alpha of zero keeps the white fade image invisible until it is faded in.
			end.whiteFadeImage.color = new Color(1, 1, 1, 0);

			WettbewerbOverlay overlay = Kit.Panel<WettbewerbOverlay>("WettbewerbOverlay", canvas);
			Transform c = Kit.Center(overlay);
			overlay.WettbewerbsText = Kit.Text("WettbewerbsText", c);
			overlay.TeilnehmenButton = Kit.Button("TeilnehmenButton", c, "GEP_BUTTON_TEILNEHMEN");
			overlay.NichtJetztButton = Kit.Button("NichtJetztButton", c, "GEP_BUTTON_NICHTJETZT");
			overlay.NoWettbewerb_OK = Kit.Button("NoWettbewerb_OK", c, "MISC_OK");
		}
	}
}
