/*
 * Shows the game's boosters in a grid of child list items and returns to the "Game" panel when
 * leaving. Start gathers the items once, and each Open rebinds them from the current booster list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BoosterCollectionPanel : PanelBase {



    public Button backButton;

    private BoosterListItem[] boosterListItems;



    protected override void Start() {
        backButton.onClick.AddListener(GotoLast);
        boosterListItems = GetComponentsInChildren<BoosterListItem>();
        base.Start();
    }

    public override void BackPressed() {
        base.BackPressed();
        backButton.onClick.Invoke();
    }


    public override void Open(bool animated) {
        base.Open(animated);
        PopulateGrid();
    }

    private void PopulateGrid() {
        List<BoosterBase> AvailableBoosters = MonoBehaviourSingleton<GameManager>.Instance.GameCore.GameActionElements.AllBoosters;
        for (int i = 0; i < AvailableBoosters.Count; i++) {
            // Item i shows booster i, so there must be at least as many child items as boosters,
            // or the index runs past the end of the array.
            boosterListItems[i].Bind(AvailableBoosters[i]);
        }
    }

    private void GotoLast() {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("Game");
    }
}
