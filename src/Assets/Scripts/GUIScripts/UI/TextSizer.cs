/*
 * Base for fixed font sizes: SetTextSize writes the subclass's GetSize into the Text, also from
 * the context menu.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public abstract class Textsizer : MonoBehaviour
{
	protected abstract int GetSize ();

	[ContextMenu("Set Text size")]
	protected void SetTextSize()
	{
		Text text = GetComponent<Text>();
		text.fontSize = GetSize ();
	}

}
