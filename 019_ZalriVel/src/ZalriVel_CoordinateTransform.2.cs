/*
 * Converts single coordinates between screen units and world values along one axis, on either a
 * linear scale or an asinh scale shaped by alpha. Each direction and axis has a one-shot method
 * that builds a scaling and offset pair and then applies it. The Para and Calculate methods expose
 * those two steps separately, so a caller can compute the pair once and apply it to many values. X
 * maps screen minimum to world minimum, while Y is inverted so that screen maximum maps to world
 * minimum.
 */
using DORLAFEN_Math;
using System.Linq;

namespace ZalriVel
{
    public class ZalriVel_CoordinateTransform
    {
        // from linear data to asinh data
        public static double LinearConvertToAsinh(double linearData, double alpha)
        {
            // Scales by alpha before taking asinh, so a larger alpha spreads values near zero
            // further apart. Unlike a logarithm, asinh accepts zero and negative inputs.
            return DORLAFEN_Math_SpecialFunction.asinh(linearData * alpha);
        }

        public static double AsinhConvertToLinear(double logData, double alpha)
        {
            // Reverses LinearConvertToAsinh: sinh undoes asinh and dividing by alpha undoes the
            // scaling. An alpha of zero therefore gives an infinite or NaN result.
            return DORLAFEN_Math_SpecialFunction.sinh(logData) / alpha;
        }

        //////////////////////////////////////////////////////////////////////////
        // Logarithm
        //////////////////////////////////////////////////////////////////////////

        // DORLAFEN_CoordinateTransform - Screen To World - Log - X
        public static double CoordinateTransformerScreenToWorld_Log_X(float fScreenValue, float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, double alpha)
        {
            double dValueScaling = 0;
            double dValueDelta = 0;

            // Returning the pair through out parameters lets the same code serve this one-shot
            // call and callers that cache the pair.
            CalculateScreenToWorld_Log_Para_X(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, alpha, out dValueScaling, out dValueDelta);

            return CalculateWorld_Log_X(fScreenValue, alpha, dValueScaling, dValueDelta);
        }

        public static void CalculateScreenToWorld_Log_Para_X(float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, double alpha, out double dValueScaling, out double dValueDelta)
        {
            double dWorld_Min_Asinh = LinearConvertToAsinh(dWorld_Min, alpha);
            double dWorld_Max_Asinh = LinearConvertToAsinh(dWorld_Max, alpha);

            // Scaling is asinh-world units per screen unit, and the offset makes fScreenValueMin
            // land on asinh(dWorld_Min). Equal screen bounds give an infinite or NaN scaling,
            // because the division is done in double.
            dValueScaling = (dWorld_Max_Asinh - dWorld_Min_Asinh) / (fScreenValueMax - fScreenValueMin);
            dValueDelta = dWorld_Min_Asinh - dValueScaling * fScreenValueMin;

        }

        public static double CalculateWorld_Log_X(float fScreenValue, double alpha, double dValueScaling, double dValueDelta)
        {
            // The linear step happens in asinh space and only then maps back, so equal screen
            // steps cover equal asinh steps rather than equal world steps.
            return AsinhConvertToLinear(dValueDelta + dValueScaling * fScreenValue, alpha);     //线性->asinh;asinh->线性
        }

        // DORLAFEN_CoordinateTransform - Screen To World - Log - Y
        public static double CoordinateTransformerScreenToWorld_Log_Y(float fScreenValue, float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, double alpha)
        {
            double dValueScaling = 0;
            double dValueDelta = 0;

            CalculateScreenToWorld_Log_Para_Y(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, alpha, out dValueScaling, out dValueDelta);

            return CalculateWorld_Log_Y(fScreenValue, alpha, dValueScaling, dValueDelta);
        }

        public static void CalculateScreenToWorld_Log_Para_Y(float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, double alpha, out double dValueScaling, out double dValueDelta)
        {
            double dWorld_Min_Asinh = LinearConvertToAsinh(dWorld_Min, alpha);
            double dWorld_Max_Asinh = LinearConvertToAsinh(dWorld_Max, alpha);

            dValueScaling = (dWorld_Max_Asinh - dWorld_Min_Asinh) / (fScreenValueMax - fScreenValueMin);
            // Adding scaling times the screen maximum, paired with the subtraction in
            // CalculateWorld_Log_Y, inverts the axis. fScreenValueMax yields asinh(dWorld_Min) and
            // fScreenValueMin yields asinh(dWorld_Max).
            dValueDelta = dWorld_Min_Asinh + dValueScaling * fScreenValueMax;
        }

        public static double CalculateWorld_Log_Y(float fScreenValue, double alpha, double dValueScaling, double dValueDelta)
        {
            // The minus sign mirrors the plus in the Para_Y offset, so the two must change
            // together.
            return AsinhConvertToLinear(dValueDelta - dValueScaling * fScreenValue, alpha);
        }


        // DORLAFEN_CoordinateTransform - World To Screen - Log - X
         public static double CoordinateTransformerWorldToScreen_Log_X(double dWorldValue, float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, double alpha)
        {
            double dValueScaling, dValueDelta;
            CalculateWorldToScreen_Log_Para_X(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, alpha, out dValueScaling, out dValueDelta);
           return CalculateScreen_Log_X(dWorldValue, alpha, dValueScaling, dValueDelta);
        }

        public static void CalculateWorldToScreen_Log_Para_X(float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, double alpha, out double dValueScaling, out double dValueDelta)
        {
            float fScreenValueDifference = fScreenValueMax - fScreenValueMin;

            double dWorld_Min_Asinh = 0;
            dWorld_Min_Asinh = LinearConvertToAsinh(dWorld_Min, alpha);

            double dWorld_Max_Asinh = 0;
            dWorld_Max_Asinh = LinearConvertToAsinh(dWorld_Max, alpha);

            double dWorldValueDifference = dWorld_Max_Asinh - dWorld_Min_Asinh;
            // An asinh-space span under 0.00001, including reversed bounds where max is below min,
            // sets scaling to 0. Every value then lands on fScreenValueMin instead of dividing by
            // a near-zero span.
            if (dWorldValueDifference < 0.00001)
            {
                dValueScaling = 0;
                dValueDelta = fScreenValueMin;

                return;
            }
            else
            {
                dValueScaling = fScreenValueDifference / dWorldValueDifference;
                dValueDelta = fScreenValueMin - dWorld_Min_Asinh * dValueScaling;
            }
        }

        public static double CalculateScreen_Log_X(double dWorldValue, double alpha, double dValueScaling, double dValueDelta)
        {
            // The world value goes through asinh first, and the linear map then works in asinh
            // space, giving screen units directly.
            return dValueDelta + dValueScaling * LinearConvertToAsinh(dWorldValue, alpha);
        }

        // DORLAFEN_CoordinateTransform - World To Screen - Log - Y
        public static double CoordinateTransformerWorldToScreen_Log_Y(double dWorldValue, float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, double alpha)
        {
            double dValueScaling, dValueDelta;
            CalculateWorldToScreen_Log_Para_Y(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, alpha, out dValueScaling, out dValueDelta);
           return CalculateScreen_Log_Y(dWorldValue, alpha, dValueScaling, dValueDelta);
        }

        public static void CalculateWorldToScreen_Log_Para_Y(float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, double alpha, out double dValueScaling, out double dValueDelta)
        {
            float fScreenValueDifference = fScreenValueMax - fScreenValueMin;

            double dWorld_Min_Asinh = 0;
            dWorld_Min_Asinh = LinearConvertToAsinh(dWorld_Min, alpha);

            double dWorld_Max_Asinh = 0;
            dWorld_Max_Asinh = LinearConvertToAsinh(dWorld_Max, alpha);

            double dWorldValueDifference = dWorld_Max_Asinh - dWorld_Min_Asinh;
            // Same guard as the X version, but a degenerate span maps every value onto
            // fScreenValueMax, where the inverted Y axis starts.
            if (dWorldValueDifference < 0.00001)
            {
                dValueScaling = 0;
                dValueDelta = fScreenValueMax;

                return;
            }
            else
            {
                dValueScaling = fScreenValueDifference / dWorldValueDifference;
                // With this offset, CalculateScreen_Log_Y gives fScreenValueMax at dWorld_Min and
                // fScreenValueMin at dWorld_Max.
                dValueDelta = fScreenValueMax + dWorld_Min_Asinh * dValueScaling;
            }
     
        }

        public static double CalculateScreen_Log_Y(double dWorldValue, double alpha, double dValueScaling, double dValueDelta)
        {
            return dValueDelta - dValueScaling * LinearConvertToAsinh(dWorldValue, alpha);
        }

        //////////////////////////////////////////////////////////////////////////
        // Linear
        //////////////////////////////////////////////////////////////////////////

        // DORLAFEN_CoordinateTransform - Screen To World - Linear - X
        public static double CoordinateTransformerScreenToWorld_Linear_X(float fScreenValue, float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max)
        {
            double dValueScaling = 0;
            double dValueDelta = 0;

            CalculateScreenToWorld_Linear_Para_X(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, out dValueScaling, out dValueDelta);

            return CalculateWorld_Linear_X(fScreenValue, dValueScaling, dValueDelta);
        }

        public static void CalculateScreenToWorld_Linear_Para_X(float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, out double dValueScaling, out double dValueDelta)
        {
            // The linear versions have no guard: equal bounds in the denominator give an infinite
            // or NaN scaling instead of an exception, since the division is in double.
            dValueScaling = (dWorld_Max - dWorld_Min) / (fScreenValueMax - fScreenValueMin);
            dValueDelta = dWorld_Min - fScreenValueMin * dValueScaling;
        }

        public static double CalculateWorld_Linear_X(float fScreenValue, double dValueScaling, double dValueDelta)
        {
            // Example: screen 0 to 100 and world 10 to 20 give scaling 0.1 and offset 10, so
            // screen 50 becomes 10 + 0.1 * 50 = 15.
            return (dValueDelta + dValueScaling * fScreenValue);
        }

        // DORLAFEN_CoordinateTransform - Screen To World - Linear - Y
        public static double CoordinateTransformerScreenToWorld_Linear_Y(float fScreenValue, float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max)
        {
            double dValueScaling = 0;
            double dValueDelta = 0;

            CalculateScreenToWorld_Linear_Para_Y(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, out dValueScaling, out dValueDelta);

            return CalculateWorld_Linear_Y(fScreenValue, dValueScaling, dValueDelta);
        }

        public static void CalculateScreenToWorld_Linear_Para_Y(float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, out double dValueScaling, out double dValueDelta)
        {
            dValueScaling = (dWorld_Max - dWorld_Min) / (fScreenValueMax - fScreenValueMin);
            // Inverts like the log Y version: CalculateWorld_Linear_Y returns dWorld_Min at
            // fScreenValueMax and dWorld_Max at fScreenValueMin.
            dValueDelta = dWorld_Min + fScreenValueMax * dValueScaling;
        }

        public static double CalculateWorld_Linear_Y(float fScreenValue, double dValueScaling, double dValueDelta)
        {
            return (dValueDelta - dValueScaling * fScreenValue);
        }


        // DORLAFEN_CoordinateTransform - World To Screen - Linear - X
        public static double CoordinateTransformerWorldToScreen_Linear_X(double dWorldValue, float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max)
        {
            double dValueScaling, dValueDelta;
            CalculateWorldToScreen_Linear_Para_X(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, out dValueScaling, out dValueDelta);
           return CalculateScreen_Linear_X(dWorldValue, dValueScaling, dValueDelta);
        }

        public static void CalculateWorldToScreen_Linear_Para_X(float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, out double dValueScaling, out double dValueDelta)
        {
            // Example: screen 0 to 100 and world 10 to 20 give scaling 10 and offset -100, so
            // world 15 maps to -100 + 10 * 15 = 50.
            dValueScaling = (fScreenValueMax - fScreenValueMin) / (dWorld_Max - dWorld_Min);
            dValueDelta = fScreenValueMin - dWorld_Min * dValueScaling; 
        }

        public  static double CalculateScreen_Linear_X(double dWorldValue, double dValueScaling, double dValueDelta)
        {
            return dValueDelta + dValueScaling * dWorldValue;
        }

        // DORLAFEN_CoordinateTransform - World To Screen - Linear - Y
        public  static double CoordinateTransformerWorldToScreen_Linear_Y(double dWorldValue, float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max)
        {
            double dValueScaling, dValueDelta;
            CalculateWorldToScreen_Linear_Para_Y(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, out dValueScaling, out dValueDelta);
           return CalculateScreen_Linear_Y(dWorldValue, dValueScaling, dValueDelta);
        }

        public static void CalculateWorldToScreen_Linear_Para_Y(float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, out double dValueScaling, out double dValueDelta)
        {
            dValueScaling = (fScreenValueMax - fScreenValueMin) / (dWorld_Max - dWorld_Min);
            // With the same ranges, scaling is 10 and the offset is 100 + 10 * 10 = 200. World 10
            // maps to 200 - 100 = 100, the screen maximum, and world 20 maps to 0.
            dValueDelta = fScreenValueMax + dWorld_Min * dValueScaling; 
        }

        public static double CalculateScreen_Linear_Y(double dWorldValue, double dValueScaling, double dValueDelta)
        {
            return (dValueDelta - dValueScaling * dWorldValue);
        }
    }
}
