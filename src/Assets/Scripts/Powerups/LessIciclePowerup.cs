public class LessIciclePowerup : ActivePowerup
{
	public Powerups.LessIciclePowerupDescription lessIciclePowerupDescription
	{
		get { return powerupDescription as Powerups.LessIciclePowerupDescription; }
	}
}
