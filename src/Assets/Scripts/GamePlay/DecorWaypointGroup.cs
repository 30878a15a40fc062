/*
 * On Start, with probability chanceToAppear, places one random decor prefab at one random child
 * DecorWaypoint, then sets its height to the water surface.
 */
using UnityEngine;
using Utils;

public class DecorWaypointGroup : MonoBehaviour 
{
	public GameObject[] decorPrefabs;

	public float chanceToAppear = 0.5f;

	// Use this for initialization
	public void Start () 
	{
		// Random.value lies in [0,1], so 0.5 gives roughly even odds and a chance of 1 always
		// passes.
		if (this.decorPrefabs != null && decorPrefabs.Length > 0 && Random.value <= this.chanceToAppear) 
		{
			DecorWaypoint[] waypoints = this.GetComponentsInChildren<DecorWaypoint>();
			DecorWaypoint waypoint = Utils.RandomUtils.PickRandomFromArray<DecorWaypoint>(waypoints);
			
			GameObject prefabToInstantiate = Utils.RandomUtils.PickRandomFromArray<GameObject>(this.decorPrefabs);
			
			GameObject instance = Utils.GameObjectUtils.InstantiateGameObject(prefabToInstantiate, waypoint.transform);
			
			Vector3 position = instance.transform.position;
			position.y = MainGame.instance.GetWaterY();
			instance.transform.position = position;

		}
	}
}
