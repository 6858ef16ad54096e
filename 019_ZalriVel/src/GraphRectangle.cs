/*
 * Keeps an axis-aligned rectangle in m_GraphInfo.Points. Right after a drag it holds two opposite
 * corners; once ConstructData has run, it holds four corners ordered left-top, right-top,
 * right-bottom, left-bottom. IsNearEdge records which side is under the cursor, and MoveEdgeNear
 * drags that side. When a side crosses the opposite one, MoveEdgeNear reorders the corners so the
 * order still holds. MovePointNear drags a corner while the diagonal corner stays fixed. DrawGraph
 * handles both the two-point and the four-point form, and points can never be added or deleted.
 */
using System;
using System.Drawing;

namespace ZalriVel
{

    internal class GraphRectangle : GraphObject
    {
        //사각형 그림
        public override void DrawGraph(Graphics graphics, RectangleF drawBound, RectangleF inflateBound)
        {
            // The pen is disposed in the finally block, which also runs on every early return
            // below.
            float width = 1.0f;
            //펜 객체 생성
            Pen myPen;
            myPen = new Pen(GraphInfo.GraphColor, width);
            try
            {
                //선택 시 점선으로 그림
                if (Select == true)
                {
                    myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                    myPen.DashPattern = new float[] { 5.0F, 5.0F };
                }
                //꼭짓점 2개만 사각형 그림
                if (GraphInfo.Points.Count == 2)
                {
                    PointF ptPoint1 = GraphInfo.Points[0];                    
                    PointF ptPoint2 = GraphInfo.Points[1];                    

                    //좌표가 범위 밖이면 그리지 않는다.
                    if (inflateBound.Contains(ptPoint1) == false)
                    {
                        // A corner outside inflateBound hides the whole rectangle; the rectangle
                        // is not clipped.
                        return;
                    }
                    if (inflateBound.Contains(ptPoint2) == false)
                    {
                        return;
                    }

                    // DrawRectangle needs a non-negative width and height, so the origin is taken
                    // from the smaller X and smaller Y of the two corners. Corners 50,40 and 10,10
                    // take the second branch and draw at 10,10 with size 40 by 30.
                    if (ptPoint1.X <= ptPoint2.X && ptPoint1.Y <= ptPoint2.Y)
                    {
                        graphics.DrawRectangle(myPen, ptPoint1.X, ptPoint1.Y, ptPoint2.X - ptPoint1.X, ptPoint2.Y - ptPoint1.Y);
                    }
                    else if (ptPoint1.X >= ptPoint2.X && ptPoint1.Y >= ptPoint2.Y)
                    {
                        graphics.DrawRectangle(myPen, ptPoint2.X, ptPoint2.Y, ptPoint1.X - ptPoint2.X, ptPoint1.Y - ptPoint2.Y);
                    }
                    else if (ptPoint1.X >= ptPoint2.X && ptPoint1.Y <= ptPoint2.Y)
                    {
                        graphics.DrawRectangle(myPen, ptPoint2.X, ptPoint1.Y, ptPoint1.X - ptPoint2.X, ptPoint2.Y - ptPoint1.Y);
                    }
                    else if (ptPoint1.X <= ptPoint2.X && ptPoint1.Y >= ptPoint2.Y)
                    {
                        graphics.DrawRectangle(myPen, ptPoint1.X, ptPoint2.Y, ptPoint2.X - ptPoint1.X, ptPoint1.Y - ptPoint2.Y);
                    }
                }
                //꼭짓점 4개(RotateRectangle)는 다각형으로 사각형 그림
                else if (GraphInfo.Points.Count == 4)
                {
                    // Four corners are drawn as a polygon, so they need not be axis-aligned, and
                    // any corner outside inflateBound stops the drawing. With any count other than
                    // two or four, nothing is drawn.
                    PointF[] ptsPoint = new PointF[GraphInfo.Points.Count];
                    for (int i = 0; i < GraphInfo.Points.Count; ++i)
                    {
                        ptsPoint[i] = GraphInfo.Points[i];

                        //좌표가 범위 밖이면 그리지 않는다.
                        if (inflateBound.Contains(ptsPoint[i]) == false)
                        {
                            return;
                        }
                    }

                    graphics.DrawPolygon(myPen, ptsPoint);
                }
            }
            finally
            {
                if (myPen != null)
                    myPen.Dispose();
            }
        }

        /// <summary>
        /// 마우스드래그로 그린 2개의 좌표만으로 버퍼 4곳의 좌표 계산 메소드
        /// </summary>
        public void ConstructData()
        {
            //버퍼1의 좌표
            PointF ptPoint1 = GraphInfo.Points[0];
            //버퍼2의 좌표
            PointF ptPoint2 = GraphInfo.Points[1];

            //버퍼1과 버퍼2의 좌표에 의한 가로 크기
            float fWidth = ptPoint1.X > ptPoint2.X ? ptPoint2.X : ptPoint1.X;
            // fWidth holds the smaller X and fWidth2 the larger; fHeight and fHeight2 do the same
            // for Y.
            float fWidth2 = ptPoint1.X < ptPoint2.X ? ptPoint2.X : ptPoint1.X;
            //버퍼1과 버퍼2의 좌표에 의한 세로 크기
            float fHeight = ptPoint1.Y > ptPoint2.Y ? ptPoint2.Y : ptPoint1.Y;
            float fHeight2 = ptPoint1.Y < ptPoint2.Y ? ptPoint2.Y : ptPoint1.Y;

            //가로크기와 세로크기로 인해 필요한 버퍼 4개의 좌표 계산
            PointF[] ptResult = new PointF[4];

            // Corners are ordered left-top, right-top, right-bottom, left-bottom in screen
            // coordinates, where Y grows downward. Corners 50,40 and 10,10 become 10,10, 50,10,
            // 50,40 and 10,40. The edge and corner indexes used by the other methods depend on
            // this order.
            ptResult[0] = new PointF(fWidth, fHeight);
            ptResult[1] = new PointF(fWidth2, fHeight);
            ptResult[2] = new PointF(fWidth2, fHeight2);
            ptResult[3] = new PointF(fWidth, fHeight2);

            // Only Points[0] and Points[1] are read, so the list must hold at least two entries;
            // everything it held is replaced.
            GraphInfo.Points.Clear();
            for (int i = 0; i < 4; ++i)
            {
                GraphInfo.Points.Add(ptResult[i]);
            }            
        }


        //사각형은 삭제나 추가 불가
        public override bool IsCanAdd()
        {
            // The rectangle always has its fixed corners, so adding a point is refused, and
            // deleting one is refused below.
            return false;
        }

        public override bool IsCanDelete()
        {
            return false;
        }
        

        /// <summary>
        /// Requires the four-corner form. Edges are numbered 0 left, 1 top, 2 right, 3 bottom and
        /// tested in that order with inclusive bounds, so edge 0 wins at the top-left corner and
        /// edge 1 at the top-right. The top and bottom lines are read from Points[1].Y and
        /// Points[2].Y. Left and right are read from the X of Points[0] and Points[1].
        /// </summary>
        public override bool IsNearEdge(Point pt, int nDistance)
        {
            //버퍼들의 좌표
            PointF ptPoint1 = GraphInfo.Points[0];                        
            PointF ptPoint2 = GraphInfo.Points[1];                       
            PointF ptPoint3 = GraphInfo.Points[2];                        
            PointF ptPoint4 = GraphInfo.Points[3];  

            //가로,세로 크기
            float fLeft = ptPoint1.X > ptPoint2.X ? ptPoint2.X : ptPoint1.X;
            float fRight = ptPoint1.X < ptPoint2.X ? ptPoint2.X : ptPoint1.X;
            float fTop = ptPoint1.Y < ptPoint4.Y ? ptPoint1.Y : ptPoint4.Y;
            float fBottom = ptPoint1.Y > ptPoint4.Y ? ptPoint1.Y : ptPoint4.Y;

            if (pt.X >= fLeft - nDistance && pt.X <= fLeft + nDistance
                && pt.Y <= fBottom && pt.Y >= fTop)
            {
                IndexNearEdge = 0;
                return true;
            }
            else if (pt.X >= fLeft && pt.X <= fRight
                && pt.Y <= ptPoint2.Y + nDistance && pt.Y >= ptPoint2.Y - nDistance)
            {
                IndexNearEdge = 1;
                return true;
            }
            else if (pt.X >= fRight - nDistance && pt.X <= fRight + nDistance
                && pt.Y <= fBottom && pt.Y >= fTop)
            {
                IndexNearEdge = 2;
                return true;
            }
            else if (pt.X >= fLeft && pt.X <= fRight
            && pt.Y <= ptPoint3.Y + nDistance && pt.Y >= ptPoint3.Y - nDistance)
            {
                IndexNearEdge = 3;
                return true;
            }
            else
            {
                IndexNearEdge = -1;
                return false;
            }
        }
               

        /// <summary>
        /// 꼭짓점 선택(mouseBtnDown)시 해당 꼭짓점을 이동시켜주는 메소드
        /// </summary>
        public override bool MoveEdgeNear(Point pt, int idxEdge)
        {
            if (idxEdge == -1)
            {
                return false;
            }

            //선택된 꼭짓점번호에 따라 이웃한 두개의 꼭짓점의 번호
            int idxAnother = idxEdge == 0 ? 3 : (idxEdge - 1) % 4;
            // Edge k runs from corner (k-1) mod 4 to corner k, with 3 used when k is 0. So edge 0
            // moves corners 3 and 0, edge 1 moves corners 0 and 1, edge 2 moves corners 1 and 2,
            // and edge 3 moves corners 2 and 3.
            int idxAnother2 = (idxEdge) % 4;

            PointF ptRecv = GraphInfo.Points[idxAnother];
            PointF ptPointDraw = GraphInfo.Points[idxAnother2];

            switch (idxEdge)
            {
                // The left and right edges move the X of both their corners; the top and bottom
                // edges move the Y.
                case 0:
                case 2:
                    ptPointDraw.X = pt.X;
                    ptRecv.X = pt.X;
                    break;
                case 1:
                case 3:
                    ptPointDraw.Y = pt.Y;
                    ptRecv.Y = pt.Y;
                    break;
            }
            //수정 완료된 정보를 다시 넣어줌
            GraphInfo.Points[idxAnother] = ptRecv;
            GraphInfo.Points[idxAnother2] = ptPointDraw;
            TimeStamp.Modify();
            // If the drag pushed a side past the opposite one, the corners are reordered, and the
            // edge index is taken again from the cursor with zero distance, so later drags move
            // the side now under the cursor. Example: 10,10 50,10 50,40 10,40 with edge 0 dragged
            // to X 60 becomes 50,10 60,10 60,40 50,40, and a cursor at 60,25 then gives edge 2.
            if (MakeRectanglePointNormal() == true)
            {
                IsNearEdge(pt, 0);
            }
            return true;
        }

        /// <summary>
        /// 도형 이동 메소드(마우스 이벤트가 buttonDown,Move 발생시 현재 마우스 이동에 의해 
        /// 도형의 위치가 이동한다.- 도형 이동시 버퍼들과 그 다음 버퍼들의 좌표는 
        /// 버퍼의 위치 바뀐후 상황에 따라 다르기 때문에 이를 고려해 재계산한다.)   
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="idx"></param>
        /// <returns></returns>
        public override bool MovePointNear(Point pt, int idx)
        {
            //기준버퍼 번호가 -1인 경우 도형 이동 메소드 실행하지 않음
            if (idx == -1)
            {
                return false;
            }
            else
            {
                //기준 버퍼 번호에 의해 정의되는 버퍼번호를 이용해 리스트(m_ptPolyPoints)좌표 계산
                int idxMin = idx % 4;
                int idxMin2 = (idx + 1) % 4;
                // Corner idx is replaced by the cursor, while the diagonal corner (idx + 2) mod 4
                // stays where it is.
                int idxMax = (idx + 2) % 4;
                int idxMax2 = (idx + 3) % 4;


                PointF ptPointMax2 = GraphInfo.Points[idxMax2];
                PointF ptPointDiag = GraphInfo.Points[idxMin];
                PointF ptPointMin2 = GraphInfo.Points[idxMin2];
                PointF ptPointDiagSrc = GraphInfo.Points[idxMax];

                //리스트(m_ptPolyPoints)
                GraphInfo.Points[0] = (PointF)pt;
                // Points[0] and Points[1] are overwritten only to feed ConstructData, which
                // rebuilds all four corners in normal order. Dragging corner 2 of 10,10 50,10
                // 50,40 10,40 to 5,5 keeps 10,10 and yields 5,5 10,5 10,10 5,10. The dragged
                // corner can therefore land at a new index.
                GraphInfo.Points[1] = ptPointDiagSrc;

                //버퍼 4곳 좌표 계산 함수 호출
                ConstructData();
                //계산 된 버퍼 4곳 중 기준점을 구하기 위한 함수
                IsNearPoint(pt, 0);

                return true;
            }
        }

        /// <summary>
        /// 두개의 꼭짓점을 가지고 있는 rectangle정보를 4개의 꼭짓점을 가지고 다시 만들어주는 메소드
        /// </summary>
        private bool MakeRectanglePointNormal()
        {
            // Returns false when the corners are already ordered left-top, right-top,
            // right-bottom, left-bottom. Otherwise it rotates or mirrors the list into that order
            // and returns true. A left or right edge dragged past the other one is caught by the
            // branch that compares the X of Points[0] and Points[1]. A top or bottom edge dragged
            // past the other one is caught by the last branch.
            PointF ptLeftTop = GraphInfo.Points[0];
            PointF ptRightTop = GraphInfo.Points[1];
            PointF ptRightBottom = GraphInfo.Points[2];
            PointF ptLeftBottom = GraphInfo.Points[3];

            //이동후에도 같은 방식으로 이루어져 있다면
            if (ptLeftTop.Y == ptRightTop.Y &&
                   ptLeftTop.X == ptLeftBottom.X &&
                   ptLeftTop.X <= ptRightTop.X &&
                   ptLeftTop.Y <= ptLeftBottom.Y)
            {
                return false;
            }
            //아래의 4가지 경우에 따라 변형
            else if (ptLeftTop.Y != ptRightTop.Y)
            {
                GraphInfo.Points[0] = ptRightBottom;
                GraphInfo.Points[1] = ptRightTop;
                GraphInfo.Points[2] = ptLeftTop;
                GraphInfo.Points[3] = ptLeftBottom;

                return true;
            }
            else if (ptLeftTop.X != ptLeftBottom.X)
            {
                GraphInfo.Points[0] = ptLeftTop;
                GraphInfo.Points[1] = ptLeftBottom;
                GraphInfo.Points[2] = ptRightBottom;
                GraphInfo.Points[3] = ptRightTop;

                return true;
            }
            else if (ptLeftTop.X >= ptRightTop.X && ptLeftTop.Y == ptRightTop.Y)
            {
                GraphInfo.Points[0] = ptRightTop;
                GraphInfo.Points[1] = ptLeftTop;
                GraphInfo.Points[2] = ptLeftBottom;
                GraphInfo.Points[3] = ptRightBottom;

                return true;
            }
            else if (ptLeftTop.Y >= ptLeftBottom.Y && ptLeftTop.X == ptLeftBottom.X)
            {
                GraphInfo.Points[0] = ptLeftBottom;
                GraphInfo.Points[1] = ptRightBottom;
                GraphInfo.Points[2] = ptRightTop;
                GraphInfo.Points[3] = ptLeftTop;

                return true;
            }
            return false;
        }
        public override bool IsPointInGraph(Point pt)
        {
            // The count handed to GetPolyRegionBound is Points.Count minus
            // PointCountInterpolation, and below three the result is always a miss. Otherwise the
            // cursor hits when it lies inside the returned bounds, edges included.
            int nPointCount = m_GraphInfo.Points.Count - m_GraphInfo.PointCountInterpolation;
            if (nPointCount < 3)
            {
                return false;
            }
            Single xmin, xmax, ymin, ymax;
            ZalriVel_GeometryUtil.GetPolyRegionBound(m_GraphInfo.Points, nPointCount, out xmin, out xmax, out ymin, out ymax);
            if (pt.X < xmin || pt.X > xmax || pt.Y < ymin || pt.Y > ymax)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Corners must match one by one in the same order. The same rectangle stored in another
        /// order, or in two-point form, is not equal.
        /// </summary>
        public override bool CoordinateIsEqual(IGraph compareGraph)
        {
            bool result = true;
            if (this.GraphInfo.Points.Count != compareGraph.GraphInfo.Points.Count)
            {
                result = false;
                return result;
            }

            for (int i = 0; i < this.GraphInfo.Points.Count; ++i)
            {
                if (this.GraphInfo.Points[i] != compareGraph.GraphInfo.Points[i])
                {
                    result = false;
                    break;
                }
            }

            return result;
        }
    }
}
