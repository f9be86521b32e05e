/*
 * Each frame, hides its image when the camera is within Radius of the artefact planet in the XY
 * plane. Otherwise it shows the image, moves itself Radius away from the camera toward the planet,
 * and turns to face the planet.
 */
using UnityEngine;

public class ArtefactPointer : MonoBehaviour
{
	public PlanetController PlanetWithArtefact;
	public GameObject Image;
	public float Radius;

	private float distance;
	private Vector3 rel;
	private Quaternion rotation;

	private Vector3 planetPosition;
	private Vector3 cameraPosition;

	void Start()
	{
	}

	void Update()
	{
		planetPosition = PlanetWithArtefact.transform.position;
		cameraPosition = Camera.main.transform.position;
		// Flattening z makes the distance purely an XY distance, so camera depth does not count.
		cameraPosition.z = planetPosition.z;
		distance = Vector3.Distance(cameraPosition, planetPosition);

		if (distance <= Radius)
		{
			this.Image.SetActive(false);
		}
		else
		{
			this.Image.SetActive(true);
			rel = planetPosition - transform.position;
			rotation = Quaternion.LookRotation(Vector3.forward, rel);
			transform.rotation = rotation;
			// MoveTowards moves at most Radius from the camera. Since distance exceeds Radius
			// here, the pointer lands exactly Radius along the line to the planet.
			transform.position = Vector3.MoveTowards(cameraPosition, planetPosition, Radius);
		}
	}
}
