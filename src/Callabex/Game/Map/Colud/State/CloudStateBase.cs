/*
 * Base for cloud states. IsInit stays true from construction until OnCreate runs, which lets a
 * caller run setup once. Overrides of OnCreate must call the base method, or the flag never
 * clears.
 */
using System;
using Callabex.Game.Map.Weather;

namespace Callabex.Game.Map.Colud.State
{
    public abstract class CloudStateBase
    {
        private bool m_init;

        public abstract void Action(TimeSpan inTime, Cloud.CloudObject inCloud, WetherManager inWether);

        public CloudStateBase()
        {
            m_init = true;
        }

        public bool IsInit()
        {
            return m_init;
        }

        public virtual void OnCreate(Cloud.CloudObject inCloud, WetherManager inWether)
        {
            m_init = false;
        }
    }

}
