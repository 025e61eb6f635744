using UnityEngine;
using UnityEngine.UI;
using static BFLocalization;
using System.Xml.Serialization;

/*! \file 
 */


/*! \brief Shows an image only for the language it was made for.  

  */
public class SpriteLocalize : MonoBehaviour {

	/*! \brief The language of this sprite. The Image component is disabled if it is not the user's current language.
	  */
	[Tooltip("Disables the Image component if this Language is not the user's current language.")]
	public Language SpriteLanguage;
	
	/*! \brief Disables the Image component if this language does not match the current language.
	  */
	protected void Awake () {
		Image image = GetComponent<Image>();
		// This check runs once in Awake and can only disable the image, never re-enable it. A
		// missing Image is ignored.
		if (!BFLocalization.CurrentLanguage().Equals(SpriteLanguage) && image != null) {
			image.enabled = false;
		}
		
	}
	
	/*! \brief Utility method to find the current game object's name with its parent's name. 
	  * \return Returns a string with the full name of this game object.*/
	private string FullName() {
		// Only the direct parent's name is included.
		return ((transform.parent != null) ? transform.parent.name + "." : string.Empty) + name;
	}
}
