/*
 * Keeps a water plane under a target and scrolls its material so the surface appears fixed in the
 * world; it runs in edit mode too. Start derives texture units per world unit and one plane
 * segment's size from the local scale. LateUpdate places the plane ahead of the target, snapped
 * with MathUtils.SnapToValue to the segment width. It then sets the texture offset and the
 * WaveOffset vector from the new position.
 */
using UnityEngine;
using Utils;

[ExecuteInEditMode]
public class ToonWaterFollow : MonoBehaviour 
{
	public Transform target;
	public Vector2 planeSegmentCount = new Vector2(22, 22);
	
	private Vector2 planeSegmentWidth;
	private Vector2 texturePositionScale;

	private Transform thisTransform;

	private void Awake()
	{
		this.thisTransform = this.transform;
	}

	// Use this for initialization
	public void Start () 
	{
		Material material = this.renderer.sharedMaterial;
		if (material)
		{
			this.texturePositionScale = new Vector2(
				material.mainTextureScale.x / this.thisTransform.localScale.x,
				material.mainTextureScale.y / this.thisTransform.localScale.z);
		}

		// Example: a local x scale of 44 with 22 segments gives a segment width of 2, the value
		// the x position is snapped to.
		this.planeSegmentWidth = new Vector2(this.thisTransform.localScale.x / this.planeSegmentCount.x, this.thisTransform.localScale.z / this.planeSegmentCount.y);
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		Material material = this.renderer.sharedMaterial;
		
		if (!material) 
			return;
		
		Vector3 planeScale = this.thisTransform.localScale;
		
		Vector3 targetForward = target.forward;
		targetForward.y = 0;
		targetForward = targetForward.normalized;

		// keep the forward vector from reaching absolute X or Z for apperiance
		targetForward.x = Mathf.Min (Mathf.Max (targetForward.x, -0.95f), 0.95f);
		targetForward.z = Mathf.Min (Mathf.Max (targetForward.z, -0.95f), 0.95f);
		
		this.thisTransform.position = new Vector3(
			MathUtils.SnapToValue(target.position.x - planeScale.x/2f + (planeScale.x / 2f) * targetForward.x, this.planeSegmentWidth.x), 
			this.thisTransform.position.y, 
			MathUtils.SnapToValue(target.position.z - planeScale.z/2f + (planeScale.z / 2f) * targetForward.z, this.planeSegmentWidth.y));

		Vector3 position = this.thisTransform.position;
		material.mainTextureOffset = new Vector2(
			position.x * texturePositionScale.x, 
			position.z * texturePositionScale.y);


		material.SetVector("WaveOffset", new Vector4(position.x, 0, position.z, 0));
	}
}
