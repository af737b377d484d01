using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Creates prefab instances on demand; nothing is pooled, so each GetObject call makes a new object
/// and KillObject destroys it.
/// </summary>
public class CacheArray : MonoBehaviour {
	public Transform[] prefabs;
	private ArrayList[] cacheArray;

	//	Properties

	public int Count {
		get { return prefabs.Length; }
	}


	void Awake () {
	}

	//	Create a new instance of the prefab at prefabIndex and initialize it
	public Transform GetObject(int prefabIndex){
		Transform instance;

		// Every call instantiates a fresh copy, then sends "Init" so the copy can set itself up.
		// The prefabIndex must be within prefabs.
		instance = (Transform)Instantiate(prefabs[prefabIndex]);

		instance.gameObject.SendMessage("Init",SendMessageOptions.DontRequireReceiver);
		return instance;
	}

	//	Notify an object and destroy it
	public void KillObject(Transform instance){
		// "DestroyMe" goes out before Destroy so receivers still run on a live object. Destroy
		// itself only takes effect at the end of the frame.
		if (instance != null) {
			instance.gameObject.SendMessage("DestroyMe",SendMessageOptions.DontRequireReceiver);
			if(instance.gameObject != null) {
				Destroy(instance.gameObject);
			}
		}
	}



	//	Creates a new instance of prefabType, already set to inactive
	private Transform NewInstance(Transform prefab){
		Transform instance = (Transform)Instantiate(prefab);
		SetPrefabActive (instance, false);
		return instance;
	}

	/// <summary>
	/// "Init" is sent only when activating, so a deactivated instance gets no setup call.
	/// </summary>
	public static void SetPrefabActive(Transform gameObject, bool val){
		gameObject.gameObject.SetActiveRecursively (val);
		if (val) {
			gameObject.SendMessage ("Init", SendMessageOptions.DontRequireReceiver);
		}
	}


	//	Creates a new List and instanciates 4 items for future use
	private ArrayList NewList(Transform prefab){
		ArrayList temporalList = new ArrayList(4);
		for (int i = 0; i < 4; i++) {
			temporalList.Add(NewInstance(prefab));
		}
		return temporalList;	
	}
}
