/// <summary>
/// Planet classes; the value is the points a first visit scores.
/// </summary>
public enum PlanetClassEnum
{
	D = 10,
	K = 25,
	M = 50
}
