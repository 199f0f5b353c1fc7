/*
 * Game task registered at the BULLET_MOVE priority. Each time it runs, it moves every bullet held
 * by the bullet manager by the elapsed time and then calls the base task action.
 */
using System;
using Callabex.Game.Map.Bullet;
using Callabex.Game.Map.Tree.TreeStates;
namespace Callabex.Game.Map.Task
{
    using Callabex.Game.Map.Tree;

    public class BulletMoveTask : GameTaskObject
    {
        private BulletManager m_BulletManager;
        

        public BulletMoveTask(GameDevice inDevice, BulletManager inBullet)
            : base(inDevice,(int)GamePriority.BULLET_MOVE)
        {
           
            m_BulletManager = inBullet;
        }
        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            foreach (Map.Bullet.BulletObject bullet in m_BulletManager.Gets())
            {
                bullet.Move(inTime);
            }
            base.Action(inTime, inObject);
            
        }
    }
}
