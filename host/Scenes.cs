using System.Collections.Generic;
using System.IO;
using UnityEngine;

// What the game's two Unity levels hold: the objects its code expects a scene to carry.
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterLevel("loading", BuildLoading);
		Engine.RegisterLevel("Main", BuildMain);
	}

	public static TextAsset[] DescriptionXmls()
	{
		string[] files = Directory.GetFiles(Path.Combine(Engine.resourcesPath, "Descriptions"), "*.xml", SearchOption.AllDirectories);
		System.Array.Sort(files, System.StringComparer.Ordinal);
		List<TextAsset> xmls = new List<TextAsset>();
		foreach (string file in files)
		{
			TextAsset xml = new TextAsset(File.ReadAllText(file));
			xml.name = Path.GetFileNameWithoutExtension(file);
			xmls.Add(xml);
		}
		return xmls.ToArray();
	}

	static void BuildLoading()
	{
		MainController mainController = new GameObject("MainController").AddComponent<MainController>();
		mainController.descriptionXmls = DescriptionXmls();
		mainController.defaultOnPrefs = new string[] { "music", "sound" };
		mainController.fonts = new UIFont[0];
		new GameObject("LoadingScene").AddComponent<LoadingScene>();
	}

	static void BuildMain()
	{
		// The stores list each product at its price in the descriptions.
		foreach (IAPDescription iap in DescriptionDatabase.FindDescriptions<IAPDescription>())
		{
			GoogleIAB.listing[iap.skuId] = iap.defaultUSD;
			AmazonIAP.listing[iap.skuId] = iap.defaultUSD;
		}
		if (AdProviderManager.instance == null)
		{
			AdProviderManager adProviderManager = new GameObject("AdProviderManager").AddComponent<AdProviderManager>();
			adProviderManager.defaultAdConfigXmlIOS = Resources.Load("AdConfig") as TextAsset;
			adProviderManager.defaultAdConfigXmlAndroid = adProviderManager.defaultAdConfigXmlIOS;
		}
		new GameObject("Analytics").AddComponent<CreateGameAnalyticsProvider>();
		new GameObject("GiftManager").AddComponent<BradevioGiftManager>();
		new GameObject("StampCardManager").AddComponent<StampCardManager>();
		BradevioMainController mainController = new GameObject("BradevioMainController").AddComponent<BradevioMainController>();
		mainController.globalAudioListener = new GameObject("GlobalAudioListener").AddComponent<AudioListener>();
		mainController.defaultRootScene = Resources.Load("Scenes/MainMenuScene") as GameObject;
	}
}
