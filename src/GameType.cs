/// <summary>
/// The game's kind, 2D or 3D; the example hands Game2D to the ads manager.
/// </summary>
public enum GameType
{
	Game2D,
	Game3D
}
