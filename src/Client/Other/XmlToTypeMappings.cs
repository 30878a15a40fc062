/*
 * Maps XML element names to the classes that represent them, so a loader can build an object for a
 * named element through CreateInstanceFromXmlName. The table is a static dictionary filled once by
 * the static constructor before the class is first used. It covers descriptions for shop items,
 * achievements, track sections, pickups, powerups, challenges and other configuration, as well as
 * requirement and modifier classes. Lookup uses the exact key with the default case-sensitive
 * string comparison, and an unknown name yields null instead of an exception.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Achievements.Descriptions;
using Achievements;
using Powerups;
using TrackSections;
using Item;
using Requirements;
using Modifiers;

public class XmlToTypeMappings
{
	/// <summary>
	/// Public and writable, so entries added elsewhere after the static constructor also take part
	/// in lookups.
	/// </summary>
	public static Dictionary<string, Type> mappings;

	/// <summary>
	/// Runs once, before the first access to mappings or CreateInstanceFromXmlName. Dictionary.Add
	/// throws on a duplicate key, so adding a name already in the table makes the type initializer
	/// fail, and every later use of the class then throws TypeInitializationException.
	/// </summary>
	static XmlToTypeMappings()
	{
		mappings = new Dictionary<string, Type>();
		// Two names map to DescriptionGroup, so both "group" and "trackSections" elements produce
		// the same container type.
		mappings.Add("group", typeof(DescriptionGroup));
		mappings.Add("trackSections", typeof(DescriptionGroup));
		mappings.Add("coinPack", typeof(CoinPackDescription));
		mappings.Add("cashPack", typeof(CashPackDescription));
		mappings.Add("iap", typeof(IAPDescription));
		mappings.Add("iapStarterPack", typeof(IAPStarterPackDescription));
		// Achievement descriptions. For example, "scoreAchievement" yields a
		// ScoreAchievementDescription, which ScoreAchievement reads back through its as-cast
		// description property; a mismatched type there would give null.
		mappings.Add("scoreAchievement", typeof(ScoreAchievementDescription));
		mappings.Add("pickuplessAchievement", typeof(PickuplessAchievementDescription));
		mappings.Add("accumulatedDistanceAchievement", typeof(AccumulatedDistanceAchievementDescription));
		mappings.Add("completedRunAchievement", typeof(CompletedRunAchievementDescription));
		mappings.Add("unlockPenguinAchievement", typeof(UnlockPenguinAchievementDescription));
		mappings.Add("usePowerupAchievement", typeof(UsePowerupAchievementDescription));
		mappings.Add("overtakeFriendScoreAchievement", typeof(OvertakeFriendScoreAchievementDescription));
		mappings.Add("collectCoinAchievement", typeof(CollectCoinAchievementDescription));
		mappings.Add("collideMushroomAchievement", typeof(CollideMushroomAchievementDescription));
		mappings.Add("levelUpPenguinAchievement", typeof(LevelUpPenguinAchievementDescription));
		mappings.Add("supportCharacterWithLevelAchievement", typeof(SupportCharacterWithLevelAchievementDescription));
		mappings.Add("collectIngamePowerupAchievement", typeof(CollectIngamePowerupAchievementDescription));
		mappings.Add("sendGiftAchievement", typeof(SendGiftAchievementDescription));
		mappings.Add("receiveGiftAchievement", typeof(ReceiveGiftAchievementDescription));
		mappings.Add("facebookFriendAchievement", typeof(FacebookFriendAchievementDescription));
		mappings.Add("completeChallengeAchievement", typeof(CompleteChallengeAchievementDescription));
		mappings.Add("continueGameAchievement", typeof(ContinueGameAchievementDescription));
		// Track section descriptions.
		mappings.Add("gameObjectSection", typeof(GameObjectSectionDescription));
		mappings.Add("straightSection", typeof(StraightSectionDescription));
		mappings.Add("treeTrunkSection", typeof(TreeTrunkSectionDescription));
		mappings.Add("treeTubeSection", typeof(TreeTubeSectionDescription));
		mappings.Add("animateRandomObjectOnPlayerApproachSection", typeof(AnimateRandomObjectOnPlayerApproachSectionDescription));
		mappings.Add("randomAnimateOnPlayerApproachSection", typeof(RandomAnimateOnPlayerApproachSectionDescription));
		mappings.Add("animateOnPlayerApproachSection", typeof(AnimateOnPlayerApproachSectionDescription));
		mappings.Add("randomGroupSection", typeof(RandomGroupSectionDescription));
		mappings.Add("curveSection", typeof(CurveSectionDescription));
		mappings.Add("fallingIciclesSection", typeof(FallingIciclesSectionDescription));
		// Requirements map straight to their own classes rather than to a separate description
		// type, so the created object is the requirement itself.
		mappings.Add("lessThanNSectionSinceStartRequirement", typeof(LessThanNSectionSinceStartRequirement));
		mappings.Add("levelHeightRequirement", typeof(LevelHeightRequirement));
		mappings.Add("notLastSectionWithTagRequirement", typeof(NotLastSectionWithTagRequirement));
		mappings.Add("activePowerupRequirement", typeof(ActivePowerupRequirement));
		mappings.Add("activeFishFrenzyRequirement", typeof(ActiveFishFrenzyRequirement));
		mappings.Add("activeWeeklyChallengeRequirement", typeof(ActiveWeeklyChallengeRequirement));
		mappings.Add("activeCollectLetterTaskRequirement", typeof(ActiveCollectLetterTaskRequirement));
		mappings.Add("atLeastDistanceFromLastPowerupRequirement", typeof(AtLeastDistanceFromLastPowerupRequirement));
		mappings.Add("atLeastDistanceRequirement", typeof(AtLeastDistanceRequirement));
		mappings.Add("atMostDistanceRequirement", typeof(AtMostDistanceRequirement));
		mappings.Add("ownsItemInInventoryRequirement", typeof(OwnsItemInInventoryRequirement));
		mappings.Add("noActiveTrackWithTagRequirement", typeof(NoActiveTrackWithTagRequirement));
		mappings.Add("atLeastDistanceFromLastModeEndRequirement", typeof(AtLeastDistanceFromLastModeEndRequirement));
		mappings.Add("atLeastDistanceFromLastModeStartRequirement", typeof(AtLeastDistanceFromLastModeStartRequirement));
		mappings.Add("atLeastDistanceFromLastThemeStartRequirement", typeof(AtLeastDistanceFromLastThemeStartRequirement));
		mappings.Add("atLeastDistanceFromLastThemeEndRequirement", typeof(AtLeastDistanceFromLastThemeEndRequirement));
		mappings.Add("playerLevelRequirement", typeof(PlayerLevelRequirement));
		mappings.Add("haveItemRequirement", typeof(HaveItemRequirement));
		// Keys are mostly the class name with a lowercase first letter, such as
		// "inverseRequirement" for InverseRequirement. Nothing enforces this pattern, so each key
		// must match the XML exactly.
		mappings.Add("inverseRequirement", typeof(InverseRequirement));
		mappings.Add("haveCoinDoublerRequirement", typeof(HaveCoinDoublerRequirement));
		mappings.Add("rocketLandingRequirement", typeof(RocketLandingRequirement));
		mappings.Add("havePurchasedIAPRequirement", typeof(HavePurchasedIAPRequirement));
		mappings.Add("timeSinceLastInterstitialRequirement", typeof(TimeSinceLastInterstitialRequirement));
		mappings.Add("boughtStarterPackRequirement", typeof(BoughtStarterPackRequirement));
		mappings.Add("gamesStartedInCurrentSessionRequirement", typeof(GamesStartedInCurrentSessionRequirement));
		// The key "set" breaks that pattern and maps to SetModifier, so the XML must use exactly
		// "set".
		mappings.Add("set", typeof(SetModifier));
		mappings.Add("setTrackSectionWeightMax", typeof(SetTrackSectionWeightMaxModifier));
		mappings.Add("setTrackSectionWeightHigh", typeof(SetTrackSectionWeightHighModifier));
		mappings.Add("setTrackSectionWeightVeryHigh", typeof(SetTrackSectionWeightVeryHighModifier));
		// These two are written with the Modifiers namespace, so each name resolves to the type in
		// that namespace.
		mappings.Add("addTrackSectionCountSinceLastEndEdge", typeof(Modifiers.AddTrackSectionCountSinceLastEndEdge));
		mappings.Add("lessIciclePowerupModifier", typeof(Modifiers.LessIciclePowerupModifier));
		mappings.Add("addDistanceSinceLastModeStart", typeof(AddDistanceSinceLastModeStart));
		mappings.Add("addDistanceSinceLastModeEnd", typeof(AddDistanceSinceLastModeEnd));
		mappings.Add("addDistanceSinceLastThemeStart", typeof(AddDistanceSinceLastThemeStart));
		mappings.Add("addDistanceSinceLastThemeEnd", typeof(AddDistanceSinceLastThemeEnd));
		// Configuration descriptions for the stamp card, leaderboard, tutorial, localization,
		// promotion, ad config, mystery box, clothing, gifts and single-use codes.
		mappings.Add("stampCard", typeof(StampCardDescription));
		mappings.Add("distanceLeaderboard", typeof(DistanceLeaderboardDescription));
		mappings.Add("tutorial", typeof(TutorialDescription));
		mappings.Add("localization", typeof(LocalizationDescription));
		mappings.Add("promotion", typeof(PromotionDescription));
		mappings.Add("adConfigGroup", typeof(AdConfigGroupDescription));
		mappings.Add("mysterybox", typeof(MysteryBoxDescription));
		mappings.Add("clothingItem", typeof(ClothingItemDescription));
		mappings.Add("gift", typeof(GiftDescription));
		mappings.Add("singleUseCodes", typeof(SingleUseCodesDescription));
		mappings.Add("penguin", typeof(PenguinDescription));
		mappings.Add("supportCharacter", typeof(SupportCharacterDescription));
		// Powerup descriptions. ContinueGameAchievement matches a used powerup by its id, not by
		// which of these types it is.
		mappings.Add("giantPowerup", typeof(GiantPowerupDescription));
		mappings.Add("fishMagnetPowerup", typeof(FishMagnetPowerupDescription));
		mappings.Add("fishFrenzyPowerup", typeof(FishFrenzyPowerupDescription));
		mappings.Add("removeInkPowerup", typeof(RemoveInkPowerupDescription));
		mappings.Add("extraLifePowerup", typeof(ExtraLifePowerupDescription));
		mappings.Add("lessIciclePowerup", typeof(LessIciclePowerupDescription));
		mappings.Add("fishCratePowerup", typeof(FishCratePowerupDescription));
		mappings.Add("rocketPowerup", typeof(RocketPowerupDescription));
		mappings.Add("doubleJumpPowerup", typeof(DoubleJumpPowerupDescription));
		// "ingameExtraLifePowerup" and "extraLifePowerup" are separate keys with separate types.
		mappings.Add("ingameExtraLifePowerup", typeof(IngameExtraLifePowerupDescription));
		mappings.Add("fishDoublerPowerup", typeof(FishDoublerPowerupDescription));
		// Pickup descriptions. StarPickupDescription is the type the star pickup event hands to
		// PickuplessAchievement.
		mappings.Add("starPickup", typeof(StarPickupDescription));
		mappings.Add("coinPickup", typeof(CoinPickupDescription));
		mappings.Add("tokenPickup", typeof(TokenPickupDescription));
		mappings.Add("letterPickup", typeof(LetterPickupDescription));
		mappings.Add("pickupGroup", typeof(PickupGroupDescription));
		// Level, challenge and challenge task descriptions.
		mappings.Add("level", typeof(LevelDescription));
		mappings.Add("normalChallenge", typeof(NormalChallengeDescription));
		mappings.Add("weeklyChallenge", typeof(WeeklyChallengeDescription));
		mappings.Add("collectLetterTask", typeof(CollectLetterTaskDescription));
		mappings.Add("totalDistanceTask", typeof(TotalDistanceTaskDescription));
		mappings.Add("enterBonusModeTask", typeof(EnterBonusModeTaskDescription));
		mappings.Add("collectibleTask", typeof(CollectibleTaskDescription));
		mappings.Add("distanceTask", typeof(DistanceTaskDescription));
		mappings.Add("collectPowerupTask", typeof(CollectPowerupTaskDescription));
		mappings.Add("playGamesTask", typeof(PlayGamesTaskDescription));
		mappings.Add("debugEntry", typeof(DebugEntryDescription));
		mappings.Add("reviewFreeOffer", typeof(ReviewFreeOfferDescription));
		mappings.Add("facebookLikeFreeOffer", typeof(FacebookLikeFreeOfferDescription));
		mappings.Add("facebookLoginFreeOffer", typeof(FacebookLoginFreeOfferDescription));
		mappings.Add("openLinkFreeOffer", typeof(OpenLinkFreeOfferDescription));
		mappings.Add("videoFreeOffer", typeof(VideoFreeOfferDescription));
		mappings.Add("offerWallFreeOffer", typeof(OfferWallFreeOfferDescription));
		mappings.Add("installAppFreeOffer", typeof(InstallAppFreeOfferDescription));
		// Ad provider descriptions, with one type per provider key.
		mappings.Add("chartboostAdProvider", typeof(ChartboostAdProviderDescription));
		mappings.Add("tapjoyAdProvider", typeof(TapjoyAdProviderDescription));
		mappings.Add("adcolonyAdProvider", typeof(AdcolonyAdProviderDescription));
		mappings.Add("vungleAdProvider", typeof(VungleAdProviderDescription));
		mappings.Add("hasOffersAdProvider", typeof(HasOffersAdProviderDescription));
		mappings.Add("fiksuAdProvider", typeof(FiksuAdProviderDescription));
		mappings.Add("heyzapAdProvider", typeof(HeyzapAdProviderDescription));
		// The "notifications" container and the individual notification types are separate keys.
		mappings.Add("notifications", typeof(NotificationsDescription));
		mappings.Add("recoveredNotification", typeof(RecoveredNotificationDescription));
		mappings.Add("challengeReadyNotification", typeof(ChallengeReadyNotificationDescription));
		mappings.Add("inactiveNotification", typeof(InactiveNotificationDescription));
		mappings.Add("merchandisingSlotEntry", typeof(MerchandisingSlotEntryDescription));
		mappings.Add("iapDiscount", typeof(IAPDiscountDescription));
	}

	/// <summary>
	/// Returns a new object of the mapped type, built with its public parameterless constructor
	/// through Activator.CreateInstance; a mapped type without such a constructor makes the call
	/// throw. The caller receives object and must cast it.
	/// </summary>
	public static object CreateInstanceFromXmlName(string xmlName)
	{
		// A null xmlName makes ContainsKey throw ArgumentNullException rather than return null.
		if (mappings.ContainsKey(xmlName))
		{
			// Each call makes a fresh instance, so two elements with the same name never share an
			// object.
			return Activator.CreateInstance(mappings[xmlName]);
		}
		// Unknown names, including ones that differ only in case such as "Penguin", fall through
		// to null, so callers need a null check.
		return null;
	}
}
