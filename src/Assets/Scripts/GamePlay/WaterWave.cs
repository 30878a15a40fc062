/*
 * Animates a water material every frame, in edit mode too. The offset is WaveSpeed times Time.time
 * / 400, with each part wrapped into [0,1). The first matrix uses x and y, and the second uses z
 * and w at half scale.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WaterWave : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
		if (!this.renderer)
			return;

		Material material = this.renderer.sharedMaterial;
		
		if (!material) 
			return;
		
		Vector4 waveSpeed = material.GetVector("WaveSpeed");

		float t = Time.time / 400f;
		Vector4 vertex = waveSpeed * t;

		vertex.x = Mathf.Repeat(vertex.x, 1f);
		vertex.y = Mathf.Repeat(vertex.y, 1f);
		vertex.z = Mathf.Repeat(vertex.z, 1f);
		vertex.w = Mathf.Repeat(vertex.w, 1f);
		material.SetVector("_WaveOffset", vertex);
		
		float waveScale = material.GetFloat("_WaveScale");
		
		
		float scale;
		Vector3 waveScale3;
		Matrix4x4 m;
		
		// The scale drifts by at most waveScale/4000 around waveScale, and the second matrix by
		// half that.
		scale = waveScale * ((Mathf.Sin(Time.time) / 4000f) + 1);
		waveScale3 = new Vector3(1.0f/scale, 1.0f/scale, 1.0f);
		m = Matrix4x4.TRS(new Vector3(vertex.x, vertex.y, 0.0f), Quaternion.identity, waveScale3);
		material.SetMatrix( "_WaveMatrix", m );
		
		
		scale = waveScale * ((Mathf.Sin(Time.time + 0.1f) / 8000f) + 1);
		waveScale3 = new Vector3(1.0f/scale, 1.0f/scale, 1.0f);
		m = Matrix4x4.TRS(new Vector3(vertex.z, vertex.w, 0.0f), Quaternion.identity, waveScale3 * 0.5f);
		material.SetMatrix( "_WaveMatrix2", m );

	}
}
