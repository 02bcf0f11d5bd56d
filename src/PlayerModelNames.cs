/// <summary>
/// The player's models, named as the player's child objects that hold them.
/// </summary>
public enum PlayerModelNames
{
	LurkArmored,
	LurkUnarmored,
	LurkArmoredRagdoll,
	LurkUnarmoredRagdoll
}
