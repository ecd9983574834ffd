// Stand-in for the first-person player controller that the game takes from outside: only the hit
// points the scripts read and the damage they apply.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100;
	public float maximumHitPoints = 100;

	public void ApplyDamage (float damage)
	{
		hitPoints -= damage;
	}
}
