using UnityEngine;

namespace Games.TwoZeroFourEight
{
	/// <summary>
	/// A board cell: its row i, column j, a value and the tile object shown there, if any.
	/// </summary>
	public class Tiles
	{
		public int i;

		public int j;

		public int value;

		public GameObject Go_Tile;

		public Tiles(int i, int j, int value, GameObject go)
		{
			this.i = i;
			this.j = j;
			this.value = value;
			this.Go_Tile = go;
		}
	}
}
