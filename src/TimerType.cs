/// <summary>
/// How the battle timer is shown; M3Constants.BATTLE_FIELD_TIMER_TYPE picks one.
/// </summary>
public enum TimerType
{
	Thumb
}
