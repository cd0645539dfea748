using System;
using System.Collections;

namespace PolyMapper
{
	/// <summary>
	/// The points clicked on the image, in the order they were clicked.
	/// </summary>
	public class Coordinates : CollectionBase
	{
		public void Add(Coordinate coordinate)
		{
			List.Add(coordinate);
		}

		public Coordinate this[int index]
		{
			get
			{
				return (Coordinate)List[index];
			}
		}
	}
}
