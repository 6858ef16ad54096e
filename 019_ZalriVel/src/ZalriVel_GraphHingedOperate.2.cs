/*
 * Builds and refreshes the drawn edges of a GraphHingedEx figure, whose first five points are a
 * hinge point P_0 and four direction points. ConstructFunctionData lays out a fixed cache after
 * those points: axis flags, the screen and world ranges in force at construction, the axis alphas
 * and four straight-line equations through P_0, then four (start, count) slots. Interpolation then
 * maps each equation from that cached original view into the current view, clips it to the current
 * screen rectangle and appends stepped points toward the border. Entry 19 onward holds these
 * points, and they are replaced on every call.
 */
using ZalriVel;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZalriVel
{
    /// <summary>
    /// GraphHingedEx操作类：提供GraphHingedEx图形的数据构造与插值功能
    /// - 缓存坐标系参数与四条边线的直线方程
    /// - 支持对数坐标系和线性坐标系的插值计算
    /// - 边线与屏幕矩形的交点计算
    /// </summary>
    public class ZalriVel_GraphHingedOperate
    {
        /// <summary>
        /// 构建2D图形函数数据：缓存坐标参数与边线方程，然后执行插值
        /// </summary>
        /// <param name="graph">IGraph图形对象</param>
        /// <param name="ptScreenMin">屏幕坐标最小值</param>
        /// <param name="ptScreenMax">屏幕坐标最大值</param>
        /// <param name="ptWorldMin">世界坐标最小值</param>
        /// <param name="ptWorldMax">世界坐标最大值</param>
        /// <param name="bXAxisLogOrLiner">X轴是否为对数坐标系</param>
        /// <param name="bYAxisLogOrLiner">Y轴是否为对数坐标系</param>
        /// <param name="fXAxisAlpha">X轴对数系数</param>
        /// <param name="fYAxisAlpha">Y轴对数系数</param>
        public static void ConstructFunctionData(IGraph graph, PointF ptScreenMin, PointF ptScreenMax, PointF ptWorldMin, PointF ptWorldMax, bool bXAxisLogOrLiner, bool bYAxisLogOrLiner, double fXAxisAlpha, double fYAxisAlpha)
        {
            // Only a GraphHingedEx receives the cache. For any other graph the method skips
            // straight to Interpolation, which then changes nothing and returns true.
            if (graph is GraphHingedEx graphHingedEx)
            {
                // 获取点数组
                List<PointF> list = graphHingedEx.GraphInfo.Points;
                // The list must hold at least five points, because list[0] to list[4] are read
                // below and a shorter list makes those indexers throw ArgumentOutOfRangeException.
                int count = list.Count;
                int pointCountInit = 5;

                // 如果点数超过初始程序坐标点个数需要删除多余的点
                if (count > pointCountInit)
                {
                    // Cutting back to the five defining points removes the cache and the
                    // interpolated points of any earlier call, so the fixed layout is always
                    // rebuilt from index 5. After this method adds its 14 entries the list holds
                    // exactly 19.
                    list.RemoveRange(pointCountInit, count - pointCountInit);
                }

                // 获取四边形端点坐标
                PointF PtQuadE0 = list[0];
                // On a repeat call, [1] to [4] hold whatever Interpolation last wrote there: the
                // border point reached along each edge. Those points lie on the same lines through
                // P_0, so the equations rebuilt from them keep each edge's direction.
                PointF PtQuadE1 = list[1];
                PointF PtQuadE2 = list[2];
                PointF PtQuadE3 = list[3];
                PointF PtQuadE4 = list[4];

                // 按 bXAxisLogOrLiner与bYAxisLogOrLiner 存入：[5] 的x与y
                PointF pointType = new PointF(bXAxisLogOrLiner ? 1 : 0, bYAxisLogOrLiner ? 1 : 0);
                // The two booleans are packed into one PointF as 1 or 0. For example, a
                // logarithmic X axis with a linear Y axis stores (1, 0), and the readers treat any
                // non-zero component as logarithmic.
                list.Add(pointType);

                // 存入屏幕坐标最小值：[6]
                list.Add(ptScreenMin);

                // 存入屏幕坐标最大值[7]
                list.Add(ptScreenMax);

                // 存入世界坐标最小值[8]
                list.Add(ptWorldMin);

                // 存入世界坐标最大值[9]
                list.Add(ptWorldMax);

                // 存入对数系数[10]
                PointF ptLogAxisAlpha = new PointF((float)fXAxisAlpha, (float)fYAxisAlpha);
                // The alphas are kept as given, not inverted, and narrowed from double to float.
                // CalcPara takes the reciprocal again whenever the cache is read back, so
                // Interpolation and CalcParaFromGraph both see 1/alpha for a logarithmic axis.
                list.Add(ptLogAxisAlpha);

                // 四边形左边线点存入[11],对边线点存入[12]
                PointF ptSquareEquationX1 = CalcLinearEquationX(PtQuadE0, PtQuadE1);
                // [11] and [12] are in the y = ax + b form and are used by cases 1 and 2, which
                // walk along X. For example, P_0 = (0, 10) and P_1 = (10, 30) give slope 2 and
                // intercept 10. These equations are taken in the screen coordinates of the view
                // being cached, which Interpolation later treats as the original view.
                list.Add(ptSquareEquationX1);

                PointF ptSquareEquationX3 = CalcLinearEquationX(PtQuadE0, PtQuadE2);
                // The line through P_0 and P_2 uses the same y = ax + b form; case 2 of
                // Interpolation walks it toward larger X.
                list.Add(ptSquareEquationX3);

                // 四边形上边线点存入[13]，对边线点存入[14]
                PointF ptSquareEquationY2 = CalcLinearEquationY(PtQuadE0, PtQuadE3);
                // [13] and [14] use the x = ay + b form so that cases 3 and 4 can step along Y.
                // This form stays finite for steep edges whose X barely changes. For example, P_0
                // = (10, 0) and P_3 = (30, 10) give x = 2y + 10.
                list.Add(ptSquareEquationY2);

                PointF ptSquareEquationY4 = CalcLinearEquationY(PtQuadE0, PtQuadE4);
                list.Add(ptSquareEquationY4);

                // 预留四条边线插值向量信息（起点索引、数量）[15]-[18]
                PointF ptVectorInit = new PointF(19f, 0f);
                // Each of the four slots [15] to [18] starts as start index 19 with count 0, the
                // state of an edge with no points. Interpolation overwrites each slot with the
                // real range of that edge's appended points.
                list.Add(ptVectorInit);
                list.Add(ptVectorInit);
                list.Add(ptVectorInit);
                list.Add(ptVectorInit);
            }

            // 执行插值计算
            Interpolation(graph, ptScreenMin, ptScreenMax, ptWorldMin, ptWorldMax, bXAxisLogOrLiner, bYAxisLogOrLiner, fXAxisAlpha, fYAxisAlpha);
        }

        // 计算线性方程 pt0 -> ptX：y = ax + b
        private static PointF CalcLinearEquationX(PointF pt0, PointF ptX)
        {
            // The slope is the rise over the run between the two points, and the intercept follows
            // from pt0. For example, (0, 10) and (10, 30) give a = -20 / -10 = 2 and b = 10 - 2*0
            // = 10. When both X values are equal the division is skipped and the result is slope 0
            // through pt0.Y.
            if (pt0.X - ptX.X != 0)
            {
                // y = ax + b
                float a = (pt0.Y - ptX.Y) / (pt0.X - ptX.X);
                // Solving y = ax + b at pt0 gives the intercept. The line therefore passes exactly
                // through P_0 apart from float rounding.
                float b = pt0.Y - a * pt0.X;
                return new PointF(a, b);
            }
            else
            {
                // y = 0 * x + pt0.Y
                return new PointF(0, pt0.Y);
            }
        }

        // 计算线性方程 pt0 -> ptX：x = ay + b
        private static PointF CalcLinearEquationY(PointF pt0, PointF ptX)
        {
            // This is the mirror of CalcLinearEquationX with the axes swapped, and the division is
            // guarded when both Y values are equal. For example, (10, 0) and (30, 10) give a = -20
            // / -10 = 2 and b = 10 - 2*0 = 10.
            if (pt0.Y - ptX.Y != 0)
            {
                // x = ay + b
                float a = (pt0.X - ptX.X) / (pt0.Y - ptX.Y);
                // Solving x = ay + b at pt0 gives the intercept, so the line passes through P_0.
                float b = pt0.X - a * pt0.Y;
                return new PointF(a, b);
            }
            else
            {
                // x = 0 * y + pt0.X
                return new PointF(0, pt0.X);
            }
        }

        /// <summary>
        /// 将点按照X坐标从小到大排序
        /// </summary>
        /// <param name="listPoints">要排序的点列表</param>
        /// <returns>排序后的点列表，按X坐标从小到大排列</returns>
        private static List<PointF> SortPointFromMinToMaxX(List<PointF> listPoints)
        {
            // Insertion sort that uses a strict >, so points with equal X keep their input order.
            // Callers append P_0 last, so on a tie P_0 sorts after an intersection with the same
            // X. Only a few points ever come in, so the quadratic cost does not matter.
            List<PointF> orderedList = new List<PointF>();
            foreach (var item in listPoints)
            {
                int count = orderedList.Count;
                if (orderedList.Count == 0)
                {
                    orderedList.Add(item);
                }
                else
                {
                    bool inserted = false;
                    // Each incoming point goes in front of the first stored point with a strictly
                    // larger X. An equal X therefore never moves the new point ahead of an earlier
                    // one.
                    for (int i = 0; i < count; i++)
                    {
                        if (orderedList[i].X > item.X)
                        {
                            orderedList.Insert(i, item);
                            inserted = true;
                            break;
                        }
                    }
                    // A point whose X is at least as large as every stored X goes to the end. An
                    // empty input returns an empty list.
                    if (!inserted)
                    {
                        orderedList.Add(item);
                    }
                }
            }
            return orderedList;
        }

        /// <summary>
        /// 将点按照Y坐标从小到大排序
        /// </summary>
        /// <param name="listPoints">要排序的点列表</param>
        /// <returns>排序后的点列表，按Y坐标从小到大排列</returns>
        private static List<PointF> SortPointFromMinToMaxY(List<PointF> listPoints)
        {
            // This is the same insertion sort keyed on Y with a strict >, so among equal Y values
            // the points keep their input order and P_0, appended last by the callers, stays
            // behind a border hit with the same Y.
            List<PointF> orderedList = new List<PointF>();
            foreach (var item in listPoints)
            {
                int count = orderedList.Count;
                if (orderedList.Count == 0)
                {
                    orderedList.Add(item);
                }
                else
                {
                    bool inserted = false;
                    for (int i = 0; i < count; i++)
                    {
                        if (orderedList[i].Y > item.Y)
                        {
                            orderedList.Insert(i, item);
                            inserted = true;
                            break;
                        }
                    }
                    if (!inserted)
                    {
                        orderedList.Add(item);
                    }
                }
            }
            return orderedList;
        }

        /// <summary>
        /// GraphHingedEx操作类的插值方法：沿四条边线从端点P0延伸到屏幕边界，按步长生成插值点
        /// </summary>
        /// <param name="graph">要插值的图形对象</param>
        /// <param name="ptScreenMin">屏幕坐标最小值</param>
        /// <param name="ptScreenMax">屏幕坐标最大值</param>
        /// <param name="ptWorldMin">世界坐标最小值</param>
        /// <param name="ptWorldMax">世界坐标最大值</param>
        /// <param name="bXAxisLogOrLiner">X轴坐标系类型</param>
        /// <param name="bYAxisLogOrLiner">Y轴坐标系类型</param>
        /// <param name="fXAxisAlpha">X轴对数底数</param>
        /// <param name="fYAxisAlpha">Y轴对数底数</param>
        /// <returns>插值操作是否成功完成</returns>
        public static bool Interpolation(IGraph graph, PointF ptScreenMin, PointF ptScreenMax, PointF ptWorldMin, PointF ptWorldMax, bool bXAxisLogOrLiner, bool bYAxisLogOrLiner, double fXAxisAlpha, double fYAxisAlpha)
        {
            // The value 5 has two uses here: the edge loop runs for indices 1 to 4, and the offset
            // negative_i1 + 19 - 5 maps edge i to its slot 14 + i, which is [15] to [18].
            int sign_Of_Generate_Points = 5;

            // 插值结果从第19个元素开始存放
            int size_of_Interpolate = 19;
            
            // 屏幕矩形区域
            RectangleF rectScreen = RectangleF.FromLTRB(ptScreenMin.X, ptScreenMin.Y, ptScreenMax.X, ptScreenMax.Y);
            
            // The rectangle comes from FromLTRB, so Top is ptScreenMin.Y and Bottom is
            // ptScreenMax.Y. The intersection code below treats smaller Y as the top edge. A graph
            // that is not a GraphHingedEx is left untouched, and the method still returns true.
            if (graph is GraphHingedEx graphHingedEx)
            {
                GraphInfo graphInfo = graphHingedEx.GraphInfo;
                List<PointF> list = graphInfo.Points;

                // 定义计算用的临时变量
                double dValueScalingSWXOut = 0;
                double dValueDeltaSWXOut = 0;
                double dValueScalingSWYOut = 0;
                double dValueDeltaSWYOut = 0;
                double dValueScalingWSXOut = 0;
                double dValueDeltaWSXOut = 0;
                double dValueScalingWSYOut = 0;
                double dValueDeltaWSYOut = 0;
                double fXAxisAlphaOut = 0;
                double fYAxisAlphaOut = 0;
                // 计算当前坐标系的坐标变换参数
                CalcPara(ptScreenMin, ptScreenMax, ptWorldMin, ptWorldMax, bXAxisLogOrLiner, bYAxisLogOrLiner, fXAxisAlpha, fYAxisAlpha, out dValueScalingSWXOut, out dValueDeltaSWXOut, out dValueScalingSWYOut,out dValueDeltaSWYOut, out dValueScalingWSXOut, out dValueDeltaWSXOut, out dValueScalingWSYOut, out dValueDeltaWSYOut, out fXAxisAlphaOut, out fYAxisAlphaOut);

                // Two parameter sets are computed. The Out set comes from the screen and world
                // ranges passed in, which describe the current view. The In set comes from the
                // ranges cached at [5] to [10] during construction. The cached edge equations are
                // lines in that original screen space, so every conversion goes through world
                // coordinates between the two sets.
                double dValueScalingSWXIn = 0;
                double dValueDeltaSWXIn = 0;
                double dValueScalingSWYIn = 0;
                double dValueDeltaSWYIn = 0;
                double dValueScalingWSXIn = 0;
                double dValueDeltaWSXIn = 0;
                double dValueScalingWSYIn = 0;
                double dValueDeltaWSYIn = 0;
                double fXAxisAlphaIn = 0;
                double fYAxisAlphaIn = 0;
                
                // 读取缓存的原始坐标参数
                PointF ptTypeCache = list[5];
                PointF ptOriginalScreenMin = list[6];
                PointF ptOriginalScreenMax = list[7];
                PointF ptOriginalWorldMin = list[8];
                PointF ptOriginalWorldMax = list[9];
                PointF ptOriginalLogAxisAlpha = list[10];
                
                // 图形的直接存储类型读出后存入对应的返回变量bOriginalXAxisLogOrLinerOut，bOriginalYAxisLogOrLinerOut
                bool bOriginalXAxisLogOrLinerOut = ptTypeCache.X != 0;
                bool bOriginalYAxisLogOrLinerOut = ptTypeCache.Y != 0;
                // The raw alphas read back from [10] are inverted inside CalcPara, which matches
                // the way the current alphas passed in are handled.
                double dOriginalXAxisAlphaOut = ptOriginalLogAxisAlpha.X;
                double dOriginalYAxisAlphaOut = ptOriginalLogAxisAlpha.Y;

                // 执行新的坐标变换参数计算方法，将返回的参数赋给对应的临时变量
                CalcPara(ptOriginalScreenMin, ptOriginalScreenMax, ptOriginalWorldMin, ptOriginalWorldMax, bOriginalXAxisLogOrLinerOut, bOriginalYAxisLogOrLinerOut, dOriginalXAxisAlphaOut, dOriginalYAxisAlphaOut, out dValueScalingSWXIn, out dValueDeltaSWXIn, out dValueScalingSWYIn,out dValueDeltaSWYIn, out dValueScalingWSXIn, out dValueDeltaWSXIn, out dValueScalingWSYIn, out dValueDeltaWSYIn, out fXAxisAlphaIn, out fYAxisAlphaIn);

                // 从缓存读取左边线和对边线（不要重复计算，直接使用已存储的值）
                PointF ptEquationX1 = list[11];
                // These are the equations cached at construction and are not recomputed from
                // list[1] to list[4]. They stay tied to the original view even after those points
                // are replaced by border points.
                PointF ptEquationX3 = list[12];
                PointF ptEquationY2 = list[13];
                PointF ptEquationY4 = list[14];

                // 检查点数是否已达到初始化的数量，如超过则需要删除多余的插值点
                if (list.Count >= size_of_Interpolate)
                {
                    // 删除上次的插值点
                    if (list.Count > size_of_Interpolate)
                    {
                        // A list shorter than 19 was never constructed, so it gets no edges.
                        // Otherwise the previous run's points are removed by the count recorded in
                        // PointCountInterpolation. That count has to match the entries after index
                        // 18 for RemoveRange to keep indices 0 to 18 intact. Once the loop
                        // finishes, the method stores the new total so the next call can remove
                        // it.
                        list.RemoveRange(size_of_Interpolate, graphInfo.PointCountInterpolation);
                    }

                    // 从原始端点P0开始处理
                    PointF P_0 = list[0];

                    // 定义临时变量
                    float fScreenX = 0.0f;
                    // fScreenX and fScreenY are reset to P_0 for each edge. In every branch they
                    // are then moved to the inner end of the visible span before stepping starts.
                    float fScreenY = 0.0f;

                    // 按边线索引依次插值
                    for (int negative_i1 = 1; negative_i1 < sign_Of_Generate_Points; negative_i1++)
                    {
                        // 按p0点开始插值，插值点追加在列表末尾形成向量
                        int temp_count = list.Count;
                        // P_x is the current direction point of edge i. After any run that
                        // produced points, it is the border point that run reached. temp_count
                        // marks where this edge's points will begin in the list.
                        PointF P_x = list[negative_i1];  // 边线方向上的终点
                        // The same step is used as a screen-axis increment in all four branches.
                        // Each do-while loop ends only once the coordinate passes the border
                        // value, so the loops rely on step being positive.
                        float step = GraphObject.GetDisStep(P_0, P_x);
                        GraphObject.Distance(P_0, P_x);

                        // 初始化当前坐标
                        fScreenX = P_0.X;
                        fScreenY = P_0.Y;

                        // 确定当前点的xy坐标，按步长获取待求点的屏幕坐标
                        switch (negative_i1)
                        {
                            // Case 1 walks edge P_0→P_1 toward smaller X, using the y = ax + b
                            // equation from [11].
                            case 1:
                            {
                                // 1.计算左边线与屏幕的交点
                                List<PointF> list_X1_Inter = CalcLineWithRectCrossIntersectionX(bXAxisLogOrLiner, bYAxisLogOrLiner, dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut, bOriginalXAxisLogOrLinerOut, bOriginalYAxisLogOrLinerOut, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn, ptEquationX1, rectScreen);

                                // An empty result means the edge, mapped into the current view,
                                // misses the screen rectangle. Nothing is appended and the edge's
                                // slot records a count of 0.
                                if (list_X1_Inter.Count != 0)
                                {
                                    // 1.1将左边线的交点按x方向从小到大排序
                                    list_X1_Inter.Add(P_0);
                                    // Sorting the border hits together with P_0 shows where P_0
                                    // lies along X relative to the visible span. P_0 can lie left
                                    // of it, inside it or right of it.
                                    List<PointF> orderedList = SortPointFromMinToMaxX(list_X1_Inter);

                                    // When P_0 is leftmost, nothing of the line lies to its left
                                    // on screen, so this edge is drawn as empty. A tie in X still
                                    // counts as not leftmost, because the stable sort leaves P_0
                                    // after the border hit.
                                    if (P_0 != orderedList[0])
                                    {
                                        // P_x_first is the left border hit, where the walk ends.
                                        // P_x_end is the next point to the right. If P_0 lies
                                        // inside the span, P_x_end is P_0 itself; if P_0 lies
                                        // right of the screen, P_x_end is the right border hit.
                                        PointF P_x_first = orderedList[0];
                                        PointF P_x_end = orderedList[1];

                                        // 1.2存储该交点
                                        list.Add(P_x_end);
                                        // The walk starts from the inner end just stored. Worked
                                        // example: with hits at x = 10 and x = 500, P_0 at x = 200
                                        // and step 50, the appended X values are 200, 150, 100, 50
                                        // and finally 10.
                                        fScreenX = P_x_end.X;

                                        // 1.3向左侧插值点
                                        do
                                        {
                                            fScreenX -= step;
                                            // The test stops a stepped point from landing on or
                                            // past the border. The exact border point is appended
                                            // after the loop, so the last gap can be shorter than
                                            // step.
                                            if (fScreenX > P_x_first.X)
                                            {
                                                // Y comes from the edge equation evaluated in the
                                                // original view and mapped back into the current
                                                // view, so it lies on the edge even when the axis
                                                // scaling has changed.
                                                fScreenY = CalcScreenY(bXAxisLogOrLiner, bYAxisLogOrLiner, dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut, bOriginalXAxisLogOrLinerOut, bOriginalYAxisLogOrLinerOut, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn, ptEquationX1, fScreenX);

                                                // 1.4存储该插值点
                                                list.Add(new PointF(fScreenX, fScreenY));
                                            }
                                        } while (fScreenX > P_x_first.X);

                                        // 1.5存储该交点
                                        list.Add(P_x_first);
                                    }
                                }

                                break;
                            }
                            // Case 2 walks edge P_0→P_2 toward larger X, using the equation from
                            // [12].
                            case 2:
                            {
                                // 2.计算左边线对边线与屏幕的交点
                                List<PointF> list_X2_Inter = CalcLineWithRectCrossIntersectionX(bXAxisLogOrLiner, bYAxisLogOrLiner, dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut, bOriginalXAxisLogOrLinerOut, bOriginalYAxisLogOrLinerOut, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn, ptEquationX3, rectScreen);

                                // The last entry of orderedList is the rightmost of the border hits
                                // and P_0, and the one before it is the next one.
                                if (list_X2_Inter.Count != 0)
                                {
                                    // 2.1将交点按x方向从小到大排序
                                    list_X2_Inter.Add(P_0);
                                    // This branch reads the sorted list from its high end. P_0
                                    // appended last goes after a border hit with equal X, so a tie
                                    // at the right end leaves P_0 as the last entry and skips
                                    // drawing.
                                    List<PointF> orderedList = SortPointFromMinToMaxX(list_X2_Inter);

                                    // Mirrors case 1 toward larger X: the edge is drawn only when
                                    // P_0 is not the rightmost.
                                    if (P_0 != orderedList[orderedList.Count - 1])
                                    {
                                        // P_x_first is the right border hit, where the walk ends.
                                        // P_x_end is either P_0 or, when P_0 lies left of the
                                        // screen, the left border hit.
                                        PointF P_x_first = orderedList[orderedList.Count - 1];
                                        PointF P_x_end = orderedList[orderedList.Count - 2];

                                        // 2.2存储该交点
                                        list.Add(P_x_end);
                                        fScreenX = P_x_end.X;

                                        // 2.3向右侧插值点
                                        do
                                        {
                                            // X moves right by step each pass. For example, from
                                            // 200 toward a hit at 500 with step 50, the points
                                            // appended are 250 to 450 in steps of 50, then 500.
                                            fScreenX += step;
                                            if (fScreenX < P_x_first.X)
                                            {
                                                fScreenY = CalcScreenY(bXAxisLogOrLiner, bYAxisLogOrLiner, dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut, bOriginalXAxisLogOrLinerOut, bOriginalYAxisLogOrLinerOut, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn, ptEquationX3, fScreenX);

                                                // The point is appended behind this edge's start
                                                // entry, so the edge's points run outward from P_0
                                                // toward the border.
                                                list.Add(new PointF(fScreenX, fScreenY));
                                            }
                                        } while (fScreenX < P_x_first.X);

                                        // 2.5存储该交点
                                        list.Add(P_x_first);
                                    }
                                }

                                break;
                            }
                            // Case 3 walks edge P_0→P_3 toward smaller Y, which is toward Top,
                            // using the x = ay + b equation from [13].
                            case 3:
                            {
                                // 3.计算上边线与屏幕的交点
                                List<PointF> list_Y3_Inter = CalcLineWithRectCrossIntersectionY(bXAxisLogOrLiner, bYAxisLogOrLiner, dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut, bOriginalXAxisLogOrLinerOut, bOriginalYAxisLogOrLinerOut, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn, ptEquationY2, rectScreen);

                                // As in case 1, no hits means no points and a zero count for this
                                // edge.
                                if (list_Y3_Inter.Count != 0)
                                {
                                    // 3.1将上边线的交点按Y方向从小到大排序
                                    list_Y3_Inter.Add(P_0);
                                    // The points are ordered by Y because this edge is walked
                                    // along the vertical axis.
                                    List<PointF> orderedList = SortPointFromMinToMaxY(list_Y3_Inter);

                                    // When P_0 has the smallest Y, the ray toward smaller Y is off
                                    // screen and the edge stays empty.
                                    if (P_0 != orderedList[0])
                                    {
                                        // P_x_first is the hit nearest Top. P_x_end is P_0 when
                                        // P_0 is on screen, or the other hit when P_0 lies below
                                        // the rectangle.
                                        PointF P_x_first = orderedList[0];
                                        PointF P_x_end = orderedList[1];

                                        // 3.2存储该交点
                                        list.Add(P_x_end);
                                        // Only Y is seeded from P_x_end here. X is recomputed from
                                        // the equation at each step.
                                        fScreenY = P_x_end.Y;

                                        // 3.3向Y减小方向插值点
                                        do
                                        {
                                            // Y decreases by step each pass until it reaches the
                                            // Top-side hit.
                                            fScreenY -= step;
                                            if (fScreenY > P_x_first.Y)
                                            {
                                                // X comes from the original-view equation x = ay +
                                                // b, mapped into the current view through world
                                                // coordinates.
                                                fScreenX = CalcScreenX(bXAxisLogOrLiner, bYAxisLogOrLiner, dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut, bOriginalXAxisLogOrLinerOut, bOriginalYAxisLogOrLinerOut, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn, ptEquationY2, fScreenY);

                                                // Every point except the closing border point is
                                                // strictly between P_x_end and P_x_first in Y.
                                                list.Add(new PointF(fScreenX, fScreenY));
                                            }
                                        } while (fScreenY > P_x_first.Y);

                                        // 3.5存储该交点
                                        list.Add(P_x_first);
                                    }
                                }

                                break;
                            }
                            // Case 4 walks edge P_0→P_4 toward larger Y, which is toward Bottom,
                            // using the equation from [14].
                            case 4:
                            {
                                // 4.计算上边线对边线与屏幕的交点
                                List<PointF> list_Y4_Inter = CalcLineWithRectCrossIntersectionY(bXAxisLogOrLiner, bYAxisLogOrLiner, dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut, bOriginalXAxisLogOrLinerOut, bOriginalYAxisLogOrLinerOut, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn, ptEquationY4, rectScreen);

                                // As in the other cases, no hits leaves the edge empty.
                                if (list_Y4_Inter.Count != 0)
                                {
                                    // 4.1将交点按Y方向从小到大排序
                                    list_Y4_Inter.Add(P_0);
                                    // This case reads the Y ordering from its high end to find the
                                    // Bottom-side end of the span.
                                    List<PointF> orderedList = SortPointFromMinToMaxY(list_Y4_Inter);

                                    // Mirrors case 3 toward larger Y, using the last entry as the
                                    // largest Y.
                                    if (P_0 != orderedList[orderedList.Count - 1])
                                    {
                                        // P_x_first is the hit with the largest Y. P_x_end is the
                                        // next one, either P_0 or the upper hit when P_0 is above
                                        // the screen.
                                        PointF P_x_first = orderedList[orderedList.Count - 1];
                                        PointF P_x_end = orderedList[orderedList.Count - 2];

                                        // 4.2存储该交点
                                        list.Add(P_x_end);
                                        // The walk starts from the inner end's Y value.
                                        fScreenY = P_x_end.Y;

                                        // 4.3向Y增大方向插值点
                                        do
                                        {
                                            // Y increases by step each pass until it passes the
                                            // Bottom-side hit.
                                            fScreenY += step;
                                            if (fScreenY < P_x_first.Y)
                                            {
                                                // X for each stepped Y comes from the same
                                                // conversion chain as in case 3.
                                                fScreenX = CalcScreenX(bXAxisLogOrLiner, bYAxisLogOrLiner, dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut, bOriginalXAxisLogOrLinerOut, bOriginalYAxisLogOrLinerOut, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn, ptEquationY4, fScreenY);

                                                list.Add(new PointF(fScreenX, fScreenY));
                                            }
                                        } while (fScreenY < P_x_first.Y);

                                        // 4.5存储该交点
                                        list.Add(P_x_first);
                                    }
                                }

                                break;
                            }
                        }

                        // 获取插值点数作为向量参数相关信息
                        int index_last = list.Count;

                        // 更新插值起点（若无新插值点，保持不变）
                        if (temp_count != index_last)
                        {
                            // Any branch that appends points ends with P_x_first, so list[i]
                            // becomes that border point and the next call takes its step and
                            // direction from P_0 to it. Then slot 14 + i receives (start, count).
                            // For example, if edge 1 appends five points on a fresh list it
                            // records (19, 5), and edge 2 starts at 24.
                            list[negative_i1] = list[index_last - 1];
                        }
                        
                        // 4.6存储向量的起点索引、长度关系
                        list[negative_i1 + size_of_Interpolate - sign_Of_Generate_Points] = new PointF(temp_count, index_last - temp_count);
                    }

                    // 更新当前实际插值点数
                    graphInfo.PointCountInterpolation = list.Count - size_of_Interpolate;
                }
            }

            // Every path returns true, including a graph of another type and a list that was never
            // constructed. ConstructFunctionData discards the result.
            return true;
        }

        /// <summary>
        /// 计算以 y = ax + b 表示的边线与屏幕矩形的交点
        /// </summary>
        /// <param name="bXAxisLogOrLiner">屏幕坐标系X轴类型(对数/线性)，用于计算屏幕坐标</param>
        /// <param name="bYAxisLogOrLiner">屏幕坐标系Y轴类型(对数/线性)，用于计算屏幕坐标</param>
        /// <param name="dValueScalingSWXOut">屏幕到世界坐标转换的X轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaSWXOut">屏幕到世界坐标转换的X轴偏移量（Out侧）</param>
        /// <param name="dValueScalingSWYOut">屏幕到世界坐标转换的Y轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaSWYOut">屏幕到世界坐标转换的Y轴偏移量（Out侧）</param>
        /// <param name="dValueScalingWSXOut">世界到屏幕坐标转换的X轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaWSXOut">世界到屏幕坐标转换的X轴偏移量（Out侧）</param>
        /// <param name="dValueScalingWSYOut">世界到屏幕坐标转换的Y轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaWSYOut">世界到屏幕坐标转换的Y轴偏移量（Out侧）</param>
        /// <param name="fXAxisAlphaOut">X轴对数坐标系底数（Out侧）</param>
        /// <param name="fYAxisAlphaOut">Y轴对数坐标系底数（Out侧）</param>
        /// <param name="bXAxisLogOrLinerIn">世界坐标系X轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="bYAxisLogOrLinerIn">世界坐标系Y轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="dValueScalingSWXIn">屏幕到世界坐标转换的X轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaSWXIn">屏幕到世界坐标转换的X轴偏移量（In侧）</param>
        /// <param name="dValueScalingSWYIn">屏幕到世界坐标转换的Y轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaSWYIn">屏幕到世界坐标转换的Y轴偏移量（In侧）</param>
        /// <param name="dValueScalingWSXIn">世界到屏幕坐标转换的X轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaWSXIn">世界到屏幕坐标转换的X轴偏移量（In侧）</param>
        /// <param name="dValueScalingWSYIn">世界到屏幕坐标转换的Y轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaWSYIn">世界到屏幕坐标转换的Y轴偏移量（In侧）</param>
        /// <param name="fXAxisAlphaIn">X轴对数坐标系底数（In侧）</param>
        /// <param name="fYAxisAlphaIn">Y轴对数坐标系底数（In侧）</param>
        /// <param name="ptLinearEquation">已知的线性方程参数 (斜率, 截距)</param>
        /// <param name="ptScreenRect">屏幕坐标矩形区域</param>
        /// <returns>与矩形相交的交点列表，若无交点则返回空列表</returns>
        private static List<PointF> CalcLineWithRectCrossIntersectionX(bool bXAxisLogOrLiner, bool bYAxisLogOrLiner, double dValueScalingSWXOut, double dValueDeltaSWXOut, double dValueScalingSWYOut, double dValueDeltaSWYOut, double dValueScalingWSXOut, double dValueDeltaWSXOut, double dValueScalingWSYOut, double dValueDeltaWSYOut, double fXAxisAlphaOut, double fYAxisAlphaOut, bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn, double dValueScalingSWXIn, double dValueDeltaSWXIn, double dValueScalingSWYIn, double dValueDeltaSWYIn, double dValueScalingWSXIn, double dValueDeltaWSXIn, double dValueScalingWSYIn, double dValueDeltaWSYIn, double fXAxisAlphaIn, double fYAxisAlphaIn, PointF ptLinearEquation, RectangleF ptScreenRect)
        {
            // Returns zero or two points in the first two branches, and up to four in the mixed
            // branch.
            List<PointF> listPoints = new List<PointF>();
            // The pairs at indices 0 and 1 hold the hits on the left and right sides. The pairs at
            // indices 2 and 3 hold the hits on the top and bottom sides. Each pair is assembled
            // from one fixed coordinate and one computed one.
            List<float> screenX_List = new List<float>();
            List<float> screenY_List = new List<float>();
            
            // 左右边界
            screenX_List.Add( ptScreenRect.Left + 1 ); screenX_List.Add( ptScreenRect.Right - 2 );
            // The fixed X values are Left+1 and Right-2, one and two units inside the rectangle.
            // For each, the edge's screen Y in the current view is computed through the Out/In
            // conversion chain.
            for (int i = 0; i < 2; i++)  
            {
                // 1.根据左右边界的屏幕x坐标按边线方程求得交点的y坐标[0]，[1]
                float screenY = CalcScreenY(bXAxisLogOrLiner, bYAxisLogOrLiner,
                        dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut,
                        bXAxisLogOrLinerIn, bYAxisLogOrLinerIn, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn,
                        ptLinearEquation, screenX_List[i]);
                // The Y values are computed and may lie far outside the rectangle. The
                // classification below decides whether they are used.
                screenY_List.Add(screenY);
            }
                
            // 上下边界：将方程转换为 x = a'y + b' 形式
            PointF ptLinearEquationConvert = ConvertLinearEquation(ptLinearEquation);
            // The inverted equation gives X from Y for the top and bottom sides. A zero slope
            // makes ConvertLinearEquation return (0, 0), so those two candidates then come from x
            // = 0 in the original screen space.
            screenY_List.Add(ptScreenRect.Top + 1); screenY_List.Add(ptScreenRect.Bottom - 2);
            // The fixed Y values are Top+1 and Bottom-2, again inset from the edges of the
            // rectangle.
            for (int i = 2; i < 4; i++) 
            {
                // 2.1根据上下边界的屏幕y坐标按边线方程求得交点的x坐标[2]，[3]
                float screenX = CalcScreenX(bXAxisLogOrLiner, bYAxisLogOrLiner,
                        dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut,
                        bXAxisLogOrLinerIn, bYAxisLogOrLinerIn, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn,
                        ptLinearEquationConvert, screenY_List[i]);
                // After this loop both lists have four entries, one for each candidate on the four
                // sides.
                screenX_List.Add(screenX);
            }
                
            // 2.2.1左右边界交点坐标 screenX0, screenY0
            float screenX0 = screenX_List[0]; float screenY0 = screenY_List[0];
            // The classification uses only the Y values at the left and right sides. Both beyond
            // one edge means no hit. Both inside means the left and right points. One above Top
            // and one below Bottom means the top and bottom points. The remaining case, one inside
            // and one outside, goes to the per-candidate check.
            float screenX1 = screenX_List[1]; float screenY1 = screenY_List[1];
            float temp_Min_Screen_XS_0__1 = Math.Min(screenY0, screenY1);
            float temp_Max_Screen_XS_0__1 = Math.Max(screenY0, screenY1);
                
            // 超出Screen全屏，无交点
            if (temp_Max_Screen_XS_0__1 < ptScreenRect.Top || temp_Min_Screen_XS_0__1 > ptScreenRect.Bottom) { return listPoints; }
                
            // 部分
            if (temp_Max_Screen_XS_0__1 <= ptScreenRect.Bottom && temp_Min_Screen_XS_0__1 >= ptScreenRect.Top)
            {
                // 内部
                listPoints.Add(new PointF(screenX0, screenY0));
                // With both side samples inside the vertical range, the edge crosses the full
                // width of the screen, so the left and right samples are the hits.
                listPoints.Add(new PointF(screenX1, screenY1));
                return listPoints;
            }
            else if (temp_Max_Screen_XS_0__1 > ptScreenRect.Bottom && temp_Min_Screen_XS_0__1 < ptScreenRect.Top)
            {
                // 外部
                listPoints.Add(new PointF(screenX_List[2], screenY_List[2]));
                // The edge enters through Top and leaves through Bottom, so only the two
                // candidates on the top and bottom sides are on screen.
                listPoints.Add(new PointF(screenX_List[3], screenY_List[3]));
                return listPoints;
            }
            else if (temp_Max_Screen_XS_0__1 > ptScreenRect.Bottom || temp_Min_Screen_XS_0__1 < ptScreenRect.Top)
            {
                // 外交
                for (int i = 0; i < 4; i++)
                {
                    // In the mixed case each candidate is kept if it lies in the rectangle. For
                    // example, with conversions that leave coordinates unchanged, the line y = x +
                    // 50 on a 0 to 100 square gives (1, 51), (98, 148), (-49, 1) and (48, 98), and
                    // only (1, 51) and (48, 98) are kept.
                    float x = screenX_List[i];
                    float y = screenY_List[i];
                        
                    if (x >= ptScreenRect.Left && x <= ptScreenRect.Right &&
                        y >= ptScreenRect.Top && y <= ptScreenRect.Bottom)
                    {
                        // 检查是否已存在相同点（防止重复）
                        bool bDuplicate = false;
                        foreach (PointF existingPt in listPoints)
                        {
                            // Where the edge passes through a corner, a side candidate and a top
                            // or bottom candidate land on the same spot. Points within 0.001 in
                            // both X and Y count as one point.
                            if (Math.Abs(existingPt.X - x) < 0.001 && Math.Abs(existingPt.Y - y) < 0.001)
                            {
                                bDuplicate = true;
                                break;
                            }
                        }
                            
                        if (!bDuplicate)
                        {
                            // Points are kept in candidate order: left, right, top, bottom.
                            // Callers sort them afterwards.
                            listPoints.Add(new PointF(x, y));
                        }
                    }
                }
                // The mixed branch returns whatever candidates passed the test, which can be fewer
                // than two if the inset samples miss the rectangle.
                return listPoints;
            }

            // This return is reached only when every comparison above is false, as happens when
            // the computed Y values are NaN. The result is then empty.
            return listPoints;
        }

        /// <summary>
        /// 计算以 x = ay + b 表示的边线与屏幕矩形的交点
        /// </summary>
        /// <param name="bXAxisLogOrLiner">屏幕坐标系X轴类型(对数/线性)，用于计算屏幕坐标</param>
        /// <param name="bYAxisLogOrLiner">屏幕坐标系Y轴类型(对数/线性)，用于计算屏幕坐标</param>
        /// <param name="dValueScalingSWXOut">屏幕到世界坐标转换的X轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaSWXOut">屏幕到世界坐标转换的X轴偏移量（Out侧）</param>
        /// <param name="dValueScalingSWYOut">屏幕到世界坐标转换的Y轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaSWYOut">屏幕到世界坐标转换的Y轴偏移量（Out侧）</param>
        /// <param name="dValueScalingWSXOut">世界到屏幕坐标转换的X轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaWSXOut">世界到屏幕坐标转换的X轴偏移量（Out侧）</param>
        /// <param name="dValueScalingWSYOut">世界到屏幕坐标转换的Y轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaWSYOut">世界到屏幕坐标转换的Y轴偏移量（Out侧）</param>
        /// <param name="fXAxisAlphaOut">X轴对数坐标系底数（Out侧）</param>
        /// <param name="fYAxisAlphaOut">Y轴对数坐标系底数（Out侧）</param>
        /// <param name="bXAxisLogOrLinerIn">世界坐标系X轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="bYAxisLogOrLinerIn">世界坐标系Y轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="dValueScalingSWXIn">屏幕到世界坐标转换的X轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaSWXIn">屏幕到世界坐标转换的X轴偏移量（In侧）</param>
        /// <param name="dValueScalingSWYIn">屏幕到世界坐标转换的Y轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaSWYIn">屏幕到世界坐标转换的Y轴偏移量（In侧）</param>
        /// <param name="dValueScalingWSXIn">世界到屏幕坐标转换的X轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaWSXIn">世界到屏幕坐标转换的X轴偏移量（In侧）</param>
        /// <param name="dValueScalingWSYIn">世界到屏幕坐标转换的Y轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaWSYIn">世界到屏幕坐标转换的Y轴偏移量（In侧）</param>
        /// <param name="fXAxisAlphaIn">X轴对数坐标系底数（In侧）</param>
        /// <param name="fYAxisAlphaIn">Y轴对数坐标系底数（In侧）</param>
        /// <param name="ptLinearEquation">已知的线性方程参数 (斜率, 截距)</param>
        /// <param name="ptScreenRect">屏幕坐标矩形区域</param>
        /// <returns>相交点列表</returns>
        private static List<PointF> CalcLineWithRectCrossIntersectionY(bool bXAxisLogOrLiner, bool bYAxisLogOrLiner, double dValueScalingSWXOut, double dValueDeltaSWXOut, double dValueScalingSWYOut, double dValueDeltaSWYOut, double dValueScalingWSXOut, double dValueDeltaWSXOut, double dValueScalingWSYOut, double dValueDeltaWSYOut, double fXAxisAlphaOut, double fYAxisAlphaOut, bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn, double dValueScalingSWXIn, double dValueDeltaSWXIn, double dValueScalingSWYIn, double dValueDeltaSWYIn, double dValueScalingWSXIn, double dValueDeltaWSXIn, double dValueScalingWSYIn, double dValueDeltaWSYIn, double fXAxisAlphaIn, double fYAxisAlphaIn, PointF ptLinearEquation, RectangleF ptScreenRect)
        {
            // This is the counterpart for x = ay + b edges. The roles of the axes are swapped: the
            // top and bottom sides are sampled first and classified by X, and the left and right
            // sides supply the extra candidates.
            List<PointF> listPoints = new List<PointF>();
            List<float> screenX_List = new List<float>();
            List<float> screenY_List = new List<float>();

            // 上下边界
            screenY_List.Add(ptScreenRect.Top + 1); screenY_List.Add(ptScreenRect.Bottom - 2);
            // At Top+1 and Bottom-2 the equation gives screen X directly through CalcScreenX.
            for (int i = 0; i < 2; i++)  
            {
                // 1.根据上下边界的屏幕y坐标按边线方程求得交点的x坐标[0]，[1]
                float screenX = CalcScreenX(bXAxisLogOrLiner, bYAxisLogOrLiner,
                        dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut,
                        bXAxisLogOrLinerIn, bYAxisLogOrLinerIn, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn,
                        ptLinearEquation, screenY_List[i]);
                screenX_List.Add(screenX);
            }
                
            // 左右边界：将方程转换为 y = a'x + b' 形式
            PointF ptLinearEquationConvert = ConvertLinearEquation(ptLinearEquation);
            screenX_List.Add(ptScreenRect.Left + 1); screenX_List.Add(ptScreenRect.Right - 2);
            // Left+1 and Right-2 are the fixed X values for the left and right side candidates.
            for (int i = 2; i < 4; i++) 
            {
                // 2.1根据左右边界的屏幕x坐标按边线方程求得交点的y坐标[2]，[3]
                float screenY = CalcScreenY(bXAxisLogOrLiner, bYAxisLogOrLiner,
                        dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut, dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut, fXAxisAlphaOut, fYAxisAlphaOut,
                        bXAxisLogOrLinerIn, bYAxisLogOrLinerIn, dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn, dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn, fXAxisAlphaIn, fYAxisAlphaIn,
                        ptLinearEquationConvert, screenX_List[i]);
                screenY_List.Add(screenY);
            }
                
            // 2.2.1上下边界交点坐标 screenX0, screenY0
            float screenX0 = screenX_List[0]; float screenY0 = screenY_List[0];
            float screenX1 = screenX_List[1]; float screenY1 = screenY_List[1];
            // The classification uses the X values at the top and bottom sides. Both left of Left
            // or both right of Right means no hit. Both inside means the top and bottom points.
            // One on each side means the left and right points. Otherwise each candidate is
            // checked against the rectangle.
            float temp_Min_Screen_XS_0__1 = Math.Min(screenX0, screenX1);
            float temp_Max_Screen_XS_0__1 = Math.Max(screenX0, screenX1);
                
            // 超出Screen全屏，无交点
            if (temp_Max_Screen_XS_0__1 < ptScreenRect.Left || temp_Min_Screen_XS_0__1 > ptScreenRect.Right) { return listPoints; }
                
            // 部分
            if (temp_Max_Screen_XS_0__1 <= ptScreenRect.Right && temp_Min_Screen_XS_0__1 >= ptScreenRect.Left)
            {
                // 内部
                listPoints.Add(new PointF(screenX0, screenY0));
                // Both samples lie within the width, so the edge spans the full height of the
                // screen and these two are its hits.
                listPoints.Add(new PointF(screenX1, screenY1));
                return listPoints;
            }
            else if (temp_Max_Screen_XS_0__1 > ptScreenRect.Right && temp_Min_Screen_XS_0__1 < ptScreenRect.Left)
            {
                // 外部
                listPoints.Add(new PointF(screenX_List[2], screenY_List[2]));
                // The edge crosses from left of Left to right of Right between Top and Bottom, so
                // the hits on the left and right sides are used.
                listPoints.Add(new PointF(screenX_List[3], screenY_List[3]));
                return listPoints;
            }
            else if (temp_Max_Screen_XS_0__1 > ptScreenRect.Right || temp_Min_Screen_XS_0__1 < ptScreenRect.Left)
            {
                // 外交
                for (int i = 0; i < 4; i++)
                {
                    // In the mixed case any candidate inside the full rectangle, with edges
                    // inclusive, is kept.
                    float x = screenX_List[i];
                    float y = screenY_List[i];
                        
                    if (x >= ptScreenRect.Left && x <= ptScreenRect.Right && y >= ptScreenRect.Top && y <= ptScreenRect.Bottom)
                    {
                        // 检查是否已存在相同点（防止重复）
                        bool bDuplicate = false;
                        foreach (PointF existingPt in listPoints)
                        {
                            // As in the X version, a corner crossing would otherwise give the same
                            // point twice, and the 0.001 tolerance keeps one.
                            if (Math.Abs(existingPt.X - x) < 0.001 && Math.Abs(existingPt.Y - y) < 0.001)
                            {
                                bDuplicate = true;
                                break;
                            }
                        }
                            
                        if (!bDuplicate)
                        {
                            listPoints.Add(new PointF(x, y));
                        }
                    }
                }
                // The candidates come back in the order top, bottom, left, right. The callers sort
                // by Y before using them.
                return listPoints;
            }

            // As in the X version, this is reached only when no comparison holds, such as with NaN
            // coordinates, and returns an empty list.
            return listPoints;
        }

        // 直线方程求反函数：y = ax + b 转换为 x = (1/a)y - b/a
        private static PointF ConvertLinearEquation(PointF ptLinearEquation)
        {
            // The same algebra inverts either form: y = 2x + 10 becomes x = 0.5y - 5, and an x =
            // ay + b edge becomes y = a'x + b' the same way.
            PointF ptConvert = new PointF();
            // 斜率为0时无法转换，返回(0, 0)
            if (ptLinearEquation.X != 0)
            {
                ptConvert.X = 1f / ptLinearEquation.X;        // 转换后的斜率
                ptConvert.Y = -ptLinearEquation.Y / ptLinearEquation.X; // 转换后的截距
            }

            return ptConvert;
        }

        /// <summary>
        /// 计算坐标变换参数（使用公共坐标转换方法）
        /// </summary>
        private static void CalcPara(PointF ptScreenMin, PointF ptScreenMax, PointF ptWorldMin, PointF ptWorldMax, bool bXAxisLogOrLiner, bool bYAxisLogOrLiner, double fXAxisAlpha, double fYAxisAlpha,
                                        out double dValueScalingSWXOut, out double dValueDeltaSWXOut, out double dValueScalingSWYOut, out double dValueDeltaSWYOut, out double dValueScalingWSXOut, out double dValueDeltaWSXOut, out double dValueScalingWSYOut, out double dValueDeltaWSYOut, out double fXAxisAlphaOut, out double fYAxisAlphaOut)
        {
            // A logarithmic axis stores the reciprocal of the given alpha, and a linear axis
            // always stores 1.0. Since this is double division, an alpha of 0 gives positive
            // infinity rather than an exception.
            if (bXAxisLogOrLiner)
            {
                // 对数坐标系处理
                fXAxisAlphaOut = 1.0 / fXAxisAlpha;

                // Both directions of the X mapping are derived from the same four range values and
                // the inverted alpha. CalcScreenY and CalcScreenX need both directions.
                ZalriVel_CoordinateTransform.CalculateWorldToScreen_Log_Para_X(ptScreenMin.X, ptScreenMax.X, ptWorldMin.X, ptWorldMax.X, fXAxisAlphaOut, out dValueScalingWSXOut, out dValueDeltaWSXOut);
                ZalriVel_CoordinateTransform.CalculateScreenToWorld_Log_Para_X(ptScreenMin.X, ptScreenMax.X, ptWorldMin.X, ptWorldMax.X, fXAxisAlphaOut, out dValueScalingSWXOut, out dValueDeltaSWXOut);
            }
            else
            {
                // 线性坐标系处理
                fXAxisAlphaOut = 1.0;

                // The linear X mapping takes no alpha. Its parameters come only from the screen
                // and world ranges.
                ZalriVel_CoordinateTransform.CalculateWorldToScreen_Linear_Para_X(ptScreenMin.X, ptScreenMax.X, ptWorldMin.X, ptWorldMax.X, out dValueScalingWSXOut, out dValueDeltaWSXOut);
                ZalriVel_CoordinateTransform.CalculateScreenToWorld_Linear_Para_X(ptScreenMin.X, ptScreenMax.X, ptWorldMin.X, ptWorldMax.X, out dValueScalingSWXOut, out dValueDeltaSWXOut);
            }

            // The Y axis is handled independently of X, so any mix of logarithmic and linear axes
            // is allowed.
            if (bYAxisLogOrLiner)
            {
                // 对数坐标系处理
                fYAxisAlphaOut = 1.0 / fYAxisAlpha;

                // The log Y parameters use the inverted alpha, computed the same way as for X.
                ZalriVel_CoordinateTransform.CalculateWorldToScreen_Log_Para_Y(ptScreenMin.Y, ptScreenMax.Y, ptWorldMin.Y, ptWorldMax.Y, fYAxisAlphaOut, out dValueScalingWSYOut, out dValueDeltaWSYOut);
                ZalriVel_CoordinateTransform.CalculateScreenToWorld_Log_Para_Y(ptScreenMin.Y, ptScreenMax.Y, ptWorldMin.Y, ptWorldMax.Y, fYAxisAlphaOut, out dValueScalingSWYOut, out dValueDeltaSWYOut);
            }
            else
            {
                // 线性坐标系处理
                fYAxisAlphaOut = 1.0;

                // The linear Y pair comes from the screen and world Y ranges alone.
                ZalriVel_CoordinateTransform.CalculateWorldToScreen_Linear_Para_Y(ptScreenMin.Y, ptScreenMax.Y, ptWorldMin.Y, ptWorldMax.Y, out dValueScalingWSYOut, out dValueDeltaWSYOut);
                ZalriVel_CoordinateTransform.CalculateScreenToWorld_Linear_Para_Y(ptScreenMin.Y, ptScreenMax.Y, ptWorldMin.Y, ptWorldMax.Y, out dValueScalingSWYOut, out dValueDeltaSWYOut);
            }
        }

        /// <summary>
        /// 坐标变换计算方法：根据屏幕X坐标计算边线上对应的屏幕Y坐标
        /// </summary>
        /// <param name="bXAxisLogOrLiner">屏幕坐标系X轴类型(对数/线性)，用于计算屏幕坐标</param>
        /// <param name="bYAxisLogOrLiner">屏幕坐标系Y轴类型(对数/线性)，用于计算屏幕坐标</param>
        /// <param name="dValueScalingSWXOut">屏幕到世界坐标转换的X轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaSWXOut">屏幕到世界坐标转换的X轴偏移量（Out侧）</param>
        /// <param name="dValueScalingSWYOut">屏幕到世界坐标转换的Y轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaSWYOut">屏幕到世界坐标转换的Y轴偏移量（Out侧）</param>
        /// <param name="dValueScalingWSXOut">世界到屏幕坐标转换的X轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaWSXOut">世界到屏幕坐标转换的X轴偏移量（Out侧）</param>
        /// <param name="dValueScalingWSYOut">世界到屏幕坐标转换的Y轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaWSYOut">世界到屏幕坐标转换的Y轴偏移量（Out侧）</param>
        /// <param name="fXAxisAlphaOut">X轴对数坐标系底数（Out侧）</param>
        /// <param name="fYAxisAlphaOut">Y轴对数坐标系底数（Out侧）</param>
        /// <param name="bXAxisLogOrLinerIn">世界坐标系X轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="bYAxisLogOrLinerIn">世界坐标系Y轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="dValueScalingSWXIn">屏幕到世界坐标转换的X轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaSWXIn">屏幕到世界坐标转换的X轴偏移量（In侧）</param>
        /// <param name="dValueScalingSWYIn">屏幕到世界坐标转换的Y轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaSWYIn">屏幕到世界坐标转换的Y轴偏移量（In侧）</param>
        /// <param name="dValueScalingWSXIn">世界到屏幕坐标转换的X轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaWSXIn">世界到屏幕坐标转换的X轴偏移量（In侧）</param>
        /// <param name="dValueScalingWSYIn">世界到屏幕坐标转换的Y轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaWSYIn">世界到屏幕坐标转换的Y轴偏移量（In侧）</param>
        /// <param name="fXAxisAlphaIn">X轴对数坐标系底数（In侧）</param>
        /// <param name="fYAxisAlphaIn">Y轴对数坐标系底数（In侧）</param>
        /// <param name="ptLinearEquation">已知的线性方程参数 (斜率, 截距)</param>
        /// <param name="fScreenXOut">已知的屏幕X坐标值（截取边界）</param>
        /// <returns>计算出的屏幕Y坐标</returns>
        private static float CalcScreenY(bool bXAxisLogOrLiner, bool bYAxisLogOrLiner, double dValueScalingSWXOut, double dValueDeltaSWXOut, double dValueScalingSWYOut, double dValueDeltaSWYOut, double dValueScalingWSXOut, double dValueDeltaWSXOut, double dValueScalingWSYOut, double dValueDeltaWSYOut, double fXAxisAlphaOut, double fYAxisAlphaOut, bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn, double dValueScalingSWXIn, double dValueDeltaSWXIn, double dValueScalingSWYIn, double dValueDeltaSWYIn, double dValueScalingWSXIn, double dValueDeltaWSXIn, double dValueScalingWSYIn, double dValueDeltaWSYIn, double fXAxisAlphaIn, double fYAxisAlphaIn, PointF ptLinearEquation, float fScreenXOut)
        {
            // The result is found in four conversions. The current screen X goes to world X
            // through the Out set, then to the original screen X through the In set. The
            // original-view equation then gives the original screen Y, which goes back to world Y
            // through the In set and finally to the current screen Y through the Out set.
            float fScreenYOut = 0;
            float temp_fScreen_XX = 0;
            float temp_fScreen_YY = 0;

            double dValueWorldXOut = 0;
            double dValueWorldYIn = 0;
            
            // The flags on this side describe the current view, so the mapping type comes from the
            // axis types passed to Interpolation.
            if (bXAxisLogOrLiner)
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldXOut = ZalriVel_CoordinateTransform.CalculateWorld_Log_X(fScreenXOut, fXAxisAlphaOut, dValueScalingSWXOut, dValueDeltaSWXOut);
            }
            else
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldXOut = ZalriVel_CoordinateTransform.CalculateWorld_Linear_X(fScreenXOut, dValueScalingSWXOut, dValueDeltaSWXOut);
            }

            // The world X is placed in the screen space the equation was built in, which is the
            // view cached at construction.
            if (bXAxisLogOrLinerIn)
            {
                // 使用默认参数计算对数坐标系下的屏幕X坐标
                temp_fScreen_XX = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_X(dValueWorldXOut, fXAxisAlphaIn, dValueScalingWSXIn, dValueDeltaWSXIn);
            }
            else
            {
                // 使用默认参数计算线性坐标系下的屏幕X坐标
                temp_fScreen_XX = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_X(dValueWorldXOut, dValueScalingWSXIn, dValueDeltaWSXIn);
            }

            // 按直线方程计算原始坐标系下的屏幕Y坐标
            temp_fScreen_YY = ptLinearEquation.X * temp_fScreen_XX + ptLinearEquation.Y;

            // The In Y flag and parameters undo the original view's Y mapping to recover world Y.
            if (bYAxisLogOrLinerIn)
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldYIn = ZalriVel_CoordinateTransform.CalculateWorld_Log_Y(temp_fScreen_YY, fYAxisAlphaIn, dValueScalingSWYIn, dValueDeltaSWYIn);
            }
            else
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldYIn = ZalriVel_CoordinateTransform.CalculateWorld_Linear_Y(temp_fScreen_YY, dValueScalingSWYIn, dValueDeltaSWYIn);
            }

            // The final step applies the current view's Y mapping, giving a value comparable with
            // the current screen rectangle.
            if (bYAxisLogOrLiner)
            {
                // 使用默认参数计算对数坐标系下的屏幕Y坐标
                fScreenYOut = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_Y(dValueWorldYIn, fYAxisAlphaOut, dValueScalingWSYOut, dValueDeltaWSYOut);
            }
            else
            {
                // 使用默认参数计算线性坐标系下的屏幕Y坐标
                fScreenYOut = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_Y(dValueWorldYIn, dValueScalingWSYOut, dValueDeltaWSYOut);
            }

            // Each stage narrows to float, so the result carries float precision even though the
            // mappings work in double.
            return fScreenYOut;
        }

        /// <summary>
        /// 坐标变换计算方法：根据屏幕Y坐标计算边线上对应的屏幕X坐标
        /// </summary>
        /// <param name="bXAxisLogOrLiner">屏幕坐标系X轴类型(对数/线性)，用于计算屏幕坐标</param>
        /// <param name="bYAxisLogOrLiner">屏幕坐标系Y轴类型(对数/线性)，用于计算屏幕坐标</param>
        /// <param name="dValueScalingSWXOut">屏幕到世界坐标转换的X轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaSWXOut">屏幕到世界坐标转换的X轴偏移量（Out侧）</param>
        /// <param name="dValueScalingSWYOut">屏幕到世界坐标转换的Y轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaSWYOut">屏幕到世界坐标转换的Y轴偏移量（Out侧）</param>
        /// <param name="dValueScalingWSXOut">世界到屏幕坐标转换的X轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaWSXOut">世界到屏幕坐标转换的X轴偏移量（Out侧）</param>
        /// <param name="dValueScalingWSYOut">世界到屏幕坐标转换的Y轴缩放系数（Out侧）</param>
        /// <param name="dValueDeltaWSYOut">世界到屏幕坐标转换的Y轴偏移量（Out侧）</param>
        /// <param name="fXAxisAlphaOut">X轴对数坐标系底数（Out侧）</param>
        /// <param name="fYAxisAlphaOut">Y轴对数坐标系底数（Out侧）</param>
        /// <param name="bXAxisLogOrLinerIn">世界坐标系X轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="bYAxisLogOrLinerIn">世界坐标系Y轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="dValueScalingSWXIn">屏幕到世界坐标转换的X轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaSWXIn">屏幕到世界坐标转换的X轴偏移量（In侧）</param>
        /// <param name="dValueScalingSWYIn">屏幕到世界坐标转换的Y轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaSWYIn">屏幕到世界坐标转换的Y轴偏移量（In侧）</param>
        /// <param name="dValueScalingWSXIn">世界到屏幕坐标转换的X轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaWSXIn">世界到屏幕坐标转换的X轴偏移量（In侧）</param>
        /// <param name="dValueScalingWSYIn">世界到屏幕坐标转换的Y轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaWSYIn">世界到屏幕坐标转换的Y轴偏移量（In侧）</param>
        /// <param name="fXAxisAlphaIn">X轴对数坐标系底数（In侧）</param>
        /// <param name="fYAxisAlphaIn">Y轴对数坐标系底数（In侧）</param>
        /// <param name="ptLinearEquation">已知的线性方程参数 (斜率, 截距)</param>
        /// <param name="fScreenYOut">已知的屏幕Y坐标值（截取边界）</param>
        /// <returns>计算出的屏幕X坐标</returns>
        private static float CalcScreenX(bool bXAxisLogOrLiner, bool bYAxisLogOrLiner, double dValueScalingSWXOut, double dValueDeltaSWXOut, double dValueScalingSWYOut, double dValueDeltaSWYOut, double dValueScalingWSXOut, double dValueDeltaWSXOut, double dValueScalingWSYOut, double dValueDeltaWSYOut, double fXAxisAlphaOut, double fYAxisAlphaOut, bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn, double dValueScalingSWXIn, double dValueDeltaSWXIn, double dValueScalingSWYIn, double dValueDeltaSWYIn, double dValueScalingWSXIn, double dValueDeltaWSXIn, double dValueScalingWSYIn, double dValueDeltaWSYIn, double fXAxisAlphaIn, double fYAxisAlphaIn, PointF ptLinearEquation, float fScreenYOut)
        {
            // This mirrors CalcScreenY with the axes swapped. The current screen Y goes to world Y
            // through the Out set and then to the original screen Y through the In set. The
            // equation x = ay + b then gives the original screen X, which returns through world X
            // to the current screen X.
            float fScreenXOut = 0;
            float temp_fScreen_YY = 0;
            float temp_fScreen_XX = 0;

            double dValueWorldYOut = 0;
            double dValueWorldXIn = 0;

            // The current view's Y mapping turns the given screen Y into world Y.
            if (bYAxisLogOrLiner)
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldYOut = ZalriVel_CoordinateTransform.CalculateWorld_Log_Y(fScreenYOut, fYAxisAlphaOut, dValueScalingSWYOut, dValueDeltaSWYOut);
            }
            else
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldYOut = ZalriVel_CoordinateTransform.CalculateWorld_Linear_Y(fScreenYOut, dValueScalingSWYOut, dValueDeltaSWYOut);
            }

            // The world Y is re-projected into the original view where the x = ay + b equation
            // applies.
            if (bYAxisLogOrLinerIn)
            {
                // 使用默认参数计算对数坐标系下的屏幕Y坐标
                temp_fScreen_YY = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_Y(dValueWorldYOut, fYAxisAlphaIn, dValueScalingWSYIn, dValueDeltaWSYIn);
            }
            else
            {
                // 使用默认参数计算线性坐标系下的屏幕Y坐标
                temp_fScreen_YY = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_Y(dValueWorldYOut, dValueScalingWSYIn, dValueDeltaWSYIn);
            }

            // 按直线方程计算原始坐标系下的屏幕X坐标
            temp_fScreen_XX = ptLinearEquation.X * temp_fScreen_YY + ptLinearEquation.Y;

            // The original screen X from the equation is turned back into world X with the cached
            // view's parameters.
            if (bXAxisLogOrLinerIn)
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldXIn = ZalriVel_CoordinateTransform.CalculateWorld_Log_X(temp_fScreen_XX, fXAxisAlphaIn, dValueScalingSWXIn, dValueDeltaSWXIn);
            }
            else
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldXIn = ZalriVel_CoordinateTransform.CalculateWorld_Linear_X(temp_fScreen_XX, dValueScalingSWXIn, dValueDeltaSWXIn);
            }

            // The current view's X mapping produces the screen X that the interpolation loops
            // store.
            if (bXAxisLogOrLiner)
            {
                // 使用默认参数计算对数坐标系下的屏幕X坐标
                fScreenXOut = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_X(dValueWorldXIn, fXAxisAlphaOut, dValueScalingWSXOut, dValueDeltaWSXOut);
            }
            else
            {
                // 使用默认参数计算线性坐标系下的屏幕X坐标
                fScreenXOut = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_X(dValueWorldXIn, dValueScalingWSXOut, dValueDeltaWSXOut);
            }

            return fScreenXOut;
        }

        /// <summary>
        /// 坐标变换计算方法：根据世界Y坐标计算边线上对应的世界X坐标
        /// </summary>
        /// <param name="bXAxisLogOrLinerIn">世界坐标系X轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="bYAxisLogOrLinerIn">世界坐标系Y轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="dValueScalingSWXIn">屏幕到世界坐标转换的X轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaSWXIn">屏幕到世界坐标转换的X轴偏移量（In侧）</param>
        /// <param name="dValueScalingWSYIn">世界到屏幕坐标转换的Y轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaWSYIn">世界到屏幕坐标转换的Y轴偏移量（In侧）</param>
        /// <param name="fXAxisAlphaIn">X轴对数坐标系底数（In侧）</param>
        /// <param name="fYAxisAlphaIn">Y轴对数坐标系底数（In侧）</param>
        /// <param name="ptLinearEquation">已知的线性方程参数 (斜率, 截距)</param>
        /// <param name="fWorldYOut">输出端已知世界坐标Y值</param>
        /// <returns>计算出的世界X坐标</returns>
        public static float CalcWorldX(bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn, double dValueScalingSWXIn, double dValueDeltaSWXIn, double dValueScalingWSYIn, double dValueDeltaWSYIn, double fXAxisAlphaIn, double fYAxisAlphaIn, PointF ptLinearEquation, float fWorldYOut)
        {
            // Only the cached original view is used here. World Y goes to the original screen Y,
            // then the x = ay + b equation gives the original screen X, which goes back to world
            // X. The current view plays no part, so the result stays the same however the display
            // is zoomed or panned.
            float temp_fScreen_XX = 0;
            float temp_fScreen_YY = 0;

            double dValueWorldXOut = 0;

            // fWorldYOut is an input: the world Y at which the edge's X is wanted.
            if (bYAxisLogOrLinerIn)
            {
                // 使用设置的参数计算对数坐标系下的屏幕Y坐标
                temp_fScreen_YY = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_Y(fWorldYOut, fYAxisAlphaIn, dValueScalingWSYIn, dValueDeltaWSYIn);
            }
            else
            {
                // 使用设置的参数计算线性坐标系下的屏幕Y坐标
                temp_fScreen_YY = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_Y(fWorldYOut, dValueScalingWSYIn, dValueDeltaWSYIn);
            }

            // The equation must be in the x = ay + b form, as cached at [13] and [14], for this
            // line to give an X.
            temp_fScreen_XX = ptLinearEquation.X * temp_fScreen_YY + ptLinearEquation.Y;

            // Converting back with the same In set keeps the result in world units on the cached
            // view's scale.
            if (bXAxisLogOrLinerIn)
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldXOut = ZalriVel_CoordinateTransform.CalculateWorld_Log_X(temp_fScreen_XX, fXAxisAlphaIn, dValueScalingSWXIn, dValueDeltaSWXIn);
            }
            else
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldXOut = ZalriVel_CoordinateTransform.CalculateWorld_Linear_X(temp_fScreen_XX, dValueScalingSWXIn, dValueDeltaSWXIn);
            }

            // The world value is narrowed to float on return.
            return (float)dValueWorldXOut;
        }

        /// <summary>
        /// 坐标变换计算方法：根据世界X坐标计算边线上对应的世界Y坐标
        /// </summary>
        /// <param name="bXAxisLogOrLinerIn">世界坐标系X轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="bYAxisLogOrLinerIn">世界坐标系Y轴类型(对数/线性)，用于获取对侧轮廓线的坐标值</param>
        /// <param name="dValueScalingSWYIn">屏幕到世界坐标转换的Y轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaSWYIn">屏幕到世界坐标转换的Y轴偏移量（In侧）</param>
        /// <param name="dValueScalingWSXIn">世界到屏幕坐标转换的X轴缩放系数（In侧）</param>
        /// <param name="dValueDeltaWSXIn">世界到屏幕坐标转换的X轴偏移量（In侧）</param>
        /// <param name="fXAxisAlphaIn">X轴对数坐标系底数（In侧）</param>
        /// <param name="fYAxisAlphaIn">Y轴对数坐标系底数（In侧）</param>
        /// <param name="ptLinearEquation">已知的线性方程参数 (斜率, 截距)</param>
        /// <param name="fWorldXOut">输出端已知世界坐标X值</param>
        /// <returns>计算出的世界Y坐标</returns>
        public static float CalcWorldY(bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn, double dValueScalingSWYIn, double dValueDeltaSWYIn, double dValueScalingWSXIn, double dValueDeltaWSXIn, double fXAxisAlphaIn, double fYAxisAlphaIn, PointF ptLinearEquation, float fWorldXOut)
        {
            // This mirrors CalcWorldX for y = ax + b edges such as [11] and [12]. World X goes to
            // the original screen X, then to the original screen Y, then back to world Y, using
            // only the cached view.
            float temp_fScreen_XX = 0;
            float temp_fScreen_YY = 0;

            double dValueWorldYIn = 0;

            // fWorldXOut is the given world X, projected into the original view first.
            if (bXAxisLogOrLinerIn)
            {
                // 使用设置的参数计算对数坐标系下的屏幕X坐标
                temp_fScreen_XX = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_X(fWorldXOut, fXAxisAlphaIn, dValueScalingWSXIn, dValueDeltaWSXIn);
            }
            else
            {
                // 使用设置的参数计算线性坐标系下的屏幕X坐标
                temp_fScreen_XX = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_X(fWorldXOut, dValueScalingWSXIn, dValueDeltaWSXIn);
            }

            // The y = ax + b equation is evaluated in original screen space.
            temp_fScreen_YY = ptLinearEquation.X * temp_fScreen_XX + ptLinearEquation.Y;

            // The In Y mapping turns the original screen Y back into a world Y.
            if (bYAxisLogOrLinerIn)
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldYIn = ZalriVel_CoordinateTransform.CalculateWorld_Log_Y(temp_fScreen_YY, fYAxisAlphaIn, dValueScalingSWYIn, dValueDeltaSWYIn);
            }
            else
            {
                // 计算屏幕区域对应的对侧世界坐标
                dValueWorldYIn = ZalriVel_CoordinateTransform.CalculateWorld_Linear_Y(temp_fScreen_YY, dValueScalingSWYIn, dValueDeltaSWYIn);
            }

            // As in CalcWorldX, the double world value is returned as float.
            return (float)dValueWorldYIn;
        }

        /// <summary>
        /// 从GraphHingedEx图形的缓存中恢复坐标变换参数
        /// 这些参数在创建图形时（ConstructFunctionData中）被缓存在Points[5]-[10]中
        /// </summary>
        /// <param name="graph">IGraph图形对象（必须是GraphHingedEx实例）</param>
        /// <param name="bXAxisLogOrLinerOut">X轴类型<出参>：true表示对数坐标系，false表示线性坐标系</param>
        /// <param name="bYAxisLogOrLinerOut">Y轴类型<出参>：true表示对数坐标系，false表示线性坐标系</param>
        /// <param name="dValueScalingSWXOut">X轴屏幕到世界坐标转换的缩放系数</param>
        /// <param name="dValueDeltaSWXOut">X轴屏幕到世界坐标转换的偏移量</param>
        /// <param name="dValueScalingSWYOut">Y轴屏幕到世界坐标转换的缩放系数</param>
        /// <param name="dValueDeltaSWYOut">Y轴屏幕到世界坐标转换的偏移量</param>
        /// <param name="dValueScalingWSXOut">X轴世界到屏幕坐标转换的缩放系数</param>
        /// <param name="dValueDeltaWSXOut">X轴世界到屏幕坐标转换的偏移量</param>
        /// <param name="dValueScalingWSYOut">Y轴世界到屏幕坐标转换的缩放系数</param>
        /// <param name="dValueDeltaWSYOut">Y轴世界到屏幕坐标转换的偏移量</param>
        /// <param name="fXAxisAlphaOut">X轴对数坐标系参数（仅在对数坐标系时有效）</param>
        /// <param name="fYAxisAlphaOut">Y轴对数坐标系参数（仅在对数坐标系时有效）</param>
        public static void CalcParaFromGraph(IGraph graph, out bool bXAxisLogOrLinerOut, out bool bYAxisLogOrLinerOut, out double dValueScalingSWXOut, out double dValueDeltaSWXOut, out double dValueScalingSWYOut, out double dValueDeltaSWYOut, out double dValueScalingWSXOut, out double dValueDeltaWSXOut, out double dValueScalingWSYOut, out double dValueDeltaWSYOut, out double fXAxisAlphaOut, out double fYAxisAlphaOut)
        {
            // Every out value starts at zero or false, so a graph of another type gets these
            // defaults instead of an exception.
            dValueScalingWSXOut = 0;
            dValueDeltaWSXOut = 0;
            dValueScalingWSYOut = 0;
            dValueDeltaWSYOut = 0;
            dValueScalingSWXOut = 0;
            dValueDeltaSWXOut = 0;
            dValueScalingSWYOut = 0;
            dValueDeltaSWYOut = 0;
            fXAxisAlphaOut = 0;
            fYAxisAlphaOut = 0;
            bXAxisLogOrLinerOut = false;
            bYAxisLogOrLinerOut = false;

            if (graph is GraphHingedEx graphHingedEx)
            {
                // The list must already hold the cache at [5] to [10] from ConstructFunctionData.
                // A shorter list makes these indexers throw.
                List<PointF> list = graphHingedEx.GraphInfo.Points;

                PointF ptTypeCache = list[5];
                PointF ptOriginalScreenMin = list[6];
                PointF ptOriginalScreenMax = list[7];
                PointF ptOriginalWorldMin = list[8];
                PointF ptOriginalWorldMax = list[9];
                PointF ptOriginalLogAxisAlpha = list[10];

                // 缓存中的坐标系类型
                bXAxisLogOrLinerOut = ptTypeCache.X != 0;
                // Any non-zero stored flag component reads as a logarithmic axis.
                bYAxisLogOrLinerOut = ptTypeCache.Y != 0;

                // The call mirrors the In set computation in Interpolation, including inverting
                // the cached alpha. It lets outside code map between world and original screen
                // coordinates, for example through CalcWorldX and CalcWorldY.
                CalcPara(ptOriginalScreenMin, ptOriginalScreenMax, ptOriginalWorldMin, ptOriginalWorldMax, bXAxisLogOrLinerOut, bYAxisLogOrLinerOut, ptOriginalLogAxisAlpha.X, ptOriginalLogAxisAlpha.Y, out dValueScalingSWXOut, out dValueDeltaSWXOut, out dValueScalingSWYOut, out dValueDeltaSWYOut, out dValueScalingWSXOut, out dValueDeltaWSXOut, out dValueScalingWSYOut, out dValueDeltaWSYOut, out fXAxisAlphaOut, out fYAxisAlphaOut);
            }
        }
    }
}
