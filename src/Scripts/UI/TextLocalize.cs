using UnityEngine;
using UnityEngine.UI;
using static BFLocalization;


/** \file
 */


/*! \brief Sets the localized text for a text key on the Text or FormattedText component of this game object.
	
	It also runs in the editor. 
  */
[ExecuteInEditMode]
public class TextLocalize : MonoBehaviour {

	/*! \brief The text key.
		*/
	public string key;

	/*! \brief The text transform applied to the localized text.
		*/
	public TextTransform textTransform = TextTransform.None;

	/*! \brief Refreshes the text when the object wakes up.
	*/
	protected void Awake () 
	{
		// ExecuteInEditMode makes Awake run in the editor too, so the text also shows outside play
		// mode.
		RefreshText(BFLocalization.verbose);
	}


    /*! \brief Refresh the text from the key, if a key is set.
        * \param[in] verbose verbosity option
        */
    public void RefreshText(bool verbose) {
		// An empty key leaves whatever text is already set.
		if (!string.IsNullOrEmpty(key)) {
			RefreshText(BFLocalization.GetText(new TextKey(key), textTransform),verbose);
		}
	}

    /*! \brief Write the text to the Text component, or else to the FormattedText component.
        * \param[in] text the text to show
        * \param[in] verbose verbosity option
        */
	protected void RefreshText(string text, bool verbose) {
		Text label = GetComponent<Text>();
		FormattedText formattedText = GetComponent<FormattedText>();
		
		// Text takes precedence over FormattedText. With neither component, nothing is written.
		if (label != null){
			label.text = text;
			
		} else if (formattedText != null){
			formattedText.text = text;
		}
	}

    /*! \brief Utility method to find the current game object's name with its parent's name. 
	  * \return Returns a string with the full name of this game object.*/
    protected string FullName() {
		// Only the direct parent's name is included.
		return ((transform.parent != null) ? transform.parent.name + "." : string.Empty) + name;
	}
}
