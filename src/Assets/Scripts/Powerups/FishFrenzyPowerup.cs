public class FishFrenzyPowerup : ActivePowerup
{
}
