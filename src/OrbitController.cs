/*
 * When an object tagged Player enters this orbit trigger, it snaps that player to this orbit and
 * then has it enter the orbit's planet.
 */
using UnityEngine;

public class OrbitController : MonoBehaviour
{
	public PlanetController Planet;

	void Start()
	{
	}

	void Update()
	{
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.tag == "Player")
		{
			PlayerController playerController = collider.gameObject.GetComponent<PlayerController>();
			CollidedWithPlayer(playerController);
		}
	}

	void OnTriggerStay2D(Collider2D collider)
	{
	}

	void OnTriggerExit2D(Collider2D collider)
	{
	}

	void CollidedWithPlayer(PlayerController player)
	{
		// The snap happens before entering the orbit; the first call takes this orbit and the
		// second takes Planet.
		player.SnapToOrbit(this);
		player.EnterPlanetOrbit(Planet);
	}
}
