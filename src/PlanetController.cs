/*
 * Sets up each planet with a score taken from its class and a random name, and tells any player
 * that touches its body that it hit the planet. It also tracks whether the planet was visited and
 * whether it carries an artefact. Marking tints the body and orbit with the artefact color and
 * takes over an ArtefactPointer; visiting switches to the visited color and removes any pointer.
 */
using System;
using UnityEngine;

public delegate void PlanetsRemainingChanged(int planetsRemaining);

public class PlanetController : MonoBehaviour
{
	public GameObject Orbit;
	public PlanetClassEnum PlanetClass;
	public TextMesh Name;
	public Color VisitedColor;
	public Color ArtefactColor;
	public ArtefactPointer ArtefactPointer;
	public int ArtefactId;
	public int PointsToScore;
	public float ExtraEnergyForVisiting;

	public bool IsVisited;

	/// <summary>
	/// An artefact id of 0 means no artefact, so real artefact ids must not be 0.
	/// </summary>
	public bool HasArtefact
	{
		get
		{
			return ArtefactId != 0;
		}
	}

	// Use this for initialization
	void Start()
	{
		// The enum's numeric value is the score, so a class whose value is 5 scores 5 points.
		PointsToScore = (int) PlanetClass;
		IsVisited = false;
		// Integer Random.Range excludes the maximum, so the suffix runs from 1 to 999.
		int randomNumber = UnityEngine.Random.Range(1, 1000);
		Name.text = String.Format("{0}-{1}", PlanetClass.ToString(), randomNumber);
	}

	// Update is called once per frame
	void Update()
	{
	}

	void FixedUpdate()
	{
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.tag == "Player")
		{
			// SendMessage calls HitThePlanet on the components of the player's object that define
			// it.
			collider.gameObject.SendMessage("HitThePlanet");
		}
	}

	public void MarkPlanetWithArtefact(int artefactId, ArtefactPointer artefactPointer)
	{
		ArtefactId = artefactId;
		ArtefactPointer = artefactPointer;
		ArtefactPointer.PlanetWithArtefact = this;
		// Parenting the pointer to the planet puts it in the planet's hierarchy, so it moves with
		// the planet and is destroyed along with it.
		ArtefactPointer.transform.parent = this.transform;
		(this.GetComponent<Renderer>() as SpriteRenderer).color = ArtefactColor;
		(Orbit.GetComponent<Renderer>() as SpriteRenderer).color = ArtefactColor;
	}

	public void Visit()
	{
		IsVisited = true;
		(this.GetComponent<Renderer>() as SpriteRenderer).color = VisitedColor;
		(Orbit.GetComponent<Renderer>() as SpriteRenderer).color = VisitedColor;
		ClearArtefactAfterVisit();
	}

	public void ClearArtefactAfterVisit()
	{
		// This check stops a repeat visit from destroying a pointer that has already been cleared.
		if (ArtefactId != 0)
		{
			ArtefactId = 0;
			Destroy(ArtefactPointer.gameObject);
			ArtefactPointer = null;
		}
	}
}
