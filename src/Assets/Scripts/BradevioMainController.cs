/*
 * Acts as a singleton hub that owns the current root scene object and a shared audio listener.
 * Awake registers the instance, attaches a set of manager components to this GameObject and
 * preloads an interstitial ad. Start then adopts a scene object already tagged RootScene, or
 * builds one from defaultRootScene or from the named intro scene, depending on the IntroPlayed
 * preference. Every switch goes through SetRootScene, which destroys the previous root before
 * storing the new one, so other code can parent objects under rootScene and broadcast to it.
 * Global audio sources are extra AudioSource components on the listener's GameObject and are found
 * again by clip name.
 */
using UnityEngine;
using System;
using Utils;

public class BradevioMainController : SingletonBehaviour
{
	/// <summary>
	/// Set only through SetRootScene and cleared by DestroyRootScene; the methods that parent or
	/// broadcast under it dereference it, so they need a root scene to be set.
	/// </summary>
	public GameObject rootScene { get; private set; }

	public GameObject defaultRootScene;
	public AudioListener globalAudioListener;

	public bool disableInterstitialAd { get; set; }

	void Awake()
	{
		// Registration comes first so that instance already resolves while the AddComponent calls
		// below run the new components' Awake.
		RegisterInstance ();

		gameObject.AddComponent<GameEventManager> ();

		gameObject.AddComponent<IAPManager> ();
		gameObject.AddComponent<ChallengeManager>();
		gameObject.AddComponent<NotificationsScheduler>();
		gameObject.AddComponent<ShowCharacterUnlockMenu> ();
		gameObject.AddComponent<AdProviderEventManager> ();
		gameObject.AddComponent<FlyconManager> ();

		this.disableInterstitialAd = false;

		InterstitialAdManager.PreloadInterstitialAd (10001, false);
	}

	void OnDestroy()
	{
		RemoveInstance ();
	}

	public static BradevioMainController instance
	{
		get
		{
			return GetInstance<BradevioMainController> ();
		}
	}

	public void Start()
	{
        MainController.instance.localPlayer.achievementManager.RegisterAchievementListeners();

        GameObject existingRootScene = GameObject.FindGameObjectWithTag("RootScene");
		if (existingRootScene != null)
		{
			SetRootScene(existingRootScene);
		}

		if (rootScene == null)
		{
			// IntroPlayed defaults to false, so a first launch gets the intro scene and later
			// launches get a copy of defaultRootScene.
			if(Prefs.GetBool("IntroPlayed", false))
			{
				SetRootScene((GameObject)Instantiate(defaultRootScene));
			}
			else
			{
				SetRootScene("Scenes/IntroScene");
			}
		}
	}

	public void SetRootScene(string rootSceneName)
	{
		// The old root is destroyed before the new one is instantiated, so both never exist at
		// once; the private overload repeats the call, which then finds rootScene already null.
		DestroyRootScene();
		SetRootScene(GameObjectDatabase.instance.InstantiateGameObject(rootSceneName));
	}

	private void SetRootScene(GameObject newRootScene)
	{
		DestroyRootScene();
		rootScene = newRootScene;

		//Set default global audio before anything potentially changes the audio listener to make sure there is always a listener
		Camera camera = Camera.main;
		if(camera != null)
		{
			SetGlobaAudioListenerFollowTarget(camera.transform);
		}

		// A full garbage collection runs after every scene switch, just after the old root has
		// been released.
		System.GC.Collect(); 
	}
	
	public void DestroyRootScene()
	{
		if(rootScene != null)
		{
			Destroy(rootScene);
			// Unity destroys the object at the end of the frame, but the field is cleared now so a
			// repeated call does nothing.
			rootScene = null;
		}
	}

	public GameObject InstantiateGameObjectUnderRootScene(string name)
	{
		return GameObjectDatabase.instance.InstantiateGameObject(name, rootScene.transform);
	}

	public GameObject InstantiateGameObjectUnderRootScene(GameObject gameObject)
	{
		GameObject instance = Instantiate(gameObject) as GameObject;
		AttachToRootScene(instance.transform);
		return instance;
	}

	public void AttachToRootScene(Transform transform)
	{
		// Assigning parent keeps the object's world position, rotation and scale and adjusts its
		// local values to match.
		transform.parent = rootScene.transform;
	}

	public void SetGlobaAudioListenerFollowTarget(Transform target)
	{
		// One Follow component is reused, added on the first call only, so later calls just
		// retarget it.
		Follow follow = globalAudioListener.GetComponent<Follow>();
		if(follow == null)
		{
			follow = globalAudioListener.gameObject.AddComponent<Follow>();
		}
		follow.targetTransform = target;
	}

	public AudioSource CreateGlobalAudioSource()
	{
		// Each call adds a new AudioSource to the listener object; only RemoveGlobalAudio takes
		// one away.
		return globalAudioListener.gameObject.AddComponent<AudioSource>();
	}

	public AudioSource PlayGlobalMusic(AudioClip audioClip)
	{
		AudioSource audioSource = CreateGlobalAudioSource();
		AudioUtils.PlayAudio(audioSource, audioClip, AudioChannelType.Music);
		return audioSource;
	}

	public bool IsGlobalAudioPlaying(string audioClipName)
	{
		return FindGlobalAudioSource(audioClipName) != null;
	}

	public void RemoveGlobalAudio(string audioClipName)
	{
		AudioSource audioSource = FindGlobalAudioSource(audioClipName);
		if(audioSource != null)
		{
			audioSource.Stop();
			Destroy(audioSource);
		}
	}

	public AudioSource FindGlobalAudioSource(string clipName)
	{
		AudioSource[] audioSources = globalAudioListener.GetComponents<AudioSource>();
		foreach (AudioSource audioSource in audioSources)
		{
			// Sources without a clip are skipped, and the first source whose clip name matches is
			// returned.
			if(audioSource.clip && audioSource.clip.name == clipName)
			{
				return audioSource;
			}
		}

		return null;
	}

	public void BroadcastToAllAudioSources(string message, bool on)
	{
		// The message and its bool go to the listener object, the root scene and all their
		// children; objects without a matching method are ignored.
		globalAudioListener.gameObject.BroadcastMessage (message, on, SendMessageOptions.DontRequireReceiver);
		rootScene.BroadcastMessage(message, on, SendMessageOptions.DontRequireReceiver);
	}

	void OnPause(bool isPausing)
	{
		// Gifts are checked only on resume, when isPausing is false, using the time from
		// DateTimeManager.
		if(!isPausing)
		{
			GiftManager.instance.CheckForGifts(MainController.instance.facebookSocialPlatformManager, DateTimeManager.instance.Now);
		}
	}

	public bool HasPlayedAtLeastOneGame()
	{
		// Any experience above zero counts as having played.
		return MainController.instance.localPlayer.exp > 0;
	}
}
