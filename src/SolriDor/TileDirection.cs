/*
 * Names the four diagonal tile directions, then the four straight ones, each group clockwise, then
 * None.
 */
namespace SolriDor
{
	public enum TileDirection
	{
		UpRight,
		DownRight,
		DownLeft,
		UpLeft,
		Up,
		Right,
		Down,
		Left,
		None,
	}

}
