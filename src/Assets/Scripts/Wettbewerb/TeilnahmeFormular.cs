/*
 * Contest entry form. On open it fills the name, first name, birthday and email fields from the
 * static ContestData values that are non-empty. On close and before sending it copies all four
 * fields back, so entries persist between visits. Submitting calls Send and then opens a floating
 * error panel for INVALID_FORMDATA, or the sending panel otherwise.
 */
using UnityEngine;
using UnityEngine.UI;


public class TeilnahmeFormular : PanelBase {
    public Button BackButton;
    public Button AbsendenButton;
    public Button TeilnahmebedingungenButton;
    
    public InputField nameField;
    public InputField firstnameField;
    public InputField birthdayField;
    public InputField emailField;

    protected override void Start () {
        base.Start();
        BackButton.onClick.AddListener(GoToWettbewerbHub);
        AbsendenButton.onClick.AddListener(GoToWettbewerbOK);
        TeilnahmebedingungenButton.onClick.AddListener(GoToAGB);
	}

	public override void BackPressed() {
		base.BackPressed();
		BackButton.onClick.Invoke();
	}

    public override void Open(bool animated) {
        base.Open(animated);
        string fieldValue = ContestData.name;
        // Empty stored values leave whatever the field already shows.
        if (!string.IsNullOrEmpty(fieldValue)) {
            nameField.text = fieldValue;
        }

        fieldValue = ContestData.firstname;
        if (!string.IsNullOrEmpty(fieldValue)) {
            firstnameField.text = fieldValue;
        }

        fieldValue = ContestData.birthday;
        if (!string.IsNullOrEmpty(fieldValue)) {
            birthdayField.text = fieldValue;
        }

        fieldValue = ContestData.email;
        if (!string.IsNullOrEmpty(fieldValue)) {
            emailField.text = fieldValue;
        }
    }

    public override void Close(bool animated) {
        // Saved on every close of this panel, so edits made before going back or to the terms page
        // persist.
        SaveInputFields();
        base.Close(animated);
    }

    void SaveInputFields() {
        ContestData.name        = nameField.text;
        ContestData.firstname   = firstnameField.text;
        ContestData.birthday    = birthdayField.text;
        ContestData.email       = emailField.text;
    }

    void GoToWettbewerbHub() {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("WettbewerbHub");
	}

    void GoToWettbewerbOK() {
        // Saving first puts the current field values into ContestData before Send is called.
        SaveInputFields();
        Singleton<ContestData>.Instance.Send(this);

        // The state is read right after Send: INVALID_FORMDATA shows the error panel at once; any
        // other state hands over to WettbewerbSEND, which waits while the state is SENDING.
        if (ContestData.State == ContestData.ContestState.INVALID_FORMDATA)
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelFloating("WettbewerbNOK");
        else
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelFloating("WettbewerbSEND");
    }

    void GoToAGB() {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("Teilnahmebedingungen");
    }
}
