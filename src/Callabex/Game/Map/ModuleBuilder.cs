/*
 * Assembles the ordered list of render modules for the map scene. Create wraps the 3D part and the
 * 2D part each in a begin/end profiler pair. It chooses between a cascaded-shadow path and a plain
 * render path from the global shadow flag, and adds a line module only when the line flag is set.
 * It then appends the particle, 3D-draw and lens batches, followed by the minimap, 2D drawing,
 * cursor and 2D modules. A module's place in the list is the order it is added, so moving an Add
 * changes where its state change or drawing happens relative to the others.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.Xna;
using Callabex.Game.Map.Camera;
using Callabex.Game.Map.Soldier.AI;
using Ralbetro.Xna.Graphics.Light;
using Ralbetro.Xna.Graphics.Model3Ds;
namespace Callabex.Game.Map
{
    using Ralbetro.Xna.Graphics.Batch;
    using Model3DS = Ralbetro.Xna.Graphics.Model3Ds.Model3DBase;
    using System.IO.IsolatedStorage;
    using Ralbetro.Xna.Graphics.Model3Ds;
    using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
    using Ralbetro.Xna.Graphics.MapCreator;
    using Callabex.Lib.Shadow.Modules;
    using Callabex.Lib.Asset;
    using Microsoft.Xna.Framework.Content;
    using Ralbetro.Xna.Graphics.Model2Ds;
    using Ralbetro.Xna.Framework.XnaForms.Controls;
    using Ralbetro.Maths;
    using Microsoft.Xna.Framework.Graphics;
    using Callabex.Lib.Shadow;
    using Callabex.Game.Map.Soldier;
    using Callabex.Game.Map.Item;

    public class ModuleBuilder
    {
        /// <summary>
        /// The minimap occupies 150 by 150 pixels with its top-left corner at (630, 480), so it
        /// reaches to (780, 630).
        /// </summary>
        public readonly static Vector2 MINI_SIZE = new Vector2(150, 150);
        public readonly static Vector2 MINI_POS = new Vector2(630, 480);

        private GameDevice m_Device;
        private SoldierManager m_Soldier;
        private GroundHitter m_Hitter;
        private Callabex.Game.Map.Planet.Compas m_Compas;


        public ModuleBuilder(GameDevice inDevice, GroundHitter inHitter, Callabex.Game.Map.Planet.Compas inCompas, SoldierManager inSoldier)
        {
            m_Device = inDevice;
            m_Soldier = inSoldier;
            m_Hitter = inHitter;
            m_Compas = inCompas;
        }
        /// <summary>
        /// Builds a new list and new module instances on each call, so two calls share no modules.
        /// </summary>
        public List<ModuleBase> Create()
        {
            List<ModuleBase> result = new List<ModuleBase>();
            BasicSunLight sunLight = new BasicSunLight();
            DrawProfilerString profiler = m_Device.Profiler();

            DrawSpriteTexture mini = new DrawSpriteTexture();
            // White at alpha 68 out of 255, about 27 percent opaque, so the scene behind the
            // minimap shows through.
            mini.SetColor(new Color(255, 255, 255, 68));
            mini.SetSize(MINI_SIZE);
            mini.SetPos(MINI_POS);
            RenderMapCreator mapLarge = new RenderMapCreator(m_Device.Graphics(), 128, 128);
            RenderMapCreator mapMini = new RenderMapCreator(m_Device.Graphics(), 800,32);
            // Begin and end profiler modules must stay paired; the "3D" section is closed before
            // the "2D" section opens.
            result.Add(new BeginProfilerModule(profiler, "3D"));
            // Both sampler changes target slot 0, and the wrap state is added after the clamp
            // state.
            result.Add(new ChangeSamplerStateModule(SamplerState.LinearClamp, 0));
            result.Add(new ChangeSamplerStateModule(SamplerState.LinearWrap, 0));
            // In the shadow path, cascaded shadow maps are generated first, ahead of the
            // render-target module, sky box and shadow-aware scene render that use them.
            if (m_Device.Global().ShadowShaderFlag)
            {
                
                result.Add(new ChangeBlendStateModule(BlendState.Opaque));
                result.Add(new DeferredCascadedShadowMaps.GenerateCSMModule(m_Device.Graphics().Device()));
                result.Add(new RenderTargetModule(null));
                result.Add(new SkyBoxModule());
                result.Add(new WindowsGame3.RenderCSMModule(m_Device.Graphics().Device()));
            }
            else
            {

                result.Add(new ChangeBlendStateModule(BlendState.Opaque));
                result.Add(new RenderTargetModule(null));
                result.Add(new SkyBoxModule());
                result.Add(new NormalRenderModule( ));
            }
            if (m_Device.Global().LineShaderFlag)
            {
                result.Add(new LineModule());
            }

            // Three batches from the device are rendered as 3D modules in this order: particles,
            // general 3D draws, lens.
            result.Add(new Module3D(m_Device.Batch().GetPerticles()));
            result.Add(new Module3D(m_Device.Batch().GetDraw3Ds()));
            result.Add(new Module3D(m_Device.Batch().GetLens()));


            result.Add(new EndProfilerModule(profiler));
            result.Add(new BeginProfilerModule(profiler, "2D"));
            // The minimap sprite is paired with the 128 by 128 render-map creator.
            result.Add(new MapRenderModule(mini, mapLarge));

            result.Add(new DrawModule2D(m_Device.Profiler()));
            result.Add(new CursorSpriteModule(m_Device.Graphics(), m_Device.Mouse()));
            result.Add(new Module2D( ));
            result.Add(new EndProfilerModule(profiler));
            return result;
        }
    }
}
