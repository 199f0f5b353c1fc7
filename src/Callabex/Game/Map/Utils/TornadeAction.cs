/*
 * Moves a tornado in a straight line from the origin of a starting matrix toward an end point in a
 * random direction around the Y axis. Both points are fixed at construction. Each Action call
 * shifts the caller's position along that line by an amount scaled from the frame time against a
 * one-second interval. Once the one-second checker fires it returns null.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.IO.Time;
using Ralbetro.Maths;

namespace Callabex.Game.Map.Utils
{
    /// <summary>
    /// 竜巻の移動処理
    /// </summary>
    public class TornadeAction
    {
        static private readonly Vector3 START_POS = new Vector3( 0, 0, 0 );
        static private readonly Vector3 END_POS = new Vector3( 10, 10, 10 );
        static private readonly TimeSpan INTERVAL = new TimeSpan( 0, 0, 1 );

        private TimeOverChecker m_Over;
        private Matrix m_StartMatrix;
        private Vector3 m_StartPos;
        private Vector3 m_EndPos;

        /// <summary>
        /// 開始行列から始点と終点を決める
        /// </summary>
        /// <param name="inStartMatrix">開始行列</param>
        public TornadeAction( Matrix inStartMatrix )
        {
            m_StartMatrix = inStartMatrix;
            m_Over = new TimeOverChecker( INTERVAL );
            // Transforming the zero vector yields just the matrix's translation, that is the start
            // position.
            m_StartPos = Vector3.Transform( START_POS, inStartMatrix );
            m_EndPos = Vector3.Transform( GetEndTrans(), inStartMatrix );
        }

        /// <summary>
        /// ランダムな向きの終点を得る
        /// </summary>
        /// <returns>終点</returns>
        private Vector3 GetEndTrans()
        {
            MyRandom random = new MyRandom();
            // The angle is drawn with bounds of 0 and 2π radians; at 90° the rotation turns
            // (10,10,10) into (10,10,-10), so the height stays 10 and the horizontal reach stays
            // about 14.14.
            double angle = random.DoubleArray( 0.0f, MathHelper.ToRadians( 360.0f ) );
            Matrix rotation = Matrix.CreateRotationY( ( float )angle );
            return Vector3.Transform( END_POS, rotation );
        }

        /// <summary>
        /// 移動後の位置を求める
        /// </summary>
        /// <param name="inTime">更新間隔</param>
        /// <param name="inThisTrans">現在の位置</param>
        /// <returns>移動後の位置、時間切れならnull</returns>
        public Vector3? Action( TimeSpan inTime, Vector3 inThisTrans )
        {
            // null tells the caller the move has ended.
            if ( m_Over.Action( inTime ) )
                return null;

            // The step uses the whole start-to-end vector scaled by this amount, so the distance
            // covered depends on frame time, not on where the caller now stands.
            float amount = TimeSpanHelper.CalcAmaount( inTime, INTERVAL );
            Vector3 move = m_EndPos - m_StartPos;
            return inThisTrans + move * amount;
        }
    }
}
