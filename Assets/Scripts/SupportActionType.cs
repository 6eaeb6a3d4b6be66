/// <summary>
/// What one step of a support strike does.
/// </summary>
public enum SupportActionType
{
	callAnimation,
	creatAreaDamage,
	repeatCreatAreaDamage,
	creatAreaRepair,
	creatNuke,
	shakeScreen,
	toPlayerPos,
	creatMine,
	toYZero,
	playSound
}
