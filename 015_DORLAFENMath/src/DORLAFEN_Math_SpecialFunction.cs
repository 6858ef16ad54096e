/*
 * Computes the hyperbolic sine and inverse hyperbolic sine by working on the absolute value and
 * restoring the sign at the end.
 */
using System;

namespace DORLAFEN_Math
{
    // 特殊関数
    public class DORLAFEN_Math_SpecialFunction
    {
        // 双曲線正弦関数
        public static double sinh(double x)
        {
            // Returning x itself keeps the sign of -0.0.
            if (x == 0.0)
                return x;

            double darg = x;
            if (darg < 0.0)
                darg = Math.Abs(x);
            darg = Math.Exp(darg);

            // Uses odd symmetry; for x = -1, darg = e and the result is about -1.1752.
            if(x < 0.0)
                return -0.5 * (darg - 1.0 / darg);
            return 0.5 * (darg - 1.0 / darg);
        }

        // 双曲線逆正弦関数
        public static double asinh(double xx)
        {
            if (xx == 0.0)
                return xx;

            double x;
            int ject;
            if (xx < 0.0)
            {
                ject = -1;
                x = -xx;
            }
            else
            {
                ject = 1;
                x = xx;
            }

            // Computing on nonnegative x avoids the cancellation that x + sqrt(x*x+1) suffers for
            // large negative input.
            return ject * Math.Log(x + Math.Sqrt(x * x + 1.0));
        }
    }
}
