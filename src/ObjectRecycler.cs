using System.Collections.Generic;	//List
using System.Linq;
using UnityEngine;

/// <summary>
/// Pool of prefab instances; an inactive instance counts as free.
/// </summary>
public class ObjectRecycler {
	private List<GameObject> objectList;
	private GameObject objectToRecycle;
	
	#region Object Recycling Methods

	//Constructor. Instantiates some number of disabled instances of the given game object
	public ObjectRecycler(GameObject obj, int numberOfRecycledObjects)
	{
		// On null the list stays null, so every later call on this pool throws.
		if (obj == null) 
		{
			Debug.LogError("Cannot instantiate null object!");
			return;
		}
		
		objectToRecycle = obj;
		
		//create a list of game objects
		objectList = new List<GameObject>(numberOfRecycledObjects);

		//create a number of objects
		for (int i= 0; i < numberOfRecycledObjects; ++i)
		{
			GameObject newObject = Object.Instantiate(obj) as GameObject;
			newObject.SetActive(false);
			objectList.Add(newObject);
		}
	}

	~ObjectRecycler()
	{
		// clean up
		objectList = null;
		objectToRecycle = null;
	}
	
	//Return the next free object in the list (and activate it). if no free object is available, create a new one
	public GameObject nextObject()
	{
		// Grows the pool rather than failing, so callers always get an object; each growth logs a
		// warning.
		GameObject free = objectList.Where(item => !item.activeSelf).FirstOrDefault();

		//there is no free object. create a new one
		if (free == null)
		{
			free = Object.Instantiate(objectToRecycle) as GameObject;
			objectList.Add(free);
			Debug.LogWarning("WARNING: Allocating object in object recycler! Object Name: " + free.name);
		}
		
		free.SetActive(true);
		return free;
	}
	
	//Disable the GameObject
	static public void freeObject(GameObject obj)
	{
		// Static because freeing needs no pool state; the object stays listed and is reused by
		// nextObject.
		obj.gameObject.SetActive(false);
	}
	
	//Destroy all instances of the recycled object
	public void destroyAllObjects()
	{
		foreach (GameObject go in getObjectList())
		{
			Object.Destroy(go);
		}

		// The pool is unusable after this; nextObject and freeAllObjects would throw on the null
		// list.
		objectList = null;
	}
	
	//Disable all objects in the game
	public void freeAllObjects()
	{
		foreach (GameObject go in getObjectList())
		{
			freeObject(go);
		}
	}
	#endregion

	#region Accessor Methods
	//Return the list of game objects
	public List<GameObject> getObjectList()
	{
		return objectList;
	}
	#endregion
	
}
