/*
 * Keeps the map's bullet objects. Each new bullet is built with the device and the GroundHitter
 * given at construction, registered with the base manager, and returned so the caller can keep
 * hold of it.
 */
using Microsoft.Xna.Framework;

namespace Callabex.Game.Map.Bullet
{
    public class BulletManager : ManagerBase<BulletObject>
    {
        /// <summary>
        /// クリエ―タ
        /// </summary>
        private GroundHitter m_Creator;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inInit"></param>
        /// <param name="inCreator"></param>
        public BulletManager(GameDevice inInit , GroundHitter inCreator)
            : base(inInit , 1 )
        {
            this.m_Creator = inCreator;
        }

        /// <summary>
        /// 弾を足す
        /// </summary>
        /// <param name="inTrans"></param>
        /// <param name="inDir"></param>
        public BulletObject AddObject(Vector3 inTrans, Vector3 inDir)
        {
            // Every bullet receives the same shared hitter stored by the constructor.
            BulletObject bullet = new BulletObject(this.Device() , m_Creator ,  inTrans, inDir);
            this.AddObject(bullet);
            return bullet;
        }
    }
}
