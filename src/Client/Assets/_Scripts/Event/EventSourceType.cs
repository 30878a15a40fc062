public enum EarnEventSourceType
{
	Others,
	Purchased,
	LevelUp,
	Challenge,
	FreeOffers,
	PromoCode
}

public enum SpendEventSourceType
{
	Others,
	Gold,
	BuyEnergy,
	PenguinUpgrade,
	PurchaseBooster,
	IngameExtraLife
}
