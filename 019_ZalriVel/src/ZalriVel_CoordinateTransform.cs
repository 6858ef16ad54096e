/*
 * Converts single coordinates between screen pixels and data (world) values along one axis, on
 * either a linear or an arcsinh scale. Every mapping is a straight line of the form delta plus or
 * minus scaling times x. The Calculate..._Para methods derive scaling and delta from the two
 * screen ends and the two world ends, the matching Calculate... methods apply them to one value,
 * and the CoordinateTransformer... wrappers do both on each call. Callers converting many values
 * can compute the parameters once and reuse them. On the arcsinh scale the line is fitted in asinh
 * space, so world values go through asinh(alpha*x) before the straight-line step or sinh(..)/alpha
 * after it. The Y variants subtract where the X variants add, which flips the axis so the larger
 * screen value meets the smaller world value.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using DORLAFEN_Math;

namespace ZalriVel
{
    /// <summary>
    /// Holds no state; every method is static, and its result depends only on its arguments.
    /// </summary>
    public class ZalriVel_CoordinateTransform
    {
        /// <summary>
        /// Maps a data value into asinh space, where it stays close to alpha*x near zero and grows
        /// like a logarithm for large magnitudes with the sign kept, so zero and negative values
        /// can still be placed on the axis. A larger alpha moves the change from linear to
        /// logarithmic behaviour closer to zero.
        /// </summary>
        public static double LinearConvertToAsinh(double linearData, double alpha)
        {
            return DORLAFEN_Math_SpecialFunction.asinh(linearData * alpha);
        }

        public static double AsinhConvertToLinear(double logData, double alpha)
        {
            // Inverse of LinearConvertToAsinh for the same alpha: sinh undoes asinh and the
            // division undoes the multiply, so alpha must be nonzero here.
            return DORLAFEN_Math_SpecialFunction.sinh(logData) / alpha;
        }


        //ScreenToWorld  _Log
        public static double CoordinateTransformerScreenToWorld_Log_X(float fScreenValue, float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, double alpha)
        {
            double dValueScaling = 0;
            double dValueDelta = 0;

            // The parameters are rebuilt on every call; for many points, call
            // CalculateScreenToWorld_Log_Para_X once and then CalculateWorld_Log_X for each point.
            CalculateScreenToWorld_Log_Para_X(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, alpha, out dValueScaling, out dValueDelta);

            return CalculateWorld_Log_X(fScreenValue, alpha, dValueScaling, dValueDelta);
        }

        public static void CalculateScreenToWorld_Log_Para_X(float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max, double alpha, 
            out double dValueScaling, out double dValueDelta)
        {
            // Fits a line in asinh space through (fScreenValueMin, asinh of dWorld_Min) and
            // (fScreenValueMax, asinh of dWorld_Max), so asinh(world) = dValueDelta +
            // dValueScaling * screen. Example with asinh ends 0 and 4 and screen 100..300: scaling
            // = 4/200 = 0.02 and delta = 0 - 0.02*100 = -2. Equal screen ends make the double
            // division give infinity or NaN instead of throwing.
            double asinh_dWorldMin = LinearConvertToAsinh(dWorld_Min, alpha);
            double asinh_dWorldMax = LinearConvertToAsinh(dWorld_Max, alpha);


            //Convert log_asinh line to real linearity line
            //then use the liear method to calculate the parameter
            dValueScaling = (asinh_dWorldMax - asinh_dWorldMin) / (fScreenValueMax - fScreenValueMin);
            dValueDelta = asinh_dWorldMin - dValueScaling * fScreenValueMin;
        }

        //SingleData   Screen to World
        public static double CalculateWorld_Log_X(float fScreenValue, double alpha, double dValueScaling, double dValueDelta)
        {
            //value_asinh_dWorld = dValueDelta + dValueScaling * SingleData
            //value_asinh_dWorld  is value after aisnh convert
            double asinh_world = dValueDelta + dValueScaling * fScreenValue;

            // Continuing the example, screen 200 gives -2 + 0.02*200 = 2 in asinh space, which is
            // returned as sinh(2)/alpha. Alpha must match the one used to build the parameters, or
            // the result drifts.
            double dWorldValue = AsinhConvertToLinear(asinh_world, alpha);

            return dWorldValue;
        }

        //---------------------------------

        //CoordinateTransformerLog_AxisY_ScreenToWorld
        // fScreenValue 屏幕上的点
        // fScreenValueMin Y轴对应的屏幕最大值（低位）
        // fScreenValueMax Y轴对应的屏幕最小值（高位）
        // dWorld_Min 世界坐标值最小值（低位）
        // dWorld_Max 世界坐标值最大值（高位）

        //     公式为 fScreenValueMax - Data * asinh_axis_m + asinh_axis_min = 0;  // f(x) = A0 - A1 * x
        public static double CoordinateTransformerScreenToWorld_Log_Y(float fScreenValue, float fScreenValueMin, float fScreenValueMax,
            double dWorld_Min, //Y坐标轴的指示的世界坐标值最小
            double dWorld_Max, double alpha)//Y坐标轴的指示的世界坐标值最大
        {
            double dValueScaling = 0;
            double dValueDelta = 0;

            CalculateScreenToWorld_Log_Para_Y(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, alpha,
                out dValueScaling, out dValueDelta);

            return CalculateWorld_Log_Y(fScreenValue, alpha, dValueScaling, dValueDelta);
        }

        //  fWorld_AxisY_Min （axis_min)指当前显示的坐标的最小的指示
        //  fWorld_AxisY_Max  (axis_max) 指定当前显示坐标的数值最大指示
        //  fScreenValueMin  fScreenValueMax 屏幕坐标中最小值和最大值

        public static void CalculateScreenToWorld_Log_Para_Y(float fScreenValueMin, float fScreenValueMax,
                                                             double dWorld_Min, //Y坐标轴的指示的世界坐标值最小
                                                             double dWorld_Max, double alpha,//Y坐标轴的指示的世界坐标值最大 
                                                             out double dValueScaling, out double dValueDelta)
        {
            // The slope is the same as in the X form, but the intercept is taken at
            // fScreenValueMax, so asinh(world) = dValueDelta - dValueScaling * screen and
            // fScreenValueMax maps to dWorld_Min while fScreenValueMin maps to dWorld_Max. Example
            // with screen 50..250 and asinh ends 0..4: scaling is 0.02 and delta = 0 + 0.02*250 =
            // 5, so screen 250 gives 0 and screen 50 gives 5 - 1 = 4.
            double asinh_dWorldMin = LinearConvertToAsinh(dWorld_Min, alpha);
            double asinh_dWorldMax = LinearConvertToAsinh(dWorld_Max, alpha);

            //计算调整量和比例量
            dValueScaling = (asinh_dWorldMax - asinh_dWorldMin) / (fScreenValueMax - fScreenValueMin);
            dValueDelta = asinh_dWorldMin + dValueScaling * fScreenValueMax;
        }

        public static double CalculateWorld_Log_Y(float fScreenValue, double alpha, double dValueScaling, double dValueDelta)
        {
            // This subtraction pairs with the plus in the Y intercept; feeding Y parameters into
            // the X formula would mirror the axis.
            double asinh_world = dValueDelta - dValueScaling * fScreenValue;
            double dWorldValue = AsinhConvertToLinear(asinh_world, alpha);

            return dWorldValue;
        }

        //CoordinateTransformerLog_AxisX_WorldToScreen
        public static double CoordinateTransformerWorldToScreen_Log_X(
                                  double dWorldValue,
                                  float fScreenValueMin, //X轴指示的最小屏幕位置
                                  float fScreenValueMax, //X轴指示的最大屏幕位置
                                  double dWorld_Min,//第一个刻度指示的世界坐标值
                                  double dWorld_Max,   //第二个刻度指示的世界坐标值
                                  double alpha)
        {
            double dValueScaling;
            double dValueDelta;

            CalculateWorldToScreen_Log_Para_X(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, alpha,
                out dValueScaling, out dValueDelta);

            return CalculateScreen_Log_X(dWorldValue, alpha, dValueScaling, dValueDelta);
        }

        //CoordinateTransformerLog_AxisX_WorldToScreen_CalPara
        //CoordinateTransformerLog_AxisX_WorldToScreen_CalPara
        public static void CalculateWorldToScreen_Log_Para_X(
              float fScreenValueMin, //X轴指示的最小屏幕位置
              float fScreenValueMax, //X轴指示的最大屏幕位置
              double dWorld_Min,//第一个刻度指示的世界坐标值
              double dWorld_Max,
              double alpha,  
            //第二个刻度指示的世界坐标值
              out double dValueScaling, out double dValueDelta)
        {
            // This is the reverse of the screen-to-world fit: scaling is pixels per asinh unit, so
            // screen = dValueDelta + dValueScaling * asinh(world), with dWorld_Min landing on
            // fScreenValueMin and dWorld_Max on fScreenValueMax.
            float fScreenAxisLength = fScreenValueMax - fScreenValueMin;

            double asinh_dWorldMin = 0;
            asinh_dWorldMin = LinearConvertToAsinh(dWorld_Min, alpha);


            double asinh_dWorldMax = 0;
            asinh_dWorldMax = LinearConvertToAsinh(dWorld_Max, alpha);

            // An asinh span below 1e-5 is treated as degenerate, and that includes dWorld_Max
            // below dWorld_Min. A zero scaling then pins every value to fScreenValueMin instead of
            // dividing by a near-zero span.
            if ((asinh_dWorldMax - asinh_dWorldMin) < 0.00001)
            {
                dValueScaling = 0;
                dValueDelta = fScreenValueMin;
                return;
            }

            //计算调整量和比例量
            dValueScaling = fScreenAxisLength / (asinh_dWorldMax - asinh_dWorldMin);
            dValueDelta = fScreenValueMin - asinh_dWorldMin * dValueScaling;
        }

        //对数坐标系から丝田スクリーンまでに_SingleData
        public static double CalculateScreen_Log_X(double dWorldValue, double alpha, double dValueScaling, double dValueDelta)
        {
            // Example: screen 100..300 with asinh ends 0..4 gives scaling 50 and delta 100, so a
            // value whose asinh is 2 lands at 200.
            return dValueDelta + dValueScaling * LinearConvertToAsinh(dWorldValue, alpha);
        }

        //CoordinateTransformerLog_AxisY_WorldToScreen
        //CoordinateTransformerLog_AxisY_WorldToScreen

        //  fScreenValueMin Y轴对应的屏幕最大值（低位）
        // fScreenValueMax Y轴对应的屏幕最小值（高位）
        // dWorld_AxisY_Min 世界坐标值最小值（低位）
        // dWorld_AxisY_Max 世界坐标值最大值（高位）

        //     公式为 fScreenValueMax - Data * asinh_axis_m + asinh_axis_min = 0;  // f(x) = A0 - A1 * x
        public static double CoordinateTransformerWorldToScreen_Log_Y(
                                  double dWorldValue,
                                  float fScreenValueMin, //Y坐标轴指示的最小位置
                                  float fScreenValueMax, //Y坐标轴指示的最大位置
                                  double dWorld_Min, //第一个刻度指示的世界坐标值
                                  double dWorld_Max, double alpha)   //第二个刻度指示的世界坐标值
        {
            double dValueScaling;
            double dValueDelta;

            CalculateWorldToScreen_Log_Para_Y(fScreenValueMin, fScreenValueMax,
            dWorld_Min, //第一个刻度指示的世界坐标值
            dWorld_Max, alpha,
            out dValueScaling, out dValueDelta); //第二个刻度指示的世界坐标值)

            return CalculateScreen_Log_Y(dWorldValue, alpha, dValueScaling, dValueDelta);
        }

        public static void CalculateWorldToScreen_Log_Para_Y(
              float fScreenValueMin, //Y坐标轴指示的最小位置
              float fScreenValueMax, //Y坐标轴指示的最大位置
              double dWorld_Min, //第一个刻度指示的世界坐标值
              double dWorld_Max, double alpha,    //第二个刻度指示的世界坐标值
              out double dValueScaling, out double dValueDelta)
        {
            // Mirrors the X form with the intercept anchored at fScreenValueMax, so dWorld_Min
            // maps to fScreenValueMax and dWorld_Max maps to fScreenValueMax minus the axis
            // length, which is fScreenValueMin.
            float fScreenAxisLength = fScreenValueMax - fScreenValueMin;

            double asinh_dWorldMin = 0;
            asinh_dWorldMin = LinearConvertToAsinh(dWorld_Min, alpha);

            double asinh_dWorldMax = 0;
            asinh_dWorldMax = LinearConvertToAsinh(dWorld_Max, alpha);

            // Degenerate or reversed spans pin every value to fScreenValueMax, the end where
            // dWorld_Min would normally land.
            if ((asinh_dWorldMax - asinh_dWorldMin) < 0.00001)
            {
                dValueScaling = 0;
                dValueDelta = fScreenValueMax;
                return;
            }

            //计算调整量和比例量
            dValueScaling = fScreenAxisLength / (asinh_dWorldMax - asinh_dWorldMin);
            dValueDelta = fScreenValueMax + asinh_dWorldMin * dValueScaling;
        }

        //对数坐标系から丝田スクリーンまでに_SingleData
        public static double CalculateScreen_Log_Y(double dWorldValue, double alpha, double dValueScaling, double dValueDelta)
        {
            double fScreenValue = 0;//asinh坐标
            // Example: screen 50..250 with asinh ends 0..4 gives scaling 50 and delta 250, so
            // asinh 1 maps to 200 and asinh 4 maps to 50.
            fScreenValue = dValueDelta - dValueScaling * LinearConvertToAsinh(dWorldValue, alpha);
            return fScreenValue;
        }
        //---------------------------------

        //CoordinateTransformerLinear_X_ScreenToWorld
        //CoordinateTransformerLinear_X_ScreenToWorld: one dimensional linear transformation 
        public static double CoordinateTransformerScreenToWorld_Linear_X(float fScreenValue, float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max)
        {
            double dValueScaling = 0;
            double dValueDelta = 0;

            CalculateScreenToWorld_Linear_Para_X(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, out dValueScaling, out dValueDelta);

            return CalculateWorld_Linear_X(fScreenValue, dValueScaling, dValueDelta);
        }

        //CoordinateTransformerLinear_X_ScreenToWorld_CalPara
        //CoordinateTransformerLinear_X_ScreenToWorld_CalPara
        public static void CalculateScreenToWorld_Linear_Para_X(float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max,
            out double dValueScaling, out double dValueDelta)
        {
            //计算调整量和比例量
            dValueScaling = (dWorld_Max - dWorld_Min) / (fScreenValueMax - fScreenValueMin);
            // The slope is world units per pixel, with the intercept taken at fScreenValueMin.
            // Example: screen 0..200 and world 10..50 give scaling 0.2 and delta 10, so pixel 100
            // maps to 30.
            dValueDelta = dWorld_Min - fScreenValueMin * dValueScaling;
        }

        //屏幕から世界座标系 SingleData
        // f = dValueDelta + dValueScaling * fPixel
        public static double CalculateWorld_Linear_X(float fScreenValue, double dValueScaling, double dValueDelta)
        {
            return dValueDelta + dValueScaling * fScreenValue;
        }

        //----------

        //CoordinateTransformerLinear_AxisY_ScreenToWorld
        //CoordinateTransformerLinear_AxisY_ScreenToWorld
        // fScreenValue 屏幕上的点
        // fScreenValueMin Y轴对应的屏幕最大值（低位）
        // fScreenValueMax Y轴对应的屏幕最小值（高位）
        // dWorld_Min 世界坐标值最小值（低位）
        // dWorld_Max 世界坐标值最大值（高位）

        //     公式为 fScreenValueMax - Data * dWorld_AxisY_M + dWorld_AxisY_Min = 0;  // f(x) = A0 - A1 * x
        public static double CoordinateTransformerScreenToWorld_Linear_Y(float fScreenValue, float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max)
        {
            double dValueScaling = 0;
            double dValueDelta = 0;

            CalculateScreenToWorld_Linear_Para_Y(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max, out dValueScaling, out dValueDelta);

            return CalculateWorld_Linear_Y(fScreenValue, dValueScaling, dValueDelta);
        }

        public static void CalculateScreenToWorld_Linear_Para_Y(float fScreenValueMin, float fScreenValueMax, double dWorld_Min, double dWorld_Max,
            out double dValueScaling, out double dValueDelta)
        {
            //计算调整量和比例量
            dValueScaling = (dWorld_Max - dWorld_Min) / (fScreenValueMax - fScreenValueMin);
            // The intercept is taken at fScreenValueMax, so world = delta - scaling * screen sends
            // fScreenValueMax to dWorld_Min. Example with screen 50..250 and world 0..100: scaling
            // is 0.5 and delta 125, so pixel 50 gives 100 and pixel 200 gives 25.
            dValueDelta = (dWorld_Min + fScreenValueMax * dValueScaling);
        }

        public static double CalculateWorld_Linear_Y(float fScreenValue, double dValueScaling, double dValueDelta)
        {
            // f = dValueDelta - dValueScaling * fPixel 
            return (dValueDelta - dValueScaling * fScreenValue);
        }

        //---------------------------------

        //CoordinateTransformerLinear_AxisX_WorldToScreen
        public static double CoordinateTransformerWorldToScreen_Linear_X(
                                    double dWorldValue,
                                    float fScreenValueMin, //X轴指示的第一个点的屏幕坐标
                                    float fScreenValueMax, //X轴指示的第二个刻度的屏幕坐标
                                    double dWorld_Min, //第一个刻度指示的世界坐标值
                                    double dWorld_Max)   //第二个刻度指示的世界坐标值
        {
            double dValueScaling;
            double dValueDelta;

            CalculateWorldToScreen_Linear_Para_X(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max,
                out dValueScaling, out dValueDelta);

            return CalculateScreen_Linear_X(dWorldValue, dValueScaling, dValueDelta);
        }

        //CoordinateTransformerLinear_AxisX_WorldToScreen_CalPara
        //CoordinateTransformerLinear_AxisX_WorldToScreen_CalPara
        public static void CalculateWorldToScreen_Linear_Para_X(
                                    float fScreenValueMin, //X轴指示的第一个点的屏幕坐标
                                    float fScreenValueMax, //X轴指示的第二个刻度的屏幕坐标
                                    double dWorld_Min, //第一个刻度指示的世界坐标值
                                    double dWorld_Max,
            //第二个刻度指示的世界坐标值
                                    out double dValueScaling, out double dValueDelta)
        {   //计算调整量和比例量
            // Pixels per world unit, the reciprocal of the screen-to-world scaling for the same
            // bounds, so the two directions round-trip.
            dValueScaling = (fScreenValueMax - fScreenValueMin) / (dWorld_Max - dWorld_Min);
            dValueDelta = fScreenValueMin - dWorld_Min * dValueScaling;
        }

        /// <summary>
        /// Example: screen 0..200 and world 10..50 give scaling 5 and delta -50, so world 30 maps
        /// to pixel 100.
        /// </summary>
        public static double CalculateScreen_Linear_X(double dWorldValue, double dValueScaling, double dValueDelta)//dWorldValueから丝田スクリーンまでに_SingleData
        {
            // f = dValueDelta + dValueScaling * fPixel 
            return (dValueDelta + dValueScaling * dWorldValue);
        }

        //------------------

        //CoordinateTransformerLinear_AxisY_WorldToScreen
        //CoordinateTransformerLinear_AxisY_WorldToScreen
        // fScreenValueMin Y轴对应的屏幕最大值（低位）
        // dWorldValue 
        //     公式为 fScreenValueMax - Data * dWorld_AxisY_M + dWorld_AxisY_Min = 0;  // f(x) = A0 - A1 * x
        // fScreenValueMax Y轴对应的屏幕最小值（高位）
        // dWorld_AxisY_Min 世界坐标值最小（低位）
        // dWorld_AxisY_Max 世界坐标值最大（高位）
        public static double CoordinateTransformerWorldToScreen_Linear_Y(
                                double dWorldValue,
                                float fScreenValueMin, //Y坐标轴指示的第一个点的屏幕坐标
                                float fScreenValueMax, //Y坐标轴指示的第二个刻度的屏幕坐标
                                double dWorld_Min, //第一个刻度指示的世界坐标值
                                double dWorld_Max)   //第二个刻度指示的世界坐标值
        {
            double dValueScaling;
            double dValueDelta;

            CalculateWorldToScreen_Linear_Para_Y(fScreenValueMin, fScreenValueMax, dWorld_Min, dWorld_Max,
            out dValueScaling, out dValueDelta);

            return CalculateScreen_Linear_Y(dWorldValue, dValueScaling, dValueDelta);
        }

        //CoordinateTransformerLinear_AxisY_WorldToScreen_CalPara
        public static void CalculateWorldToScreen_Linear_Para_Y(
                                float fScreenValueMin, //Y坐标轴指示的第一个点的屏幕坐标
                                float fScreenValueMax, //Y坐标轴指示的第二个刻度的屏幕坐标
                                double dWorld_Min, //第一个刻度指示的世界坐标值
                                double dWorld_Max,
                   //第二个刻度指示的世界坐标值
                                out double dValueScaling, out double dValueDelta)
        {
            dValueScaling = (fScreenValueMax - fScreenValueMin) / (dWorld_Max - dWorld_Min);
            // Anchoring at fScreenValueMax puts dWorld_Min at the larger pixel value. With screen
            // 50..250 and world 0..100, scaling is 2 and delta 250, so world 25 lands at 200 and
            // world 100 at 50.
            dValueDelta = fScreenValueMax + dWorld_Min * dValueScaling;
        }

        /// <summary>
        /// Needs parameters from CalculateWorldToScreen_Linear_Para_Y; X parameters would give an
        /// unflipped position.
        /// </summary>
        public static double CalculateScreen_Linear_Y(double dWorldValue, double dValueScaling, double dValueDelta) //dWorldValue 世界坐标から丝田スクリーンまでに_SingleData
        {
            // f = dValueDelta - dValueScaling * fPixel 
            return (dValueDelta - dValueScaling * dWorldValue);
        }
    }
}
