/*
 * Moves the ship each frame in one of two modes. It either circles a centre taken by SnapToOrbit,
 * on a radius that shrinks by the stabilizers' value, or, after a tap, flies straight along the
 * last tangent at the engines' speed while energy drains. EnterPlanetOrbit scores, refuels and
 * unlocks an artefact once per planet; empty energy or HitThePlanet ends the run in GameOver. Each
 * mode change goes through SetState so GameOverController hears it, and the camera follows the
 * ship every frame.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public GameManager GameManager;
	public GameOverController GameOverController;
	public ArchiveManager ArchiveManager;
	public AdsController AdsController;
	public PlayerData PlayerData;
	public ArtefactGenerator ArtefactGenerator;
	public ArtefactPointer ArtefactPointer;
	public PlanetController[] Planets;
	/// <summary>
	/// Radians per second around the orbit's centre.
	/// </summary>
	public float OrbitSpeed = 1.5f;
	public float EnergyPerSecond = 1f;

	private PlayerStateEnum _state;
	private Vector3 _orbitCenter;
	private float _orbitRadius;
	private float _angle;
	private Vector3 _direction;

	void Start()
	{
		// Start needs GameManager.Shop set, and the tank starts full at the energy upgrade's
		// value.
		PlayerData.MaxEnergy = GameManager.Shop.EnergyCurrentValue;
		PlayerData.Energy = PlayerData.MaxEnergy;
	}

	void Update()
	{
		if (_state == PlayerStateEnum.Dead)
		{
			return;
		}

		if (_state == PlayerStateEnum.Orbiting)
		{
			// The orbit decays by the stabilizers' value; the ship falls into the planet unless it leaves.
			_angle += OrbitSpeed * Time.deltaTime;
			_orbitRadius -= GameManager.Shop.GravitationalStabilizersCurrentValue * Time.deltaTime;
			transform.position = _orbitCenter + new Vector3(Mathf.Cos(_angle), Mathf.Sin(_angle), 0) * _orbitRadius;
			if (Input.GetMouseButtonDown(0))
			{
				// (-sin, cos) is the tangent for a growing angle; at angle 0 the ship leaves
				// straight up, along (0, 1).
				_direction = new Vector3(-Mathf.Sin(_angle), Mathf.Cos(_angle), 0);
				SetState(PlayerStateEnum.Flying);
			}
		}
		else
		{
			transform.position += _direction * (GameManager.Shop.GravitationalEnginesCurrentValue * Time.deltaTime);
			PlayerData.Energy = Mathf.Max(0f, PlayerData.Energy - EnergyPerSecond * Time.deltaTime);
			if (PlayerData.Energy <= 0f)
			{
				GameOver();
			}
		}

		// At most one planet carries an artefact; a new one has its chance each frame only while
		// none does.
		if (!Planets.Any(x => x.HasArtefact) && Random.value < GameManager.Shop.ArtefactRadarCurrentValue)
		{
			PlanetController[] unvisited = Planets.Where(x => !x.IsVisited).ToArray();
			if (unvisited.Length > 0)
			{
				unvisited[Random.Range(0, unvisited.Length)].MarkPlanetWithArtefact(ArtefactGenerator.GenerateArtefact(), Instantiate(ArtefactPointer));
			}
		}

		Vector3 cameraPosition = Camera.main.transform.position;
		cameraPosition.x = transform.position.x;
		cameraPosition.y = transform.position.y;
		Camera.main.transform.position = cameraPosition;
	}

	public void SnapToOrbit(OrbitController orbit)
	{
		_orbitCenter = orbit.transform.position;
		Vector3 offset = transform.position - _orbitCenter;
		_orbitRadius = offset.magnitude;
		// The radius and angle are taken from where the ship already is, so it joins the orbit
		// without a jump.
		_angle = Mathf.Atan2(offset.y, offset.x);
		SetState(PlayerStateEnum.Orbiting);
	}

	public void EnterPlanetOrbit(PlanetController planet)
	{
		if (planet.IsVisited)
		{
			return;
		}
		GameManager.ScorePoints(planet);
		// Refuelling is capped: with a maximum of 10 and energy at 8, adding 5 gives 10.
		PlayerData.Energy = Mathf.Min(PlayerData.MaxEnergy, PlayerData.Energy + planet.ExtraEnergyForVisiting);
		GameManager.GraviusData.VisitedPlanets++;
		if (planet.HasArtefact)
		{
			ArchiveManager.UnlockArtefact(planet.ArtefactId);
			GameManager.GraviusData.UnlockedArtefactsCount = ArchiveManager.UnlockedArtefacts.Count;
		}
		planet.Visit();
	}

	void HitThePlanet()
	{
		if (_state != PlayerStateEnum.Dead)
		{
			GameOver();
		}
	}

	private void GameOver()
	{
		SetState(PlayerStateEnum.Dead);
		GameManager.SaveHighscore();
		GameManager.SaveCash();
		AdsController.ShowAd(CBLocation.LevelComplete);
		GameManager.SocialController.CheckAndUnlockAchievements();
		GameOverController.ShowGameOverScreen(GameManager.Score, GameManager.Highscore, GameManager.Cash);
	}

	private void SetState(PlayerStateEnum state)
	{
		_state = state;
		GameOverController.StateChanged(state);
	}
}
