using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// class for the click button logic
/// </summary>
public class ClickForProgress : MonoBehaviour {
	/// <summary>
	/// the clickbutton itself.
	/// </summary>
	Button clickButton;

    /// <summary>
    /// maximum clicks per second (to prevent auto click tricks, which bore the player very much)
    /// </summary>
    public int MaxClicksPerSecond = 20;
    float _clickCountDown;
	
	/// <summary>
	/// Start this instance with initial values.
	/// </summary>
	void Start ()
	{
		clickButton = GetComponent<Button>();

        // register some events
        MonoBehaviourSingleton<GameManager>.Instance.GameModelLoaded += new System.EventHandler(Instance_GameModelLoaded);
        MonoBehaviourSingleton<GameManager>.Instance.GameModelUnloaded += new System.EventHandler(Instance_GameModelUnloaded);
	}

    /// <summary>
    /// fires when the object is destroyed
    /// </summary>
    void OnDestroy()
    {
        GameManager GM = MonoBehaviourSingleton<GameManager>.Instance;
        // remove killed elements
        if (GM != null)
        {
            GM.GameModelLoaded -= new System.EventHandler(Instance_GameModelLoaded);
            GM.GameModelUnloaded -= new System.EventHandler(Instance_GameModelUnloaded);
        }
    }

    /// <summary>
    /// update for the click detection throttling
    /// </summary>
    void Update()
    {
        // countdown for the next click detection throttling
        _clickCountDown -= Time.deltaTime;
    }

    /// <summary>
    /// event had model unload
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Instance_GameModelUnloaded(object sender, System.EventArgs e)
    {
        clickButton.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// event handler for model loaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
	void Instance_GameModelLoaded (object sender, System.EventArgs e)
    {
		clickButton.onClick.AddListener(HandleManualClick);
    }
	
	/// <summary>
	/// event fires on "mined manually" action
	/// </summary>
	void HandleManualClick ()
	{
        if (_clickCountDown <= 0 && MonoBehaviourSingleton<GameManager>.Instance.State == GameManager.GameState.Running)
        {
            // in the code below, a "mining" operation is implemented as checking bonus premises(milestone amounts and booster)
            // and applying them to the Bank.
            MonoBehaviourSingleton<GameManager>.Instance.GameCore.GameActionElements.ApplyManualEffect();
            _clickCountDown = 1f / MaxClicksPerSecond;
        }
	}
}
