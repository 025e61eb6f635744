using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's bank status: The amount of nuggets.
/// </summary>
public class BankView : MonoBehaviour {

	/// <summary>
	/// Label to show the Bank's status.
	/// </summary>
	public Text progressLabel;
	public Image[] effectFrames;
	
	/// <summary>
	/// The Bank
	/// </summary>
	private Bank bank;
    Vector3 TextAnimUpScale;
    int tShowAmount;
    int lastShowAmount;
    float amountAnimT;
	
	/// <summary>
	/// Initiate this instance with starting values.
	/// </summary>
	void Start () {
        TextAnimUpScale = new Vector3(1.2f, 1.2f, 1f);
        // Removed again in OnDestroy; removing a new delegate works because delegates match by
        // target and method.
        MonoBehaviourSingleton<GameManager>.Instance.GameModelLoaded += new System.EventHandler(HandleGameModelLoaded);
        MonoBehaviourSingleton<GameManager>.Instance.GameModelUnloaded += new System.EventHandler(HandleGameModelUnloaded);
    }


    /// <summary>
    /// fires when the game model was unloaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void HandleGameModelUnloaded(object sender, System.EventArgs e)
    {
        // Expects a model load to have happened first, since bank is null until then.
        bank.BankAmountChanged -= new Bank.BankAmountChangedDelegate(Bank_BankAmountChanged);
        bank = null;
    }

    /// <summary>
	/// fires when the game model was loaded
	/// </summary>
	/// <param name="s"></param>
	/// <param name="a"></param>
    void HandleGameModelLoaded (object s, System.EventArgs a)
	{
		bank = MonoBehaviourSingleton<GameManager>.Instance.GameCore.Bank;
		bank.BankAmountChanged += new Bank.BankAmountChangedDelegate(Bank_BankAmountChanged);
		
		progressLabel.text = UnitStrings.GetPriceString(bank.Amount);
        lastShowAmount = tShowAmount = bank.Amount;
	}
	
    void Update()
    {
        // The count only advances while the game is running; in other states the timer holds and
        // the count resumes later.
        if (MonoBehaviourSingleton<GameManager>.Instance.State == GameManager.GameState.Running)
        {
            if (amountAnimT > 0)
            {
                // Counts the label from lastShowAmount toward bank.Amount as amountAnimT falls
                // from 0.5 to 0. For example, counting from 100 to 200 with 0.25 left shows 150.
                // The int cast drops the fraction.
                tShowAmount = (int) Mathf.Lerp(bank.Amount, lastShowAmount, amountAnimT / .5f);
                amountAnimT -= Time.deltaTime;
                if (amountAnimT <= 0)
                {
                    // The last frame inside the count still shows an in-between value, so the
                    // exact amount is set once the timer runs out.
                    lastShowAmount = bank.Amount;
                    tShowAmount = lastShowAmount;
                }
                progressLabel.text = UnitStrings.GetPriceString(tShowAmount);
            }
        }
    }
    /// <summary>
    /// event handler for bank amount changes
    /// </summary>
    /// <param name="changeType"></param>
    private void Bank_BankAmountChanged(Bank.ChangeType changeType)
    {
        // The new count starts from the value on screen, so a change during a running count
        // carries on without a jump.
        lastShowAmount = tShowAmount;
        // Must match the 0.5 divisor used in Update.
        amountAnimT = .5f;

        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 2f, "time", .3f, "easetype", iTween.EaseType.linear, "onupdatetarget", gameObject, "onupdate", "TweenUpdateTextColor"));

        if (changeType == Bank.ChangeType.EarningBoost || changeType == Bank.ChangeType.EarningMilestone)
            iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 2f, "time", 1f, "easetype", iTween.EaseType.linear, "onupdatetarget", gameObject, "onupdate", "TweenUpdateEffectFrames"));
    }

    /// <summary>
    /// tween update for the label text color and size
    /// </summary>
    /// <param name="tweenValue"></param>
    private void TweenUpdateTextColor(float tweenValue)
    {
        // The tween runs from 0 to 2, so v goes 1 to 0 and back to 1: dark grey at normal size,
        // then red at 1.2 times size at the midpoint, then back.
        float v = Mathf.Abs(1f - tweenValue);

        progressLabel.color = Color.Lerp(UIGraphicColor.ColorUIRed, UIGraphicColor.ColorUIDarkGrey, v);
        progressLabel.rectTransform.localScale = Vector3.Lerp(TextAnimUpScale, Vector3.one, v);
    }

    /// <summary>
    /// updates the effect frames
    /// </summary>
    /// <param name="tweenValue"></param>
    private void TweenUpdateEffectFrames(float tweenValue)
    {
        // calculate entering time distance for each nugget to have an animation, 
        // that is starting later for "visually higher" nuggets
        for (int i = 0; i < effectFrames.Length; i++)
        {
            float timeDistanceFactor = i;
            timeDistanceFactor = timeDistanceFactor * 0.5f;
            // Each frame starts 0.5 later than the one before. Lerp clamps its factor, so frame 2
            // at tweenValue 1.5 has rectT 0.5 and is half stretched and half opaque. Past rectT 1
            // a frame stays fully stretched and clear.
            float rectT = tweenValue - timeDistanceFactor;
            Color col = effectFrames[i].color;

            // calculate new scale
            Vector3 tScale = Vector3.Lerp(Vector3.one, new Vector3(2,4,1), rectT);
                
            // calculate animation colors
            if (rectT <= 0)     // first is white translucent --> it is sleeping
                col.a = 0;
            else      // waking up...
                col.a = Mathf.Lerp(1, 0, rectT);

            // set new properties
            effectFrames[i].rectTransform.localScale = tScale;
            // Color is a struct, so the changed copy must be written back.
            effectFrames[i].color = col;
        }
    }


    

    /// <summary>
    /// fires on destruction of this object
    /// </summary>
    void OnDestroy()
    {
        // remove event handler
        if (bank != null)
            bank.BankAmountChanged -= new Bank.BankAmountChangedDelegate(Bank_BankAmountChanged);

        GameManager GM = MonoBehaviourSingleton<GameManager>.Instance;
        // remove killed elements
        if (GM != null)
        {
            GM.GameModelLoaded -= new System.EventHandler(HandleGameModelLoaded);
            GM.GameModelUnloaded -= new System.EventHandler(HandleGameModelUnloaded);
        }
    }
}
