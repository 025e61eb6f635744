/*
 * Turns a small HTML-like markup string into a vertical stack of prefab instances; assigning text
 * destroys the current children and rebuilds them. The string is split on '<', so each piece
 * starts with a tag name and runs to the next '<'. Closing tags are ignored except /ul>, which
 * lowers the list depth. Headers and paragraphs receive their remaining text, br adds a spacer,
 * and list items pick a prefab by depth.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[RequireComponent(typeof(VerticalLayoutGroup))]
public class FormattedText : MonoBehaviour {

	public const string TAG_HEADER = "h>";
	public const string TAG_PARAGRAPH = "p>";
	public readonly string[] TAG_BR = new string[] {"br>", "br/>"};
	public const string TAG_UNORDEREDLIST = "ul>";
	public const string TAG_UNORDEREDLIST_CLOSING = "/ul>";
	public const string TAG_LISTITEM = "li>";
	public const string TAG_LINEFEED = "\n";

	[SerializeField]
	private GameObject headingPrefab;
	[SerializeField]
	private GameObject paragraphPrefab;
	[SerializeField]
	private GameObject linebreakPrefab;
	[SerializeField]
	private GameObject listItemLevel0Prefab;
	[SerializeField]
	private GameObject listItemLevel1Prefab;



	public string text
	{
		set
		{
			CleanChildren ();
			RebuildChildren(value);
		}
	}

	protected void CleanChildren ()
	{
		foreach (Transform child in transform)
		{
			Destroy(child.gameObject);
		}
	}

	protected void RebuildChildren (string value)
	{
		int ulLevel = 0;

		// Example: "<h>Title<p>Body" splits into "", "h>Title" and "p>Body"; the empty first piece
		// is skipped.
		string[] results = value.Split(new string[] {"<"}, System.StringSplitOptions.None);
		foreach (var x in results)
		{
			if (!string.IsNullOrEmpty(x))
			{
				if (!x.StartsWith("/"))
				{
					if (CheckTag(x, TAG_HEADER))
					{
						GameObject element = InstantiatePrefab (headingPrefab);
						Text t = element.GetComponent<Text>();
						t.text = RemoveStartTag (x, TAG_HEADER);
					}
					else if(CheckTag(x, TAG_BR))
					{
						InstantiatePrefab (linebreakPrefab);
					}
					else if(CheckTag(x, TAG_PARAGRAPH))
					{
						GameObject element = InstantiatePrefab (paragraphPrefab);
						Text t = element.GetComponent<Text>();
						t.text = RemoveStartTag (x, TAG_PARAGRAPH);
					}
					else if(CheckTag(x, TAG_UNORDEREDLIST))
					{
						ulLevel++;
					}
					else if(CheckTag(x, TAG_LISTITEM))
					{
						string itemContent = RemoveStartTag (x, TAG_LISTITEM);
						if (itemContent.Length > 0)
						{
							// Skips only an item whose content is exactly one linefeed, as from
							// "<li>\n".
							if (!CheckTag (itemContent, TAG_LINEFEED) || itemContent.Length != 1)
							{
								GameObject element = null;
								// Depth 0 or 1 uses the level-0 prefab; two or more open ul tags
								// use the level-1 prefab.
								if (ulLevel <= 1)
								{
									element = InstantiatePrefab (listItemLevel0Prefab);
								}
								else
								{
									element = InstantiatePrefab (listItemLevel1Prefab);
								}
								Text[] texts = element.GetComponentsInChildren<Text>();
								if (texts != null && texts.Length > 0)
								{
									// Only the last Text in the instance's hierarchy gets the
									// content; earlier Texts keep theirs.
									texts[texts.Length - 1].text = itemContent;
								}
							}
						}
					}
				}
				else if(CheckTag(x, TAG_UNORDEREDLIST_CLOSING))
				{
					ulLevel--;
				}
			}
		}
	}

	protected GameObject InstantiatePrefab(GameObject prefab)
	{
		// Parents the instance here, then resets scale to one and local z to zero, keeping x and
		// y.
		GameObject element = Instantiate (prefab) as GameObject;
		Transform rect = element.GetComponent<Transform> ();
		rect.SetParent (transform);
		rect.localScale = Vector3.one;
		Vector3 localPosition = rect.localPosition;
		localPosition.z = 0;
		rect.localPosition = localPosition;


		return element;
	}

	/// <summary>
	/// True if the string starts with any of the tags, so both "br&gt;" and "br/&gt;" match.
	/// </summary>
	protected bool CheckTag(string s, string[] tags)
	{
		bool result = false;
		foreach (var tag in tags)
		{
			result |= CheckTag (s, tag);
		}
		return result;
	}
	protected bool CheckTag(string s, string tag)
	{
		return s.StartsWith (tag);
	}

	protected string RemoveStartTag(string s, string tag)
	{
		// Clamps to the string's length, so a piece shorter than the tag becomes empty instead of
		// throwing.
		return s.Remove (0, Mathf.Min (s.Length, tag.Length));
	}
}
