/// <summary>
/// Flags that outlive a scene. S5_Cage clears both at its start.
/// </summary>
public class GameManager
{
	public static readonly GameManager Instance = new GameManager();

	/// <summary>
	/// Set when pillar 5 enters: up may then reach the roof.
	/// </summary>
	public bool pillar_check;

	/// <summary>
	/// Set when pillar 5 enters: its lock ends the scene.
	/// </summary>
	public bool counter_check;
}
