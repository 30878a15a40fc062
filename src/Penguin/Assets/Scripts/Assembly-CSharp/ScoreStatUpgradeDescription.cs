public class ScoreStatUpgradeDescription : PercentageStatUpgradeDescription {
	public ScoreStatUpgradeDescription() : base() {}
	
	override public string name { get { return "Score"; } }
	override public string iconPrefab { get { return "Icon/StatUpgradeScoreMultiplier"; } }
	
}
