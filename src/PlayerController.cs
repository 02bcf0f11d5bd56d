using UnityEngine;

/// <summary>
/// The player's controls: PlayerMovement with the model name and the speed potions.
/// </summary>
public class PlayerController : PlayerMovement
{
	public PlayerModelNames playerModelName = PlayerModelNames.LurkUnarmored;
	public bool playingLandingAnimation;

	public void PotionSpeedUse(int amount) {
		walkSpeed += amount;
		runSpeed += amount;
	}

	public void PotionSpeedRemove(int amount) {
		walkSpeed -= amount;
		runSpeed -= amount;
	}
}
