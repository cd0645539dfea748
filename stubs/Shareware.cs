// Stand-in for the vendor's licence check in HS.Utilities (not available): it refuses every key,
// so the program always runs as the UN-REGISTERED version.
using System;

namespace HS.Utilities
{
	public class Shareware
	{
		public bool IsSoftwareLicensed(string key, string product, bool flag)
		{
			return false;
		}
	}
}
