/*
 * Keeps a table of panels by GameObject name and a stack of open panels, and opens and closes them
 * with animated transitions. A counter of running transitions makes CanNavigate false, and
 * OpenPanel ignores new requests until each transition's end callback has run. Forward hides and
 * clears the stack before pushing; back either pops to a panel already on the stack or closes
 * everything; floating pushes on top and shows the vignette. Escape closes the top panel, and
 * panels must register before they can be opened by name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PanelManager : MonoBehaviourSingleton<PanelManager> {

    public enum PanelOpenMode {
        forward,
        back,
        floating
    }
    public string InitalPanelName;
    public Vignette vignette;

    private PanelBase m_currentTop = null;
    /// <summary>
    /// Incremented for each open or close transition that starts and decremented in
    /// HandleTransitionEnded; zero means navigation is allowed.
    /// </summary>
    private int runningTransitions = 0;

    private List<PanelBase> openPanelStack = null;
    private Dictionary<string, PanelBase> panelTable = null;

    public bool CanNavigate {
        get {
            return runningTransitions == 0;
        }
    }

    public bool DisplayingPopup {
        get {
            if (openPanelStack == null) {
                return false;
            } else {
                // More than one entry means a floating panel sits over a base panel.
                return openPanelStack.Count > 1;
            }
        }
    }

    public override void Awake() {
        mInstance = this;
        base.Awake();

        if (openPanelStack == null) {
            openPanelStack = new List<PanelBase>();
        }
    }

    public void RegisterPanel(PanelBase panel) {
        if (panelTable == null) {
            panelTable = new Dictionary<string, PanelBase>();
        }

        //if panel does not exist -> add it
        if (!panelTable.ContainsKey(panel.gameObject.name)) {
            panelTable.Add(panel.gameObject.name, panel);
            panel.gameObject.SetActive(false);
        }
        //if it does exist -> replace it with new panels
        else {
            panelTable[panel.gameObject.name] = panel;
            panel.gameObject.SetActive(false);
        }
    }

    public bool UnregisterPanel(string panelName) {

        if (panelTable != null && !String.IsNullOrEmpty(panelName)) {
            PanelBase panel;
            if (panelTable.TryGetValue(panelName, out panel)) {
                // Also removed from the stack, so the stack never holds an unregistered panel.
                openPanelStack.Remove(panel);
            }
            return panelTable.Remove(panelName);
        }
        return false;
    }

    public void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            CloseTopPanel();
        }
    }


    /// Open a registered Panel on the panel stack
    public void OpenPanelForward(string panelName) {
        PanelBase panel;
        // Unknown names are ignored without any message.
        bool success = panelTable.TryGetValue(panelName, out panel);
        if (success) {
            OpenPanelForward(panel);
        }
    }
    /// Open a registered Panel on the panel stack
    public void OpenPanelBackward(string panelName) {
        PanelBase panel;
        bool success = panelTable.TryGetValue(panelName, out panel);
        if (success) {
            OpenPanelBackward(panel);
        }
    }
    /// Open a registered Panel on the panel stack
    public void OpenPanelFloating(string panelName) {
        PanelBase panel;
        bool success = panelTable.TryGetValue(panelName, out panel);
        if (success) {
            OpenPanelFloating(panel);
        }
    }

    public void OpenPanelForward(PanelBase panel) {
        OpenPanel(panel, PanelOpenMode.forward);
    }

    public void OpenPanelBackward(PanelBase panel) {
        OpenPanel(panel, PanelOpenMode.back);
    }

    public void OpenPanelFloating(PanelBase panel) {
        OpenPanel(panel, PanelOpenMode.floating);
    }

    public void CloseTopPanel() {
        // The bottom panel is never closed this way. The panel below the closed one is reopened
        // without animation and told it is opening again, and the vignette hides once only the
        // base remains.
        if (openPanelStack.Count > 1) {
            CloseTop(PanelBase.PanelState.Closed);
            m_currentTop = openPanelStack[openPanelStack.Count - 1];
            m_currentTop.Open(false);
            m_currentTop.OnPanelOpening();

            if (openPanelStack.Count == 1) {
                vignette.Hide();
            }
        }
    }

    //closes the panel identified by panelName if it is the topmost panel
    public bool TryClosePanel(string panelName) {

        PanelBase panel = null;
        bool found = panelTable.TryGetValue(panelName, out panel);
        if (found && panel.Equals(m_currentTop)) {
            CloseTopPanel();
            return true;
        }
        return false;
    }

    public string TopPanelName() {
        return m_currentTop.gameObject.name;
    }



    private void OpenPanel(PanelBase targetPanel, PanelOpenMode mode) {
        // Requests for the panel already on top, or made while a transition runs, are dropped
        // rather than queued.
        if (targetPanel.Equals(m_currentTop) || runningTransitions > 0) {
            return;
        }
        runningTransitions++;

        targetPanel.gameObject.SetActive(true);


        switch (mode) {
            case PanelOpenMode.back:
                // Going back to a panel already on the stack closes just the current top. Going
                // back to any other panel hides that panel first without animation and closes the
                // whole stack, so it becomes the only entry.
                if (openPanelStack.Contains(targetPanel)) {
                    CloseTop(PanelBase.PanelState.Closed);
                }
                else {
                    targetPanel.Hide(false);
                    CloseAll(PanelBase.PanelState.Closed);
                }
                break;
            case PanelOpenMode.forward:
                CloseAll(PanelBase.PanelState.Hidden);
                break;
            case PanelOpenMode.floating:
                // Floating keeps the current panel on the stack below the new one and only tells
                // it that it lost the top.
                m_currentTop.OnPanelClosed();
                vignette.Show();
                break;
        }
        if (!openPanelStack.Contains(targetPanel)) {
            openPanelStack.Add(targetPanel);
        }

        m_currentTop = targetPanel;

        m_currentTop.Open(true);
        // The open transition holds one count until its end callback runs.
        m_currentTop.StartCoroutine(targetPanel.ScheduleTransitionEnd(PanelBase.PanelState.Open, HandleTransitionEnded));

        targetPanel.OnPanelOpening();
    }


    private void HandleTransitionEnded(object s, EventArgs a) {
        this.runningTransitions--;
        // Clamped at zero, so extra callbacks cannot make the counter negative.
        this.runningTransitions = runningTransitions < 0 ? 0 : runningTransitions;
    }

    private void CloseTop(PanelBase.PanelState toState) {
        if (m_currentTop == null) {
            return;
        }

        if (toState == PanelBase.PanelState.Open) {
            // Only warns; the panel is still removed and hidden.
            Debug.LogWarning("Cannot close a panel to State 'open'");
        }

        openPanelStack.Remove(m_currentTop);
        if (toState == PanelBase.PanelState.Closed) {
            m_currentTop.Close(true);
        }
        else {
            m_currentTop.Hide(true);
        }
        this.runningTransitions++;



        // Each close adds its own count, so navigation stays blocked until the panel has been
        // disabled.
        m_currentTop.StartCoroutine(m_currentTop.DisablePanelDelayed(HandleTransitionEnded));
        m_currentTop = null;
    }

    private void CloseAll(PanelBase.PanelState toState) {
        vignette.Hide();

        if (toState == PanelBase.PanelState.Open) {
            Debug.LogWarning("Cannot close a panel to State 'open'");
        }
        foreach (PanelBase panel in openPanelStack) {
            if (toState == PanelBase.PanelState.Closed) {
                panel.Close(true);
            }
            else {
                panel.Hide(true);
            }
            this.runningTransitions++;
            // Adds one count per stacked panel; for example, closing a stack of two adds two
            // counts on top of the one for the opening panel.
            StartCoroutine(panel.DisablePanelDelayed(HandleTransitionEnded));
        }
        openPanelStack.Clear();
        m_currentTop = null;
    }
}
