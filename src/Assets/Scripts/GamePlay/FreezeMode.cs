using UnityEngine;

public class FreezeMode : MonoBehaviour
{
	public int defaultTapCount = 5;
	public string breakParticlePrefab = "ParticlePrefabs/iceblock_particles";
	public int tapCount;

	private MainGame mainGame;

	private void Awake()
	{
		mainGame = GetComponent<MainGame>();
		Reset();
	}

	private void Update()
	{
		if (!mainGame.playerController.frozen)
		{
			Remove(false);
		}
	}

	public void Reset()
	{
		enabled = true;
		tapCount = Mathf.FloorToInt(mainGame.GetUpgradedValue<IceBlockTapsStatUpgradeDescription>(defaultTapCount));
		mainGame.playerController.frozen = true;
		mainGame.iceBlockTapPanel.Show(this);
		mainGame.iceBlockTapPanel.RefreshCount();
	}

	public void OnTapped()
	{
		if (tapCount > 0)
		{
			tapCount--;
			if (tapCount == 0)
			{
				Remove(true);
			}
		}
	}

	public void Remove(bool addParticles)
	{
		enabled = false;
		mainGame.playerController.frozen = false;
		mainGame.iceBlockTapPanel.Hide();
		if (addParticles)
		{
			GameObject particles = mainGame.InstantiateEffectGameObject(breakParticlePrefab);
			particles.transform.position = mainGame.playerController.cachedTransform.position;
		}
		Destroy(this);
	}
}
