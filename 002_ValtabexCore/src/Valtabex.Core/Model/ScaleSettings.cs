/*
 * Carries an optional scale type and expiration date; any value left out of the constructor stays
 * null.
 */
using System;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Model
{
    public struct ScaleSettings
    {
        public ScaleType? ScaleType;
        public DateTime? ExpirationDate;

        public ScaleSettings(ScaleType? scaleType = null, DateTime? expirationDate = null)
        {
            ScaleType = scaleType;
            ExpirationDate = expirationDate;
        }

    }
}
