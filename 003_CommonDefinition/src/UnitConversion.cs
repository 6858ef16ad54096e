using System;

namespace CommonDefinition
{
    public static class UnitConversion
    {
        public static decimal HundredthInch2MM(int hundredthInch)
        {
            return Math.Round((decimal)hundredthInch / 39.37m, 2);
        }
    }
}
