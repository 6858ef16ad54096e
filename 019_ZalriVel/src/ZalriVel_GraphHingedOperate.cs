using DORLAFEN_Math;
using System.Collections.Generic;
using System.Drawing;

namespace ZalriVel
{
   /// <summary>
   /// Holds only static routines; all state lives in GraphInfo.Points of the GraphHingedEx passed
   /// in, in a fixed layout: indices 0 to 4 the reference points, 5 the log flags, 6 and 7 screen
   /// min and max, 8 and 9 world min and max, 10 the axis alphas, 11 to 14 the line coefficients,
   /// 15 to 18 the run records, and from 19 on the appended samples.
   /// </summary>
   public class ZalriVel_GraphHingedOperate
   {
      #region Construct & Interpolation

      /// <summary>
      /// Rebuilds the stored layout from the first five points and the view passed in, then
      /// interpolates. The graph must hold at least five points, because indices 0 to 4 are read
      /// directly. Any other graph type skips the rebuild and goes straight to Interpolation, which
      /// then does nothing. Calling it again discards all earlier stored data, samples and run
      /// records, because everything after index 4 is removed first.
      /// </summary>
      public static void ConstructFunctionData(IGraph graph, PointF ptScreenMin, PointF ptScreenMax, PointF ptWorldMin, PointF ptWorldMax
                                             , bool bXAxisLogOrLiner, bool bYAxisLogOrLiner, double fXAxisAlpha, double fYAxisAlpha)
      {
         // Only GraphHingedEx carries the point list whose layout this code maintains.
         GraphHingedEx graphHinged = graph as GraphHingedEx;
         if (graphHinged != null)
         {
            List<PointF> listPoint = graphHinged.GraphInfo.Points;
            int iPointsCount = listPoint.Count;

            // Five reference points come before the stored header; any entries beyond them from an
            // earlier construction are dropped, so the entries appended below land at indices 5 to
            // 18.
            int iMinCount = 5;
            if (iPointsCount > iMinCount)
            {
               graphHinged.GraphInfo.Points.RemoveRange(iMinCount, iPointsCount - iMinCount);
            }

            // Point0nFX, Point0nFY, PointXnFX, PointXnFY, PointYnFX
            PointF pt0FX = listPoint[0];
            // Point 0 is the hinge shared by all four guides: each equation below is fitted
            // through it and one of points 1 to 4.
            PointF pt0FY = listPoint[1];
            PointF ptXFX = listPoint[2];
            PointF ptXFY = listPoint[3];
            PointF ptYFX = listPoint[4];

            // The log flags are stored as 1 or 0 inside a PointF, X for the X axis and Y for the Y
            // axis; readers treat any non-zero value as log.
            PointF ptAxisLogOrLinear = new PointF(bXAxisLogOrLiner ? 1 : 0, bYAxisLogOrLiner ? 1 : 0);
            // PointAxisLogOrLinear
            listPoint.Add(ptAxisLogOrLinear);
            // PointScreenMin
            listPoint.Add(ptScreenMin);
            // PointScreenMax
            listPoint.Add(ptScreenMax);
            // PointWorldMin
            listPoint.Add(ptWorldMin);
            // PointWorldMax
            listPoint.Add(ptWorldMax);
            // PointAxisAlpha
            PointF ptAxisAlpha = new PointF((float)fXAxisAlpha, (float)fYAxisAlpha);
            // The alphas are stored raw, as passed in; CalcPara inverts them each time it reads
            // them back from index 10. Narrowing to float here sets the precision that the stored
            // view keeps.
            listPoint.Add(ptAxisAlpha);
            // Point0nLinearEquationX
            PointF pt0LinearEquationX = CalcLinearEquationX(pt0FX, pt0FY);
            // Index 11: y = kx + b through points 0 and 1, stored as (k, b) and used by
            // Interpolation for guide 1.
            listPoint.Add(pt0LinearEquationX);
            // Point0nLinearEquationY
            PointF pt0LinearEquationY = CalcLinearEquationX(pt0FX, ptXFX);
            // Index 12: y = kx + b through points 0 and 2, used for guide 2; both of these X-form
            // guides are later walked along X.
            listPoint.Add(pt0LinearEquationY);
            // Point0LinearEquationY
            PointF pt0LinearEquationX0 = CalcLinearEquationY(pt0FX, ptXFY);
            // Index 13: x = ky + b through points 0 and 3, used for guide 3. This Y form still
            // works when the two points share an X, where the X form would fall back to a
            // horizontal line.
            listPoint.Add(pt0LinearEquationX0);
            // PointXLinearEquationX
            PointF ptXLinearEquationX = CalcLinearEquationY(pt0FX, ptYFX);
            // Index 14: x = ky + b through points 0 and 4, used for guide 4 and walked along Y
            // like guide 3.
            listPoint.Add(ptXLinearEquationX);

            // PointInterpolation
            PointF ptInterpolation = new PointF(19, 0);
            // Four run records at indices 15 to 18, one per guide. The value (19, 0) reads as an
            // empty run starting at index 19, the first slot past the header, until Interpolation
            // writes the real start and count.
            listPoint.Add(ptInterpolation);
            listPoint.Add(ptInterpolation);
            listPoint.Add(ptInterpolation);
            listPoint.Add(ptInterpolation);
         }

         // On this call the current and stored views are identical, so CalcScreenX/CalcScreenY
         // reduce to the plain equations, apart from rounding.
         Interpolation(graph, ptScreenMin, ptScreenMax, ptWorldMin, ptWorldMax
                     , bXAxisLogOrLiner, bYAxisLogOrLiner, fXAxisAlpha, fYAxisAlpha);
      }

      #region CalcLinearEquation

      /// <summary>
      /// Fits y = kx + b through two points and returns (k, b) as X and Y. Example: (0, 10) and (4,
      /// 2) give k = 8 / -4 = -2 and b = 10 - 0 = 10. When both X values match, no such line
      /// exists, so it returns a horizontal line at pt0.Y with k = 0.
      /// </summary>
      private static PointF CalcLinearEquationX(PointF pt0, PointF ptX)
      {
         // k = (y1 - y2) / (x1 - x2)
         // b = y1 - k * x1
         // y = k * x + b

         if (pt0.X - ptX.X != 0)
         {
            float k = (pt0.Y - ptX.Y) / (pt0.X - ptX.X);
            float b = pt0.Y - k * pt0.X;

            return new PointF(k, b);
         }
         else
         {
            return new PointF(0, pt0.Y);
         }
      }

      /// <summary>
      /// The same fit with the axes swapped: x = ky + b, returned as (k, b). Example: (10, 0) and
      /// (2, 4) give k = 8 / -4 = -2 and b = 10. When both Y values match, it returns the vertical
      /// line x = pt0.X with k = 0.
      /// </summary>
      private static PointF CalcLinearEquationY(PointF pt0, PointF ptX)
      {
         // k = (x1 - x2) / (y1 - y2)
         // b = x1 - k * y1
         // x = k * y + b

         if (pt0.Y - ptX.Y != 0)
         {
            float k = (pt0.X - ptX.X) / (pt0.Y - ptX.Y);
            float b = pt0.X - k * pt0.Y;

            return new PointF(k, b);
         }
         else
         {
            return new PointF(0, pt0.X);
         }
      }

      /// <summary>
      /// Insertion sort into a new list by ascending X; the input list is left untouched. A point
      /// goes before the first entry with a strictly greater X, so points with equal X keep their
      /// input order. Point 0, which Interpolation adds last, therefore sorts after any
      /// intersection that has the same X.
      /// </summary>
      private static List<PointF> SortPointFromMinToMaxX(List<PointF> listPoints)
      {
         List<PointF> listPointSort = new List<PointF>();

         foreach (PointF point in listPoints)
         {
            int iCount = listPointSort.Count;

            if (listPointSort.Count == 0)
            {
               listPointSort.Add(point);
            }
            else
            {
               bool bInsert = false;

               for (int i = 0; i < iCount; ++i)
               {
                  PointF pointOld = listPointSort[i];

                  if (pointOld.X > point.X)
                  {
                     listPointSort.Insert(i, point);
                     bInsert = true;
                     break;
                  }
               }

               if (!bInsert)
               {
                  listPointSort.Add(point);
               }
            }
         }

         return listPointSort;
      }

      /// <summary>
      /// The same stable insertion sort, keyed on Y instead of X.
      /// </summary>
      private static List<PointF> SortPointFromMinToMaxY(List<PointF> listPoints)
      {
         List<PointF> listPointSort = new List<PointF>();

         foreach (PointF point in listPoints)
         {
            int iCount = listPointSort.Count;

            if (listPointSort.Count == 0)
            {
               listPointSort.Add(point);
            }
            else
            {
               bool bInsert = false;

               for (int i = 0; i < iCount; ++i)
               {
                  PointF pointOld = listPointSort[i];

                  if (pointOld.Y > point.Y)
                  {
                     listPointSort.Insert(i, point);
                     bInsert = true;
                     break;
                  }
               }

               if (!bInsert)
               {
                  listPointSort.Add(point);
               }
            }
         }

         return listPointSort;
      }

      #endregion

      /// <summary>
      /// Discards the samples from the previous run. Then, for each guide 1 to 4, it clips the
      /// guide's line to the screen rectangle, appends points sampled along the visible part beyond
      /// point 0 and records where they went. Out parameters describe the view passed in; In
      /// parameters describe the view stored at indices 5 to 10, in whose screen space the
      /// equations were fitted. Always returns true. Indices 5 to 14 are read before the length
      /// check, and a list shorter than 19 entries is left unchanged.
      /// </summary>
      public static bool Interpolation(IGraph graph, PointF ptScreenMin, PointF ptScreenMax, PointF ptWorldMin, PointF ptWorldMax
                                     , bool bXAxisLogOrLiner, bool bYAxisLogOrLiner, double fXAxisAlpha, double fYAxisAlpha)
      {
         // Five reference points and a 19-entry header (5 references, 6 view entries, 4 equations,
         // 4 run records), so the run record for guide i sits at i + 19 - 5.
         int iPointInterpolationCount = 5;
         int iPointTotalCount = 19;

         // FromLTRB takes the screen minimum as left/top and the maximum as right/bottom; the
         // clipping tests below compare against these four edges.
         RectangleF rectScreen = RectangleF.FromLTRB(ptScreenMin.X, ptScreenMin.Y, ptScreenMax.X, ptScreenMax.Y);

         GraphHingedEx graphHinged = graph as GraphHingedEx;
         if (graphHinged != null)
         {
            GraphInfo graphInfo = graphHinged.GraphInfo;
            List<PointF> listPoint = graphInfo.Points;

            double dValueScalingWSXOut = 0;
            double dValueDeltaWSXOut = 0;
            double dValueScalingWSYOut = 0;
            double dValueDeltaWSYOut = 0;
            double dValueScalingSWXOut = 0;
            double dValueDeltaSWXOut = 0;
            double dValueScalingSWYOut = 0;
            double dValueDeltaSWYOut = 0;
            double fXAxisAlphaOut = 0;
            double fYAxisAlphaOut = 0;

            // Parameters for the current view, used to turn current screen positions into world
            // values and back.
            CalcPara(ptScreenMin, ptScreenMax, ptWorldMin, ptWorldMax, bXAxisLogOrLiner, bYAxisLogOrLiner, fXAxisAlpha, fYAxisAlpha
                   , out dValueScalingSWXOut, out dValueDeltaSWXOut, out dValueScalingSWYOut, out dValueDeltaSWYOut
                   , out dValueScalingWSXOut, out dValueDeltaWSXOut, out dValueScalingWSYOut, out dValueDeltaWSYOut
                   , out fXAxisAlphaOut, out fYAxisAlphaOut);

            // Previous ptScreenMin & ptScreenMax & ptWorldMin & ptWorldMax & ptAxisLogOrLinear & ptAxis & ptAxisAlpha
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

            bool bXAxisLogOrLinerIn = false;
            bool bYAxisLogOrLinerIn = false;

            // The view saved by the last ConstructFunctionData. Nothing here overwrites it, so
            // every later call converts from that same view.
            PointF ptPreAxisLogOrLinear = listPoint[5];
            PointF ptPreScreenMin = listPoint[6];
            PointF ptPreScreenMax = listPoint[7];
            PointF ptPreWorldMin = listPoint[8];
            PointF ptPreWorldMax = listPoint[9];
            PointF ptPreAxisAlpha = listPoint[10];

            bXAxisLogOrLinerIn = ptPreAxisLogOrLinear.X != 0;
            bYAxisLogOrLinerIn = ptPreAxisLogOrLinear.Y != 0;
            // Rebuilding the stored view from its saved parts gives the In parameters. The saved
            // alphas are raw, so CalcPara inverts them the same way it did for the current ones.
            CalcPara(ptPreScreenMin, ptPreScreenMax, ptPreWorldMin, ptPreWorldMax, bXAxisLogOrLinerIn, bYAxisLogOrLinerIn, ptPreAxisAlpha.X, ptPreAxisAlpha.Y
                   , out dValueScalingSWXIn, out dValueDeltaSWXIn, out dValueScalingSWYIn, out dValueDeltaSWYIn
                   , out dValueScalingWSXIn, out dValueDeltaWSXIn, out dValueScalingWSYIn, out dValueDeltaWSYIn
                   , out fXAxisAlphaIn, out fYAxisAlphaIn);

            // Line coefficients fitted in the stored view's screen space, at indices 11 to 14 for
            // guides 1 to 4.
            PointF pt0LinearEquationX = listPoint[11];
            PointF pt0LinearEquationY = listPoint[12];
            PointF pt0LinearEquationX0 = listPoint[13];
            PointF ptXLinearEquationX = listPoint[14];

            if (listPoint.Count >= iPointTotalCount)
            {
               if (listPoint.Count > iPointTotalCount)
               {
                  // PointCountInterpolation must equal the number of entries past index 18, as set
                  // at the end of the previous run; removing exactly that many restores the
                  // 19-entry header before new entries are appended.
                  listPoint.RemoveRange(iPointTotalCount, graphInfo.PointCountInterpolation);
               }

               PointF pt0FX = listPoint[0];
               float fStartXFX = 0;
               float fStartYFX = 0;
               // Guides are handled in order 1 to 4, and each appends at the current end, so the
               // runs lie back to back. Example: runs of 4, 0, 3 and 5 entries get the records
               // (19, 4), (23, 0), (23, 3) and (26, 5).
               for (int i = 1; i < iPointInterpolationCount; ++i)
               {
                  int iCountOld = listPoint.Count;

                  // After an earlier run, listPoint[i] may already hold the far end of that
                  // guide's previous run (see below), so the step is measured from point 0 to that
                  // point.
                  PointF ptXFX = listPoint[i];
                  // The walks below advance along one axis by this amount per sample, as returned
                  // by GraphObject.GetDisStep for point 0 and point i.
                  float fDisStepFX = GraphObject.GetDisStep(pt0FX, ptXFX);
                  GraphObject.Distance(pt0FX, ptXFX);

                  fStartXFX = pt0FX.X;
                  fStartYFX = pt0FX.Y;

                  switch (i)
                  {
                     case 1:
                        {
                           // Guide 1 uses the y = kx + b line from index 11 and clips it against
                           // the left and right edges, so its points are sorted and walked by X.
                           List<PointF> listPointIntersectionX = CalcLineWithRectCrossIntersectionX(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                                                                                    dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                                                                                    dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                                                                                    fXAxisAlphaOut, fYAxisAlphaOut,

                                                                                                    bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                                                                                    dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                                                                                    dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                                                                                    fXAxisAlphaIn, fYAxisAlphaIn,

                                                                                                    pt0LinearEquationX, rectScreen);
                           // An empty result means the line misses the rectangle; the guide then
                           // appends nothing and gets a zero-length record.
                           if (listPointIntersectionX.Count != 0)
                           {
                              // Point 0 is added so that, after sorting, its position shows on
                              // which side of it the visible part lies.
                              listPointIntersectionX.Add(pt0FX);
                              List<PointF> listPointIntersectionXSort = SortPointFromMinToMaxX(listPointIntersectionX);
                              // Guide 1 extends toward smaller X. If point 0 sorts first, nothing
                              // visible lies to its left and no run is added. Otherwise pt1 is the
                              // leftmost point and pt2 the next one: pt2 is point 0 itself when
                              // point 0 sits between two intersections, or the nearer intersection
                              // when point 0 is to the right of both.
                              if (pt0FX != listPointIntersectionXSort[0])
                              {
                                 PointF pt1 = listPointIntersectionXSort[0];
                                 PointF pt2 = listPointIntersectionXSort[1];

                                 // The run starts at pt2 and ends at pt1, so its last entry is
                                 // always the far end of the guide.
                                 listPoint.Add(pt2);

                                 fStartXFX = pt2.X;
                                 // Steps left from pt2 and keeps only positions strictly greater
                                 // than pt1.X; pt1 itself is added after the loop. Example: pt2.X
                                 // = 100, pt1.X = 70 and a step of 10 give samples at 90 and 80,
                                 // then 70 fails the test and pt1 closes the run, four entries in
                                 // all.
                                 do
                                 {
                                    fStartXFX -= fDisStepFX;
                                    if (fStartXFX > pt1.X)
                                    {
                                       // The sample's Y is the guide's current-view screen Y at
                                       // this X, carried through both views by CalcScreenY.
                                       fStartYFX = CalcScreenY(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                                               dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                                               dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                                               fXAxisAlphaOut, fYAxisAlphaOut,

                                                               bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                                               dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                                               dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                                               fXAxisAlphaIn, fYAxisAlphaIn,

                                                               pt0LinearEquationX, fStartXFX);
                                       listPoint.Add(new PointF(fStartXFX, fStartYFX));
                                    }
                                 } while (fStartXFX > pt1.X);

                                 // pt1 closes the run even when it lies closer than one step to
                                 // the last sample.
                                 listPoint.Add(pt1);
                              }
                           }
                        }
                        break;
                     case 2:
                        {
                           // Guide 2 uses the y = kx + b line from index 12 and is clipped the
                           // same way, but it extends toward larger X.
                           List<PointF> listPointIntersectionX = CalcLineWithRectCrossIntersectionX(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                                                                                    dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                                                                                    dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                                                                                    fXAxisAlphaOut, fYAxisAlphaOut,

                                                                                                    bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                                                                                    dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                                                                                    dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                                                                                    fXAxisAlphaIn, fYAxisAlphaIn,

                                                                                                    pt0LinearEquationY, rectScreen);
                           if (listPointIntersectionX.Count != 0)
                           {
                              listPointIntersectionX.Add(pt0FX);
                              List<PointF> listPointIntersectionXSort = SortPointFromMinToMaxX(listPointIntersectionX);
                              // The run is skipped when point 0 sorts last. Otherwise pt1 is the
                              // last point and the walk starts from the one before it.
                              if (pt0FX != listPointIntersectionXSort[listPointIntersectionXSort.Count - 1])
                              {
                                 PointF pt1 = listPointIntersectionXSort[listPointIntersectionXSort.Count - 1];
                                 PointF pt2 = listPointIntersectionXSort[listPointIntersectionXSort.Count - 2];

                                 listPoint.Add(pt2);

                                 fStartXFX = pt2.X;
                                 do
                                 {
                                    // Mirror of guide 1's walk: it moves right from pt2 and keeps
                                    // positions strictly less than pt1.X.
                                    fStartXFX += fDisStepFX;
                                    if (fStartXFX < pt1.X)
                                    {
                                       fStartYFX = CalcScreenY(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                                               dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                                               dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                                               fXAxisAlphaOut, fYAxisAlphaOut,

                                                               bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                                               dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                                               dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                                               fXAxisAlphaIn, fYAxisAlphaIn,

                                                               pt0LinearEquationY, fStartXFX);
                                       listPoint.Add(new PointF(fStartXFX, fStartYFX));
                                    }
                                 } while (fStartXFX < pt1.X);

                                 listPoint.Add(pt1);
                              }
                           }
                        }
                        break;
                     case 3:
                        {
                           // Guide 3 uses the x = ky + b line from index 13 and clips it against
                           // the top and bottom edges, so its points are sorted and walked by Y,
                           // with each X computed by CalcScreenX.
                           List<PointF> listPointIntersectionY = CalcLineWithRectCrossIntersectionY(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                                                                                    dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                                                                                    dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                                                                                    fXAxisAlphaOut, fYAxisAlphaOut,

                                                                                                    bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                                                                                    dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                                                                                    dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                                                                                    fXAxisAlphaIn, fYAxisAlphaIn,

                                                                                                    pt0LinearEquationX0, rectScreen);
                           if (listPointIntersectionY.Count != 0)
                           {
                              listPointIntersectionY.Add(pt0FX);
                              List<PointF> listPointIntersectionYSort = SortPointFromMinToMaxY(listPointIntersectionY);
                              // Extends toward smaller Y: the run is skipped when point 0 has the
                              // smallest Y, otherwise it goes from pt2 to pt1, the point with the
                              // smallest Y.
                              if (pt0FX != listPointIntersectionYSort[0])
                              {
                                 PointF pt1 = listPointIntersectionYSort[0];
                                 PointF pt2 = listPointIntersectionYSort[1];

                                 listPoint.Add(pt2);

                                 fStartYFX = pt2.Y;
                                 // Steps Y down from pt2 by the same step and keeps positions
                                 // strictly greater than pt1.Y.
                                 do
                                 {
                                    fStartYFX -= fDisStepFX;
                                    if (fStartYFX > pt1.Y)
                                    {
                                       fStartXFX = CalcScreenX(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                                               dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                                               dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                                               fXAxisAlphaOut, fYAxisAlphaOut,

                                                               bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                                               dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                                               dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                                               fXAxisAlphaIn, fYAxisAlphaIn,

                                                               pt0LinearEquationX0, fStartYFX);
                                       listPoint.Add(new PointF(fStartXFX, fStartYFX));
                                    }
                                 } while (fStartYFX > pt1.Y);

                                 listPoint.Add(pt1);
                              }
                           }
                        }
                        break;
                     case 4:
                        {
                           // Guide 4 uses the x = ky + b line from index 14 and extends toward
                           // larger Y, mirroring guide 3.
                           List<PointF> listPointIntersectionY = CalcLineWithRectCrossIntersectionY(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                                                                                    dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                                                                                    dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                                                                                    fXAxisAlphaOut, fYAxisAlphaOut,

                                                                                                    bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                                                                                    dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                                                                                    dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                                                                                    fXAxisAlphaIn, fYAxisAlphaIn,

                                                                                                    ptXLinearEquationX, rectScreen);
                           if (listPointIntersectionY.Count != 0)
                           {
                              listPointIntersectionY.Add(pt0FX);
                              List<PointF> listPointIntersectionYSort = SortPointFromMinToMaxY(listPointIntersectionY);
                              // The run is skipped when point 0 has the largest Y; otherwise it
                              // walks from the next-to-last point to the last.
                              if (pt0FX != listPointIntersectionYSort[listPointIntersectionYSort.Count - 1])
                              {
                                 PointF pt1 = listPointIntersectionYSort[listPointIntersectionYSort.Count - 1];
                                 PointF pt2 = listPointIntersectionYSort[listPointIntersectionYSort.Count - 2];

                                 listPoint.Add(pt2);

                                 fStartYFX = pt2.Y;
                                 do
                                 {
                                    fStartYFX += fDisStepFX;
                                    if (fStartYFX < pt1.Y)
                                    {
                                       fStartXFX = CalcScreenX(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                                               dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                                               dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                                               fXAxisAlphaOut, fYAxisAlphaOut,

                                                               bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                                               dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                                               dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                                               fXAxisAlphaIn, fYAxisAlphaIn,

                                                               ptXLinearEquationX, fStartYFX);
                                       listPoint.Add(new PointF(fStartXFX, fStartYFX));
                                    }
                                 } while (fStartYFX < pt1.Y);

                                 listPoint.Add(pt1);
                              }
                           }
                        }
                        break;
                  }

                  int iCountNew = listPoint.Count;
                  // When the guide appended anything, its reference point is replaced by the run's
                  // last entry, pt1, the far end of the visible part; the next Interpolation then
                  // measures the step from point 0 to that end.
                  if (iCountOld != iCountNew)
                  {
                     listPoint[i] = listPoint[iCountNew - 1];
                  }
                  // Run record for guide i at index 14 + i: X holds the start index and Y the
                  // number of entries, 0 when the guide was skipped.
                  listPoint[i + iPointTotalCount - iPointInterpolationCount] = new PointF(iCountOld, (iCountNew - iCountOld));
               }
               // The total number of appended entries, which the next run removes before appending
               // again.
               graphInfo.PointCountInterpolation = listPoint.Count - iPointTotalCount;
            }
         }

         return true;
      }

      /// <summary>
      /// Returns where a y = kx + b guide, fitted in the stored view, crosses the current screen
      /// rectangle, as zero to four current-view screen points. It evaluates the line at the left
      /// and right edges, and through the inverted equation at the top and bottom edges. It then
      /// picks which of these four candidates bound the visible part.
      /// </summary>
      private static List<PointF> CalcLineWithRectCrossIntersectionX(bool bXAxisLogOrLiner, bool bYAxisLogOrLiner,
                                                                     double dValueScalingSWXOut, double dValueDeltaSWXOut, double dValueScalingSWYOut, double dValueDeltaSWYOut,
                                                                     double dValueScalingWSXOut, double dValueDeltaWSXOut, double dValueScalingWSYOut, double dValueDeltaWSYOut,
                                                                     double fXAxisAlphaOut, double fYAxisAlphaOut,

                                                                     bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn,
                                                                     double dValueScalingSWXIn, double dValueDeltaSWXIn, double dValueScalingSWYIn, double dValueDeltaSWYIn,
                                                                     double dValueScalingWSXIn, double dValueDeltaWSXIn, double dValueScalingWSYIn, double dValueDeltaWSYIn,
                                                                     double fXAxisAlphaIn, double fYAxisAlphaIn,

                                                                     PointF ptLinearEquation, RectangleF rectScreen)
      {
         List<PointF> results = new List<PointF>();

         List<float> ptScreenPointsX = new List<float>();
         List<float> ptScreenPointsY = new List<float>();

         // Candidates sit just inside the rectangle, one pixel in from the left and two in from
         // the right; the same insets are used for top and bottom below.
         ptScreenPointsX.Add(rectScreen.Left + 1);
         ptScreenPointsX.Add(rectScreen.Right - 2);
         for (int i = 0; i < 2; ++i)
         {
            float fScreenY = CalcScreenY(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                         dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                         dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                         fXAxisAlphaOut, fYAxisAlphaOut,

                                         bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                         dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                         dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                         fXAxisAlphaIn, fYAxisAlphaIn,

                                         ptLinearEquation, ptScreenPointsX[i]);
            ptScreenPointsY.Add(fScreenY);
         }

         // Top and bottom candidates need an X for a given Y, so the equation is inverted to x =
         // k'y + b' and evaluated with CalcScreenX.
         PointF ptLinearEquationInvert = ConvertLinearEquation(ptLinearEquation);
         ptScreenPointsY.Add(rectScreen.Top + 1);
         ptScreenPointsY.Add(rectScreen.Bottom - 2);
         for (int i = 2; i < 4; ++i)
         {
            float fScreenX = CalcScreenX(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                         dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                         dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                         fXAxisAlphaOut, fYAxisAlphaOut,

                                         bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                         dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                         dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                         fXAxisAlphaIn, fYAxisAlphaIn,

                                         ptLinearEquationInvert, ptScreenPointsY[i]);
            ptScreenPointsX.Add(fScreenX);
         }

         float fScreenX0 = ptScreenPointsX[0];
         float fScreenY0 = ptScreenPointsY[0];
         float fScreenX1 = ptScreenPointsX[1];
         float fScreenY1 = ptScreenPointsY[1];

         // Min/Max
         float fLow = System.Math.Min(fScreenY0, fScreenY1);
         float fHigh = System.Math.Max(fScreenY0, fScreenY1);
         // Both edge Y values lie beyond the same edge, so the line misses the rectangle and the
         // list stays empty.
         if (fHigh < rectScreen.Top || fLow > rectScreen.Bottom)
         {
            // Line above or below is invisible
            return results;
         }

         // Both edge Y values lie inside, so the line enters and leaves through the left and right
         // candidates.
         if (fHigh <= rectScreen.Bottom && fLow >= rectScreen.Top)
         {
            // Top and bottom visible
            results.Add(new PointF(fScreenX0, fScreenY0));
            results.Add(new PointF(fScreenX1, fScreenY1));
            return results;
         }

         // Edge Y values beyond both the top and the bottom mean the line crosses the band
         // steeply, entering and leaving through the top and bottom candidates.
         if (fHigh > rectScreen.Bottom && fLow < rectScreen.Top)
         {
            // Line across belt
            results.Add(new PointF(ptScreenPointsX[2], ptScreenPointsY[2]));
            results.Add(new PointF(ptScreenPointsX[3], ptScreenPointsY[3]));
            return results;
         }

         // One edge Y is out of range and the other is not, so every candidate lying in the
         // rectangle is kept. Example: with the left Y inside and the right Y below the bottom,
         // the left and bottom candidates are kept, and the top candidate, whose X then lies
         // outside, is dropped.
         if (fHigh > rectScreen.Bottom || fLow < rectScreen.Top)
         {
            for (int i = 0; i < 4; ++i)
            {
               float fX = ptScreenPointsX[i];
               float fY = ptScreenPointsY[i];

               if (fX >= rectScreen.Left && fX <= rectScreen.Right && fY >= rectScreen.Top && fY <= rectScreen.Bottom)
               {
                  bool bIsExit = false;

                  foreach (PointF point in results)
                  {
                     // Candidates within 0.001 of each other in both X and Y count as the same
                     // point, so a line through a corner is reported once.
                     if (System.Math.Abs(point.X - fX) < 0.001 && System.Math.Abs(point.Y - fY) < 0.001)
                     {
                        bIsExit = true;
                        break;
                     }
                  }

                  if (!bIsExit)
                  {
                     results.Add(new PointF(fX, fY));
                  }
               }
            }

            return results;
         }

         return results;
      }

      /// <summary>
      /// Counterpart for an x = ky + b guide. It evaluates X at the top and bottom candidates and Y
      /// at the left and right ones through the inverted equation. It then applies the same four
      /// tests, comparing X against the left and right edges.
      /// </summary>
      private static List<PointF> CalcLineWithRectCrossIntersectionY(bool bXAxisLogOrLiner, bool bYAxisLogOrLiner,
                                                                     double dValueScalingSWXOut, double dValueDeltaSWXOut, double dValueScalingSWYOut, double dValueDeltaSWYOut,
                                                                     double dValueScalingWSXOut, double dValueDeltaWSXOut, double dValueScalingWSYOut, double dValueDeltaWSYOut,
                                                                     double fXAxisAlphaOut, double fYAxisAlphaOut,

                                                                     bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn,
                                                                     double dValueScalingSWXIn, double dValueDeltaSWXIn, double dValueScalingSWYIn, double dValueDeltaSWYIn,
                                                                     double dValueScalingWSXIn, double dValueDeltaWSXIn, double dValueScalingWSYIn, double dValueDeltaWSYIn,
                                                                     double fXAxisAlphaIn, double fYAxisAlphaIn,
                                                                     PointF ptLinearEquation, RectangleF rectScreen)
      {
         List<PointF> results = new List<PointF>();

         List<float> ptScreenPointsX = new List<float>();
         List<float> ptScreenPointsY = new List<float>();

         ptScreenPointsY.Add(rectScreen.Top + 1);
         ptScreenPointsY.Add(rectScreen.Bottom - 2);
         for (int i = 0; i < 2; ++i)
         {
            float fScreenX = CalcScreenX(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                         dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                         dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                         fXAxisAlphaOut, fYAxisAlphaOut,

                                         bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                         dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                         dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                         fXAxisAlphaIn, fYAxisAlphaIn,

                                         ptLinearEquation, ptScreenPointsY[i]);
            ptScreenPointsX.Add(fScreenX);
         }

         // Left and right candidates need a Y for a given X, so the equation is inverted to y =
         // k'x + b' and evaluated with CalcScreenY.
         PointF ptLinearEquationInvert = ConvertLinearEquation(ptLinearEquation);
         ptScreenPointsX.Add(rectScreen.Left + 1);
         ptScreenPointsX.Add(rectScreen.Right - 2);
         for (int i = 2; i < 4; ++i)
         {
            float fScreenY = CalcScreenY(bXAxisLogOrLiner, bYAxisLogOrLiner,
                                         dValueScalingSWXOut, dValueDeltaSWXOut, dValueScalingSWYOut, dValueDeltaSWYOut,
                                         dValueScalingWSXOut, dValueDeltaWSXOut, dValueScalingWSYOut, dValueDeltaWSYOut,
                                         fXAxisAlphaOut, fYAxisAlphaOut,

                                         bXAxisLogOrLinerIn, bYAxisLogOrLinerIn,
                                         dValueScalingSWXIn, dValueDeltaSWXIn, dValueScalingSWYIn, dValueDeltaSWYIn,
                                         dValueScalingWSXIn, dValueDeltaWSXIn, dValueScalingWSYIn, dValueDeltaWSYIn,
                                         fXAxisAlphaIn, fYAxisAlphaIn,

                                         ptLinearEquationInvert, ptScreenPointsX[i]);
            ptScreenPointsY.Add(fScreenY);
         }

         float fScreenX0 = ptScreenPointsX[0];
         float fScreenY0 = ptScreenPointsY[0];
         float fScreenX1 = ptScreenPointsX[1];
         float fScreenY1 = ptScreenPointsY[1];

         // Min/Max
         float fLow = System.Math.Min(fScreenX0, fScreenX1);
         float fHigh = System.Math.Max(fScreenX0, fScreenX1);
         // Both edge X values lie beyond the same side edge, so there is no crossing.
         if (fHigh < rectScreen.Left || fLow > rectScreen.Right)
         {
            // Line left or right is invisible
            return results;
         }

         if (fHigh <= rectScreen.Right && fLow >= rectScreen.Left)
         {
            // Left and right visible
            results.Add(new PointF(fScreenX0, fScreenY0));
            results.Add(new PointF(fScreenX1, fScreenY1));
            return results;
         }

         // Edge X values beyond both sides mean the line crosses the band shallowly, so the left
         // and right candidates bound it.
         if (fHigh > rectScreen.Right && fLow < rectScreen.Left)
         {
            // Line across belt
            results.Add(new PointF(ptScreenPointsX[2], ptScreenPointsY[2]));
            results.Add(new PointF(ptScreenPointsX[3], ptScreenPointsY[3]));
            return results;
         }

         if (fHigh > rectScreen.Right || fLow < rectScreen.Left)
         {
            for (int i = 0; i < 4; ++i)
            {
               float fX = ptScreenPointsX[i];
               float fY = ptScreenPointsY[i];

               if (fX >= rectScreen.Left && fX <= rectScreen.Right && fY >= rectScreen.Top && fY <= rectScreen.Bottom)
               {
                  bool bIsExit = false;

                  foreach (PointF point in results)
                  {
                     if (System.Math.Abs(point.X - fX) < 0.001 && System.Math.Abs(point.Y - fY) < 0.001)
                     {
                        bIsExit = true;
                        break;
                     }
                  }

                  if (!bIsExit)
                  {
                     results.Add(new PointF(fX, fY));
                  }
               }
            }

            return results;
         }

         return results;
      }

      #endregion

      #region Functions

      #region Functions - CalcBase

      /// <summary>
      /// Inverts y = kx + b into x = (1/k)y - b/k, both stored as (k, b). Example: (2, 4) becomes
      /// (0.5, -2). A zero slope has no inverse and yields (0, 0), the default PointF.
      /// </summary>
      private static PointF ConvertLinearEquation(PointF ptLinearEquation)
      {
         // y = k * x + b
         // x = (1 / k) * y - b / k
         PointF ptRet = new PointF();
         if (ptLinearEquation.X != 0)
         {
            ptRet.X = 1 / ptLinearEquation.X;
            ptRet.Y = -ptLinearEquation.Y / ptLinearEquation.X;
         }
         return ptRet;
      }

      /// <summary>
      /// Derives scaling and delta pairs for one view, per axis and in both directions: WS for
      /// world to screen and SW for screen to world. A log axis passes 1 / alpha to the log
      /// transforms and returns it as the axis alpha; a linear axis returns 1. A zero alpha on a
      /// log axis gives infinity, since this is double division.
      /// </summary>
      private static void CalcPara(PointF ptScreenMin, PointF ptScreenMax, PointF ptWorldMin, PointF ptWorldMax,
                                   bool bXAxisLogOrLiner, bool bYAxisLogOrLiner, double fXAxisAlpha, double fYAxisAlpha,
                                   out double dValueScalingSWXOut, out double dValueDeltaSWXOut, out double dValueScalingSWYOut, out double dValueDeltaSWYOut,
                                   out double dValueScalingWSXOut, out double dValueDeltaWSXOut, out double dValueScalingWSYOut, out double dValueDeltaWSYOut,
                                   out double fXAxisAlphaOut, out double fYAxisAlphaOut)
      {
         if (bXAxisLogOrLiner)
         {
            fXAxisAlphaOut = 1 / fXAxisAlpha;
            ZalriVel_CoordinateTransform.CalculateWorldToScreen_Log_Para_X (ptScreenMin.X, ptScreenMax.X, ptWorldMin.X, ptWorldMax.X, fXAxisAlphaOut, out dValueScalingWSXOut, out dValueDeltaWSXOut);
            ZalriVel_CoordinateTransform.CalculateScreenToWorld_Log_Para_X (ptScreenMin.X, ptScreenMax.X, ptWorldMin.X, ptWorldMax.X, fXAxisAlphaOut, out dValueScalingSWXOut, out dValueDeltaSWXOut);
         }
         else
         {
            fXAxisAlphaOut = 1;
            ZalriVel_CoordinateTransform.CalculateWorldToScreen_Linear_Para_X(ptScreenMin.X, ptScreenMax.X, ptWorldMin.X, ptWorldMax.X, out dValueScalingWSXOut, out dValueDeltaWSXOut);
            ZalriVel_CoordinateTransform.CalculateScreenToWorld_Linear_Para_X(ptScreenMin.X, ptScreenMax.X, ptWorldMin.X, ptWorldMax.X, out dValueScalingSWXOut, out dValueDeltaSWXOut);
         }

         if (bYAxisLogOrLiner)
         {
            fYAxisAlphaOut = 1 / fYAxisAlpha;
            ZalriVel_CoordinateTransform.CalculateWorldToScreen_Log_Para_Y(ptScreenMin.Y, ptScreenMax.Y, ptWorldMin.Y, ptWorldMax.Y, fYAxisAlphaOut, out dValueScalingWSYOut, out dValueDeltaWSYOut);
            ZalriVel_CoordinateTransform.CalculateScreenToWorld_Log_Para_Y(ptScreenMin.Y, ptScreenMax.Y, ptWorldMin.Y, ptWorldMax.Y, fYAxisAlphaOut, out dValueScalingSWYOut, out dValueDeltaSWYOut);
         }
         else
         {
            fYAxisAlphaOut = 1;
            ZalriVel_CoordinateTransform.CalculateWorldToScreen_Linear_Para_Y(ptScreenMin.Y, ptScreenMax.Y, ptWorldMin.Y, ptWorldMax.Y, out dValueScalingWSYOut, out dValueDeltaWSYOut);
            ZalriVel_CoordinateTransform.CalculateScreenToWorld_Linear_Para_Y(ptScreenMin.Y, ptScreenMax.Y, ptWorldMin.Y, ptWorldMax.Y, out dValueScalingSWYOut, out dValueDeltaSWYOut);
         }
      }

      /// <summary>
      /// Maps a current-view screen X to the guide's current-view screen Y. The X goes to world
      /// with the current view and back to screen with the stored view; the equation then gives a
      /// stored-view screen Y, which goes to world with the stored view and to screen with the
      /// current view. When both views match, this reduces to y = kx + b, up to rounding.
      /// </summary>
      private static float CalcScreenY(bool bXAxisLogOrLiner, bool bYAxisLogOrLiner,
                                       double dValueScalingSWXOut, double dValueDeltaSWXOut, double dValueScalingSWYOut, double dValueDeltaSWYOut,
                                       double dValueScalingWSXOut, double dValueDeltaWSXOut, double dValueScalingWSYOut, double dValueDeltaWSYOut,
                                       double fXAxisAlphaOut, double fYAxisAlphaOut,

                                       bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn,
                                       double dValueScalingSWXIn, double dValueDeltaSWXIn, double dValueScalingSWYIn, double dValueDeltaSWYIn,
                                       double dValueScalingWSXIn, double dValueDeltaWSXIn, double dValueScalingWSYIn, double dValueDeltaWSYIn,
                                       double fXAxisAlphaIn, double fYAxisAlphaIn, PointF ptLinearEquation, float fScreenXOut)
      {
         float fScreenY = 0;
         float fScreenX = 0;
         float fWorldY = 0;
         double fWorldX = 0;
         double fWorldY2 = 0;

         if (bXAxisLogOrLiner)
         {
            fWorldX = ZalriVel_CoordinateTransform.CalculateWorld_Log_X( fScreenXOut, fXAxisAlphaOut, dValueScalingSWXOut, dValueDeltaSWXOut);
         }
         else
         {
            fWorldX = ZalriVel_CoordinateTransform.CalculateWorld_Linear_X( fScreenXOut, dValueScalingSWXOut, dValueDeltaSWXOut);
         }

         if (bXAxisLogOrLinerIn)
         {
            fScreenX = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_X(fWorldX, fXAxisAlphaIn, dValueScalingWSXIn, dValueDeltaWSXIn);
         }
         else
         {
            fScreenX = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_X(fWorldX, dValueScalingWSXIn, dValueDeltaWSXIn);
         }

         // The equation is evaluated in the stored view's screen space, so this value is a
         // stored-view screen Y, converted to world next.
         fWorldY = (ptLinearEquation.X * fScreenX + ptLinearEquation.Y);

         if (bYAxisLogOrLinerIn)
         {
            fWorldY2 = ZalriVel_CoordinateTransform.CalculateWorld_Log_Y(fWorldY, fYAxisAlphaIn, dValueScalingSWYIn, dValueDeltaSWYIn);
         }
         else
         {
            fWorldY2 = ZalriVel_CoordinateTransform.CalculateWorld_Linear_Y(fWorldY, dValueScalingSWYIn, dValueDeltaSWYIn);
         }

         if (bYAxisLogOrLiner)
         {
            fScreenY = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_Y(fWorldY2, fYAxisAlphaOut, dValueScalingWSYOut, dValueDeltaWSYOut);
         }
         else
         {
            fScreenY = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_Y(fWorldY2, dValueScalingWSYOut, dValueDeltaWSYOut);
         }

         return fScreenY;
      }

      /// <summary>
      /// Mirror of CalcScreenY for x = ky + b guides: a current screen Y goes to world, then to a
      /// stored screen Y, through the equation to a stored screen X, and finally to world and to a
      /// current screen X.
      /// </summary>
      private static float CalcScreenX(bool bXAxisLogOrLiner, bool bYAxisLogOrLiner,
                                       double dValueScalingSWXOut, double dValueDeltaSWXOut, double dValueScalingSWYOut, double dValueDeltaSWYOut,
                                       double dValueScalingWSXOut, double dValueDeltaWSXOut, double dValueScalingWSYOut, double dValueDeltaWSYOut,
                                       double fXAxisAlphaOut, double fYAxisAlphaOut,

                                       bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn,
                                       double dValueScalingSWXIn, double dValueDeltaSWXIn, double dValueScalingSWYIn, double dValueDeltaSWYIn,
                                       double dValueScalingWSXIn, double dValueDeltaWSXIn, double dValueScalingWSYIn, double dValueDeltaWSYIn,
                                       double fXAxisAlphaIn, double fYAxisAlphaIn, PointF ptLinearEquation, float fScreenYOut)
      {
         float fScreenX = 0;
         float fScreenY = 0;
         float fWorldX = 0;
         double fWorldY = 0;
         double fWorldX2 = 0;

         if (bYAxisLogOrLiner)
         {
            fWorldY = ZalriVel_CoordinateTransform.CalculateWorld_Log_Y(fScreenYOut, fYAxisAlphaOut, dValueScalingSWYOut, dValueDeltaSWYOut);
         }
         else
         {
            fWorldY = ZalriVel_CoordinateTransform.CalculateWorld_Linear_Y(fScreenYOut, dValueScalingSWYOut, dValueDeltaSWYOut);
         }

         if (bYAxisLogOrLinerIn)
         {
            fScreenY = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_Y(fWorldY, fYAxisAlphaIn, dValueScalingWSYIn, dValueDeltaWSYIn);
         }
         else
         {
            fScreenY = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_Y(fWorldY, dValueScalingWSYIn, dValueDeltaWSYIn);
         }

         // This value is a stored-view screen X from the equation; the next step converts it to
         // world with the stored view.
         fWorldX = (ptLinearEquation.X * fScreenY + ptLinearEquation.Y);

         if (bXAxisLogOrLinerIn)
         {
            fWorldX2 = ZalriVel_CoordinateTransform.CalculateWorld_Log_X(fWorldX, fXAxisAlphaIn, dValueScalingSWXIn, dValueDeltaSWXIn);
         }
         else
         {
            fWorldX2 = ZalriVel_CoordinateTransform.CalculateWorld_Linear_X(fWorldX, dValueScalingSWXIn, dValueDeltaSWXIn);
         }

         if (bXAxisLogOrLiner)
         {
            fScreenX = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_X(fWorldX2, fXAxisAlphaOut, dValueScalingWSXOut, dValueDeltaWSXOut);
         }
         else
         {
            fScreenX = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_X(fWorldX2, dValueScalingWSXOut, dValueDeltaWSXOut);
         }

         return fScreenX;
      }

      /// <summary>
      /// Returns a guide's world X for a world Y, using only the stored view: the world Y goes to a
      /// stored screen Y, the x = ky + b equation gives a stored screen X, and that goes back to
      /// world.
      /// </summary>
      public static float CalcWorldX(bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn,
                                     double dValueScalingSWXIn, double dValueDeltaSWXIn, double dValueScalingWSYIn, double dValueDeltaWSYIn,
                                     double fXAxisAlphaIn, double fYAxisAlphaIn, PointF ptLinearEquation, float fWorldYOut)
      {
         float fScreenY = 0;
         float fWorldX = 0;
         double fWorldX2 = 0;

         if (bYAxisLogOrLinerIn)
         {
            fScreenY = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_Y(fWorldYOut, fYAxisAlphaIn, dValueScalingWSYIn, dValueDeltaWSYIn);
         }
         else
         {
            fScreenY = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_Y(fWorldYOut, dValueScalingWSYIn, dValueDeltaWSYIn);
         }

         // The equation works in the stored view's screen space, so its result is a stored screen
         // X before the conversion below.
         fWorldX = (ptLinearEquation.X * fScreenY + ptLinearEquation.Y);

         if (bXAxisLogOrLinerIn)
         {
            fWorldX2 = ZalriVel_CoordinateTransform.CalculateWorld_Log_X(fWorldX, fXAxisAlphaIn, dValueScalingSWXIn, dValueDeltaSWXIn);
         }
         else
         {
            fWorldX2 = ZalriVel_CoordinateTransform.CalculateWorld_Linear_X(fWorldX, dValueScalingSWXIn, dValueDeltaSWXIn);
         }

         return (float)fWorldX2;
      }

      /// <summary>
      /// Returns a guide's world Y for a world X by the same path with the axes swapped, for a y =
      /// kx + b guide.
      /// </summary>
      public static float CalcWorldY(bool bXAxisLogOrLinerIn, bool bYAxisLogOrLinerIn,
                                     double dValueScalingSWYIn, double dValueDeltaSWYIn, double dValueScalingWSXIn, double dValueDeltaWSXIn,
                                     double fXAxisAlphaIn, double fYAxisAlphaIn, PointF ptLinearEquation, float fWorldXOut)
      {
         float fScreenX = 0;
         float fWorldY = 0;
         double fWorldY2 = 0;

         if (bXAxisLogOrLinerIn)
         {
            fScreenX = (float)ZalriVel_CoordinateTransform.CalculateScreen_Log_X(fWorldXOut, fXAxisAlphaIn, dValueScalingWSXIn, dValueDeltaWSXIn);
         }
         else
         {
            fScreenX = (float)ZalriVel_CoordinateTransform.CalculateScreen_Linear_X(fWorldXOut, dValueScalingWSXIn, dValueDeltaWSXIn);
         }

         // The equation's result is a stored-view screen Y, turned into world Y below.
         fWorldY = (ptLinearEquation.X * fScreenX + ptLinearEquation.Y);

         if (bYAxisLogOrLinerIn)
         {
            fWorldY2 = ZalriVel_CoordinateTransform.CalculateWorld_Log_Y(fWorldY, fYAxisAlphaIn, dValueScalingSWYIn, dValueDeltaSWYIn);
         }
         else
         {
            fWorldY2 = ZalriVel_CoordinateTransform.CalculateWorld_Linear_Y(fWorldY, dValueScalingSWYIn, dValueDeltaSWYIn);
         }

         return (float)fWorldY2;
      }

      /// <summary>
      /// Reads the view stored at indices 5 to 10 and returns its log flags and parameters,
      /// matching the In arguments that CalcWorldX/CalcWorldY take. Any other graph type gets zeros
      /// and false throughout.
      /// </summary>
      public static void CalcParaFromGraph(IGraph graph, out bool bXAxisLogOrLinerOut, out bool bYAxisLogOrLinerOut,
                                           out double dValueScalingSWXOut, out double dValueDeltaSWXOut, out double dValueScalingSWYOut, out double dValueDeltaSWYOut,
                                           out double dValueScalingWSXOut, out double dValueDeltaWSXOut, out double dValueScalingWSYOut, out double dValueDeltaWSYOut,
                                           out double fXAxisAlphaOut, out double fYAxisAlphaOut)
      {
         // Out parameters must all be assigned before returning, so they start at zero for the
         // case where the graph is not a GraphHingedEx.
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
         GraphHingedEx graphHinged = graph as GraphHingedEx;
         if (graphHinged != null)
         {
            GraphInfo graphInfo = graphHinged.GraphInfo;
            List<PointF> listPoint = graphInfo.Points;
            // PointAxisLogOrLinear
            PointF ptAxisLogOrLinear = listPoint[5];
            // PointScreenMin
            PointF ptScreenMin = listPoint[6];
            // PointScreenMax
            PointF ptScreenMax = listPoint[7];
            // PointWorldMin
            PointF ptWorldMin = listPoint[8];
            // PointWorldMax
            PointF ptWorldMax = listPoint[9];
            // PointAxisAlpha
            PointF ptAxisAlpha = listPoint[10];

            // As in Interpolation, any non-zero stored flag counts as log, and the raw stored
            // alphas are inverted inside CalcPara.
            bXAxisLogOrLinerOut = ptAxisLogOrLinear.X != 0;
            bYAxisLogOrLinerOut = ptAxisLogOrLinear.Y != 0;
            CalcPara(ptScreenMin, ptScreenMax, ptWorldMin, ptWorldMax, bXAxisLogOrLinerOut, bYAxisLogOrLinerOut, ptAxisAlpha.X, ptAxisAlpha.Y
                   , out dValueScalingSWXOut, out dValueDeltaSWXOut, out dValueScalingSWYOut, out dValueDeltaSWYOut
                   , out dValueScalingWSXOut, out dValueDeltaWSXOut, out dValueScalingWSYOut, out dValueDeltaWSYOut
                   , out fXAxisAlphaOut, out fYAxisAlphaOut);
         }
      }

      #endregion

      #endregion
   }
}
