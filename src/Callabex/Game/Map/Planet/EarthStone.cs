/*
 * One floating stone of the ring around the earth. The owner places it with SetTrans. Each frame
 * Action rebuilds the world matrix from StoneMatrix, using the elapsed time and the earth centre
 * from the IGravity source. It then queues the shadow model into the device batch.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Callabex.Lib.Maths;
using Callabex.Lib.Shadow.Objects;

namespace Callabex.Game.Map.Planet
{
    /// <summary>
    /// 宇宙に浮遊する石のドーナツ
    /// </summary>
	public class EarthStone : GameTaskObject
	{
        /// <summary>
        /// 浮遊する石のモデル名
        /// </summary>
        const string STONE_MODEL = @"StaticModel/Object/Stone2";

        /// <summary>
        /// Applied to the matrix at the start of every Action, so changing it here changes every
        /// stone.
        /// </summary>
        private static Vector3 SCALE = new Vector3(5,5,5);

        DrawShadowStatic m_Static;
        StoneMatrix m_Sphere;

        IGravity m_Creator;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inInit">Graphicsクラス</param>
        /// <param name="inCreator">重力計算機</param>
        public EarthStone(GameDevice inInit, IGravity inCreator)
            :base(inInit,1)
        {
            m_Sphere = new StoneMatrix();
            m_Creator = inCreator;
            m_Static = new DrawShadowStatic(inInit.Graphics(),STONE_MODEL);
        }



        /// <summary>
        /// 移動座標
        /// </summary>
        /// <param name="inTrans"></param>
        public void SetTrans(Vector3 inTrans)
        {
            // This only stores the position in the matrix builder, and it shows on screen after
            // the next Action builds the matrix.
            m_Sphere.SetTrans(inTrans);
        }

        /// <summary>
        /// メイン
        /// </summary>
        /// <param name="inTime">計算スパン</param>
        /// <param name="inObject">ゲームデバイス</param>
        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            base.Action(inTime, inObject);
            m_Sphere.SetScale(SCALE);
            
            // Create receives both the elapsed time and the current earth centre, so the drawn
            // placement depends on both each frame.
            m_Static.SetWorldMatrix(m_Sphere.Create(inTime,m_Creator.GetEarthCenter()));
            inObject.Batch().Add(m_Static);
        }
	}
}
