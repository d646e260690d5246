/*
 * Weight units: kg is 0 and lbs is 1. NUMBER_OF_SI_UNITS, at 2, is hidden from property browsers
 * by Browsable(false).
 */
using System.ComponentModel;

namespace Valtabex.Message.Enums
{
    public enum WeightUnit
    {
        SI_UNIT_KG = 0x00,
        SI_UNIT_LBS = 0x01,
        [Browsable(false)]
        NUMBER_OF_SI_UNITS
    }
}
