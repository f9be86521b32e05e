/// <summary>
/// Ship modes; Orbiting, as the default value, is where every ship starts.
/// </summary>
public enum PlayerStateEnum
{
	Orbiting,
	Flying,
	Dead
}
