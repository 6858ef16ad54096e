/*
 * Describes a change to a gate's shape as old and new point lists. The gate type decides the form:
 * rectangles show four corners built from the bounding rectangle, lasso gates show at most five of
 * their original points, and every other type shows all points. Points are joined by single spaces
 * through PointF.ToString. The tube name, gate name, type text and mode are then merged into one
 * resource message.
 */
using ZalriVel;
using System;
using System.Drawing;
using System.Linq;
using RecordKey = TelviVel.RecordInfo.RecordKeyGateInfo;
using RecordValue = TelviVel.RecordInfo.RecordValueGateGraph;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 移动单个门
    /// </summary>
    class ModifyGateGraph : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        /// <summary>
        /// This is the upper bound on lasso points written for each side. Only the GT_Lasso branch
        /// uses it.
        /// </summary>
        private const int EXIST_STATISTIC_COUNT = 5;

        public override string GetDescriptionString()
        {
            string gateType = RecordInfoUtil.GetGateTypeString(m_recordKey.GateType, m_recordKey.IsComposeGate);
            string operateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            string oldGraph = string.Empty;
            string newGraph = string.Empty;
            //区分矩形和多边形门
            if (m_recordKey.GateType == GraphType.GT_Rectangle)
            {
                // The corners are written in the order (X,Y), (X+W,Y), (X+W,Y+H), (X,Y+H). For
                // example, X=10, Y=20, W=30, H=40 gives {X=10, Y=20} {X=40, Y=20} {X=40, Y=60}
                // {X=10, Y=60}. The same rule builds the new graph on the next line.
                oldGraph = string.Format("{0} {1} {2} {3}", new PointF(m_oldValue.MinBoundRectangle.X, m_oldValue.MinBoundRectangle.Y).ToString(), new PointF(m_oldValue.MinBoundRectangle.X + m_oldValue.MinBoundRectangle.Width, m_oldValue.MinBoundRectangle.Y).ToString(), new PointF(m_oldValue.MinBoundRectangle.X + m_oldValue.MinBoundRectangle.Width, m_oldValue.MinBoundRectangle.Y + m_oldValue.MinBoundRectangle.Height).ToString(), new PointF(m_oldValue.MinBoundRectangle.X, m_oldValue.MinBoundRectangle.Y + m_oldValue.MinBoundRectangle.Height).ToString());
                newGraph = string.Format("{0} {1} {2} {3}", new PointF(m_newValue.MinBoundRectangle.X, m_newValue.MinBoundRectangle.Y).ToString(), new PointF(m_newValue.MinBoundRectangle.X + m_newValue.MinBoundRectangle.Width, m_newValue.MinBoundRectangle.Y).ToString(), new PointF(m_newValue.MinBoundRectangle.X + m_newValue.MinBoundRectangle.Width, m_newValue.MinBoundRectangle.Y + m_newValue.MinBoundRectangle.Height).ToString(), new PointF(m_newValue.MinBoundRectangle.X, m_newValue.MinBoundRectangle.Y + m_newValue.MinBoundRectangle.Height).ToString());
            }
            else if (m_recordKey.GateType == GraphType.GT_Lasso)
            {//Lasso是不规则多边形，只显示前5个点。
                // The count is the smaller of 5 and the point count. With 12 points the first 5
                // are shown; with 3 points all 3 are shown; with 0 points the result is an empty
                // string.
                int count = EXIST_STATISTIC_COUNT;
                if (m_oldValue.OriginalPoints.Count < EXIST_STATISTIC_COUNT)
                {
                    count = m_oldValue.OriginalPoints.Count;
                }
                for (int pos = 0; pos < count; pos++)
                {
                    // A space goes before every point except the first, so the list has no leading
                    // or trailing blank.
                    if (pos > 0)
                    {
                        oldGraph += " ";
                    }
                    PointF point = m_oldValue.OriginalPoints[pos];
                    oldGraph += point.ToString();
                }
                // The count is reset and clamped again for the new value, because its point count
                // may differ from the old one.
                count = EXIST_STATISTIC_COUNT;
                if (m_newValue.OriginalPoints.Count < EXIST_STATISTIC_COUNT)
                {
                    count = m_newValue.OriginalPoints.Count;
                }
                for (int pos = 0; pos < count; pos++)
                {
                    if (pos > 0)
                    {
                        newGraph += " ";
                    }
                    PointF point = m_newValue.OriginalPoints[pos];
                    newGraph += point.ToString();
                }
            }
            else
            {
                // For gates that are neither rectangles nor lassos, every original point is
                // written with no limit, so a long polygon gives a long message.
                for (int pos = 0; pos < m_oldValue.OriginalPoints.Count; pos++)
                {
                    if (pos > 0)
                    {
                        oldGraph += " ";
                    }
                    PointF point = m_oldValue.OriginalPoints[pos];
                    oldGraph += point.ToString();
                }
                for (int pos = 0; pos < m_newValue.OriginalPoints.Count; pos++)
                {
                    if (pos > 0)
                    {
                        newGraph += " ";
                    }
                    PointF point = m_newValue.OriginalPoints[pos];
                    newGraph += point.ToString();
                }
            }
            string tubeName = m_recordKey.TubeName;
            // A null or empty tube name is replaced by the resource text for having no sample, so
            // that slot in the message is never blank.
            if (string.IsNullOrEmpty(tubeName))
            {
                tubeName = Properties.Resources.STRING_TEXT_NOSAMPLE;
            }
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYGATEGRAPH, gateType, m_recordKey.Name, tubeName, oldGraph, newGraph, operateMode);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYGATEGRAPH;
        }
    }
}
