/*
 * Each frame, sets this object's forward to the reverse of the forward of the camera that renders
 * its layer, so the object faces that camera's view plane.
 */
using UnityEngine;

public class AlwaysFaceForward : MonoBehaviour
{
    private Transform thisTransform;
    private Transform cameraTransform;
	
	public void Start()
	{
		thisTransform = this.transform;
        cameraTransform = Utils.CameraUtils.GetCameraForLayer(this.gameObject.layer).transform;
	}
	
	void Update()
	{
		Vector3 normalVector = -cameraTransform.forward;
		
		if (thisTransform.forward != normalVector)
		{
            thisTransform.forward = normalVector;
		}
	}
}
