/*
 * Assembles the ordered list of render modules for the map scene: a 3D section, then a 2D section,
 * each wrapped in profiler markers. The compass and event sprites are first rendered through their
 * own map creators. The scene is then drawn through either the cascaded-shadow path or the normal
 * path. The 2D section draws the creators' output back as sprites, and the list order encodes that
 * sequence.
 */
using System.Collections.Generic;
using Ixralin.Game.Map.Events;
using Ixralin.Game.Map.Item;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Map.Soldier;
using Ixralin.Lib.Shadow.Modules;
using DeferredCascadedShadowMaps;
using GameLib.Graphics.Modules;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.Light;
using Ralbetro.Xna.Graphics.MapCreator;
using Ralbetro.Xna.Graphics.Model2Ds;
using WindowsGame3;

namespace Ixralin.Game.Map
{
    public class ModuleBuilder
    {
        /// <summary>
        /// The 128 by 128 compass map is shown stretched to this 150 by 150 size at this screen
        /// position.
        /// </summary>
        public static readonly Vector2 MINI_SIZE = new Vector2(150, 150);
        public static readonly Vector2 MINI_POS = new Vector2(630, 480);

        private GameDevice m_Device;
        private EventManager m_Event;
        private ItemManager m_Item;
        private SoldierManager m_Soldier;
        private GroundHitter m_Hitter;
        private Compas m_Compas;

        public ModuleBuilder(
            GameDevice inDevice,
            EventManager inEvent,
            ItemManager inItem,
            GroundHitter inHitter,
            Compas inCompas,
            SoldierManager inSoldier)
        {
            m_Device = inDevice;
            m_Event = inEvent;
            m_Item = inItem;
            m_Soldier = inSoldier;
            m_Hitter = inHitter;
            m_Compas = inCompas;
        }

        public List<ModuleBase> Create()
        {
            BasicSunLight light = new BasicSunLight();
            DrawProfilerString profiler = m_Device.Profiler();

            DrawSpriteTexture miniMap = new DrawSpriteTexture();
            // An alpha of 68 out of 255 draws the minimap at roughly a quarter of full opacity.
            miniMap.SetColor(new Color(255, 255, 255, 68));
            miniMap.SetSize(MINI_SIZE);
            miniMap.SetPos(MINI_POS);

            var result = new List<ModuleBase>();
            var compasCreator = new RenderMapCreator(m_Device.Graphics(), 128, 128);
            // A wide, short map for the event strip, 800 by 32.
            var eventCreator = new RenderMapCreator(m_Device.Graphics(), 800, 32);
            result.Add(new BeginProfilerModule(profiler,"3D"));
            result.Add(new CompasSpriteCreator(m_Device,m_Hitter,m_Item,m_Soldier,m_Compas,compasCreator));
            // Clamp sampling is set only for the event sprite creator, and wrap sampling is
            // restored right after for the rest of the frame.
            result.Add(new ChangeSamplerStateModule(SamplerState.LinearClamp, 0));
            result.Add(new EventSpriteCreator( m_Event, eventCreator));
            result.Add(new ChangeSamplerStateModule(SamplerState.LinearWrap, 0));
            // Both branches set opaque blending, reset the render target with null and draw the
            // sky box. The shadow branch generates cascaded shadow maps before the target reset
            // and renders with them afterwards.
            if (m_Device.Global().ShadowShaderFlag)
            {
                result.Add(new ChangeBlendStateModule(BlendState.Opaque));
                result.Add(new GenerateCSMModule(m_Device.Graphics().Device()));
                result.Add(new RenderTargetModule(null));
                result.Add(new Lib.Shadow.Modules.SkyBoxModule());
                result.Add(new RenderCSMModule(m_Device.Graphics().Device()));
            }
            else
            {
                result.Add(new ChangeBlendStateModule(BlendState.Opaque));
                result.Add(new RenderTargetModule(null));
                result.Add(new Lib.Shadow.Modules.SkyBoxModule());
                result.Add(new NormalRenderModule());
            }
            if (m_Device.Global().LineShaderFlag)
            {
                result.Add(new LineModule());
            }
            // Particles, then 3D draws, then lens effects from the device batch, in that order.
            result.Add(new Module3D(m_Device.Batch().GetPerticles()));
            result.Add(new Module3D(m_Device.Batch().GetDraw3Ds()));
            result.Add(new Module3D(m_Device.Batch().GetLens()));
            result.Add(new EndProfilerModule(profiler));
            result.Add(new BeginProfilerModule(profiler, "2D"));
            // Pairs each sprite with the creator that filled it: the minimap shows the compass
            // map, and the event sprite shows the event map.
            result.Add(new MapRenderModule(miniMap, compasCreator));
            result.Add(new MapRenderModule(m_Event.GetSprite(), eventCreator));
            result.Add(new DrawModule2D(m_Device.Profiler()));
            result.Add(new CursorSpriteModule(m_Device.Graphics(),m_Device.Mouse()));
            result.Add(new Module2D());
            result.Add(new EndProfilerModule(profiler));
            return result;
        }
    }
}
