/*
 * Mutable time holder shared by the sign-in records, where MinValue means not yet set.
 */
using System;

namespace NSDailySignInSystem {
	class ServerNow 
	{
		public DateTime Time = DateTime.MinValue;
	}
}
