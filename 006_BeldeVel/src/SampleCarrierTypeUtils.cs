/*
 * Turns a sample carrier type into the plate description text shown for it, with one fixed label
 * per supported plate type.
 */
using BeldeVel;
using BeldeVel.HardWare;

namespace BeldeVel
{
    public class SampleCarrierTypeUtils
    {
        const string CONST_PLATE_WELL_384 = "384-well flat bottom";

        const string CONST_PLATE_WELL_96_V = "96-well V-bottom";

        const string CONST_PLATE_WELL_96_U = "96-well U-bottom";

        const string CONST_PLATE_WELL_96_FLAT = "96-well flat-bottom";

        const string CONST_PLATE_DEEP_WELL_96 = "96-well deep well";

        /// <summary>
        /// Returns the label for the five named plate types. None, Plate_Custom_96 and any unlisted
        /// value all return an empty string, so the result alone cannot tell these cases apart.
        /// </summary>
        public static string SampleCarrierTypeToString(EnumSampleCarrierType type)
        {
            string strType = string.Empty;

            switch (type)
            {
                case EnumSampleCarrierType.Plate_Well_384:
                    {
                        strType = CONST_PLATE_WELL_384;
                    }
                    break;

                case EnumSampleCarrierType.Plate_Well_96_flat:
                    {
                        strType = CONST_PLATE_WELL_96_FLAT;
                    }
                    break;

                case EnumSampleCarrierType.Plate_Well_96_V:
                    {
                        strType = CONST_PLATE_WELL_96_V;
                    }
                    break;

                case EnumSampleCarrierType.Plate_Well_96_U:
                    {
                        strType = CONST_PLATE_WELL_96_U;
                    }
                    break;

                case EnumSampleCarrierType.Plate_Deep_Well_96:
                    {
                        strType = CONST_PLATE_DEEP_WELL_96;
                    }
                    break;

                case EnumSampleCarrierType.None:
                case EnumSampleCarrierType.Plate_Custom_96:
                default:
                    {
                        strType = string.Empty;
                    }
                    break;
            }

            return strType;
        }
    }
}
