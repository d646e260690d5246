/*
 * Holds an optional enabled flag and expiration date; Enabled's setter and the value-taking
 * constructor are internal, while ExpirationDate stays publicly writable.
 */
using Valtabex.Message.Hoist.Mpc;
using System;

namespace Valtabex.Core.Model
{
    public struct ClmSettings
	{
		public bool? Enabled { get; internal set; }

		public DateTime? ExpirationDate;

		internal ClmSettings(bool? enabled = null, DateTime? expirationDate = null)
		{
			Enabled = enabled;
			ExpirationDate = expirationDate;
		}
	}
}
