/*
 * Shows and hides a menu by scaling FoldOutAnimationRoot between 0 and 1, toggled by the Button on
 * this object. Every other child button closes the menu when clicked. Unless
 * OnlyCloseOnButtonClick is set, a left click outside both the menu and the toggle button also
 * closes it. Later changes are tweened over 0.1 seconds, while the initial state is applied
 * without animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoldoutMenu : MonoBehaviour
{
	private const float MenuOpenTweenTime = 0.1f;
	public RectTransform MenuRect;
	public RectTransform FoldOutAnimationRoot;
	public bool StartFoldoutOpen;

	protected bool _foldoutOpen;
	protected Button _foldoutButton;

	public bool OnlyCloseOnButtonClick;
    public bool CloseWhenOutsideOfButton = true;

	void Start()
	{
		_foldoutButton = GetComponent<Button>();
		foreach (var button in GetComponentsInChildren<Button>())
		{
			if (button != _foldoutButton)
			{
				button.onClick.AddListener(CloseMenu);
			}
		}
		// This must follow the GetComponent call above, and each call with true adds one more
		// ToggleMenu listener.
		ActivateToggle(true);
		_foldoutOpen = StartFoldoutOpen;
		SetMenuVisibility(false);
    }

    void Update()
    {
        // Both hit tests use the camera tagged UICamera. Clicks on the toggle button are excluded
        // because its onClick already toggles the menu.
        if (!OnlyCloseOnButtonClick && _foldoutOpen && Input.GetMouseButtonDown(0) && !RectTransformUtility.RectangleContainsScreenPoint(MenuRect, Input.mousePosition, UiCamReference) && !RectTransformUtility.RectangleContainsScreenPoint(_foldoutButton.transform as RectTransform, Input.mousePosition, UiCamReference))
        {
            ToggleMenu();
        }
    }

    private Camera _uiCamRef = null;
	private Camera UiCamReference
	{
		get
		{
			if(_uiCamRef == null)
			{
				_uiCamRef = GameObject.FindWithTag("UICamera").GetComponent<Camera>();
			}
			return _uiCamRef;
		}
	}

	public void OpenMenu()
	{
		if (!_foldoutOpen)
		{
			_foldoutOpen = true;
			SetMenuVisibility(true);
		}
	}
	public void CloseMenu()
	{
		if (_foldoutOpen)
		{
			_foldoutOpen = false;
			SetMenuVisibility(true);
		}
	}
	public void ToggleMenu()
	{
		_foldoutOpen = !_foldoutOpen;
		SetMenuVisibility(true);
	}

	private void SetMenuVisibility(bool animated)
	{
		// Stopping the named tween first keeps a running animation from overwriting the new state.
		iTween.StopByName(gameObject, "SetMenuVisibility");
		if (animated)
		{
			iTween.ValueTo(gameObject, iTween.Hash("name", "SetMenuVisibility",
				"from", _foldoutOpen ? 0f : 1f,
				"to", _foldoutOpen ? 1f : 0f,
				"time", MenuOpenTweenTime,
				"easetype", iTween.EaseType.linear,
                "onupdate", "FoldOutScale"));
		}
		else
		{
			FoldOutScale(_foldoutOpen ? 1f : 0f);
		}
	}

    private void FoldOutScale(float animValue)
	{
		FoldOutAnimationRoot.localScale = new Vector3(animValue, animValue, 1f);
    }

    public void ActivateToggle(bool enable)
	{
		if (enable)
		{
			_foldoutButton.onClick.AddListener(ToggleMenu);
		}
		else
		{
			// This removes every listener on the button, not just ToggleMenu.
			_foldoutButton.onClick.RemoveAllListeners();
		}
	}
}
