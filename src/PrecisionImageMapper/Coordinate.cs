using System;

namespace PolyMapper
{
	/// <summary>
	/// One point clicked on the image, and the area it was saved under ("" until then).
	/// </summary>
	public class Coordinate
	{
		private int mintX_Value = 0;
		private int mintY_Value = 0;
		private string mstrAreaName = "";

		public int X_Value
		{
			get
			{
				return mintX_Value;
			}
			set
			{
				mintX_Value = value;
			}
		}

		public int Y_Value
		{
			get
			{
				return mintY_Value;
			}
			set
			{
				mintY_Value = value;
			}
		}

		public string AreaName
		{
			get
			{
				return mstrAreaName;
			}
			set
			{
				mstrAreaName = value;
			}
		}
	}
}
