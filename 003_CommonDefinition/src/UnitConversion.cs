/*
 * Converts hundredths of an inch to millimetres at 0.254 mm each, rounded to two places: 850 gives
 * 215.90.
 */
using System;

namespace CommonDefinition
{
    public static class UnitConversion
    {
        public static decimal HundredthInch2MM(int hundredthInch)
        {
            return Math.Round((decimal)hundredthInch * 0.254m, 2);
        }
    }
}
