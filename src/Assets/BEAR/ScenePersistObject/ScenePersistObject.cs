/*
 * Keeps flagged objects alive across scene loads and tracks them in a static list that other code
 * can search by name. Awake registers an object; StopScenePersistence unregisters it so the next
 * level load destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScenePersistObject : MonoBehaviour {
	public bool PersistOnLoad = true;
	public static List<ScenePersistObject> PersistantObjects;


	public static bool PersistantObjectExistsWithName(string name)
	{
		if(PersistantObjects != null)
		{
				try
				{
						// Any exception during the search counts as no match.
						return PersistantObjects.Find(p => p.gameObject.name == name) != null;
				}
				catch
				{
					return false;
				}
		}
		return false;
	}

	void Awake ()
	{
		if(PersistantObjects == null)
		{
			PersistantObjects = new List<ScenePersistObject>();
		}
		if (PersistOnLoad)
		{
			DontDestroyOnLoad (gameObject);
			PersistantObjects.Add (this);
		}
	}
	
	void StopScenePersistence ()
	{
		PersistOnLoad = false;
		PersistantObjects.Remove (this);
	}

	void OnLevelWasLoaded (int level)
	{
		if (!PersistOnLoad)
		{
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Removes the entry however the object dies, so the list keeps no destroyed objects.
	/// </summary>
	void OnDestroy()
	{
		if(PersistantObjects != null)
			PersistantObjects.Remove (this);
	}

}
