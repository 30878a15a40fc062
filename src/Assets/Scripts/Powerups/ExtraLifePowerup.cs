public class ExtraLifePowerup : ActivePowerup
{
}
