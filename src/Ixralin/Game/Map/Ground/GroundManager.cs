using System;
using System.Diagnostics;
using System.Collections.ObjectModel;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Ixralin.Game.Map.WeatherEvents;
using Ixralin.Lib.Asset.Map;

namespace Ixralin.Game.Map.Ground
{
    // 背景管理
    public class GroundManager : ManagerBase<GroundBase>
    {
        #region メンバ
        private GravityCreator m_Creator;

        private SukList<GroundBase> m_Grounds;

        private WeatherEventManager m_Wether;
        #endregion

        #region 制御
        public GroundManager(GameDevice inInit, WeatherEventManager inWether, GravityCreator inCreator)
            : base(inInit, 1)
        {
            m_Creator = inCreator;
            m_Grounds = new SukList<GroundBase>();
            m_Wether = inWether;
        }

        // 管理に追加
        public void Add(BackGroundInMapXML inXML)
        {
            var ground = CreateBack(inXML);
            m_Grounds.Add(ground);
            AddChildTask(ground);
        }

        // 背景の作成
        private GroundBase CreateBack(BackGroundInMapXML inBack)
        {
            switch (inBack.BackType)
            {
                case BackgroundType.FIRE:
                    return new FireMountain(Init(), m_Creator, m_Wether, inBack);

                case BackgroundType.NORMAL:
                    return new NormalBackground(Init(), m_Creator, inBack);

                case BackgroundType.ICE:
                    return new IceGround(Init(), m_Creator, inBack);

                default:
#if DEBUG
                    Trace.Fail("どっちでもない");
#endif
                    throw new Exception();
            }
        }

        // クローンを得る
        public override ReadOnlyCollection<GroundBase> Gets()
        {
            return m_Grounds.Gets();
        }
        #endregion
    }
}
