/*
 * Each LateUpdate, moves this UI object sideways to sit over the target: the target's world
 * position goes through the main camera's viewport into the UI camera's world space. Only x
 * changes; y and z stay as they were at Start.
 */
using UnityEngine;

public class UIFollowPenguinInShop : MonoBehaviour {
    public Transform target;
    private Transform thisTransform;
    private Camera uiCamera;
    private Vector3 newPosition;
    void Start()
    {
		uiCamera = NGUITools.FindCameraForLayer(this.transform.gameObject.layer);
        thisTransform =  transform;
		newPosition=thisTransform.position;
    }
    void LateUpdate () 
    {
		newPosition.x = WorldToPointOnCamera(target.position,uiCamera).x;
        thisTransform.position = newPosition;
    }
	Vector3 WorldToPointOnCamera(Vector3 position,Camera camera)
	{
		Vector3 vec=Camera.main.WorldToViewportPoint(position);
		// Depth is zeroed before the conversion; only x of the result is used.
		vec.z=0;
		vec=camera.ViewportToWorldPoint(vec);
		
		return vec;
	}
}
