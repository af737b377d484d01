/*
 * Keeps one pool of inactive instances for each prefab, filled in Awake with initialItemsInCache
 * copies each, so cached[i] matches prefabs[i]. The get methods reactivate a free instance or add
 * a new one, and DestroyGameObject returns an item just by deactivating it.
 */
using UnityEngine;
using System.Collections;

public class GameObjectCache : MonoBehaviour{ 
	public Transform[] prefabs;
	private ArrayList cached;
	public int initialItemsInCache=4;
	void Awake(){
		cached = new ArrayList(prefabs.Length);
		for (int i=0;i<prefabs.Length;i++){
			cached.Add(NewList(prefabs[i]));
		}
	}

	public static void DestroyGameObject(Transform transform) {
		transform.gameObject.SetActiveRecursively(false);
	}
	public Transform GetRandomItem(){
		// Integer Random.Range excludes the maximum, so with 3 pools the index is 0, 1 or 2.
		int randomIndex = Random.Range(0,cached.Count);
		return GetCachedItemFromList(randomIndex);
	}
	public Transform GetFirstItem(){
		return GetCachedItemFromList(0);
	}
	public ArrayList GetFirstArray() {
		return cached[0] as ArrayList;
	}
	private ArrayList NewList(Transform prefab){
		ArrayList list = new ArrayList(initialItemsInCache);
		for (int i=0;i<initialItemsInCache;i++){
			list.Add(NewInstance(prefab));
		}
		return list;
	}
	private Transform NewInstance(Transform prefab){
					Transform t = (Transform) Instantiate(prefab);
					t.gameObject.SetActiveRecursively(false);
					return t;
	}
	private Transform GetCachedItemFromList(int index) {
			Transform t = null;
			ArrayList list = cached[index] as ArrayList;
			foreach (Transform poolItem in list) {
				if (!poolItem.gameObject.active) {
						t = poolItem;
						break;
				}
			}
			
			// No inactive item was found, so the pool grows by one new instance.
			if (t == null) {
				t = NewInstance(prefabs[index]);
				list.Add(t);
			}							
						
			t.gameObject.SetActiveRecursively(true);
	    t.SendMessage("Init", SendMessageOptions.DontRequireReceiver);		 
			return t;
		}
	
}
