/*
 * Collects one frame of 3D draw objects, particle models and lens flares into lists, then runs an
 * ordered list of drawing modules over them. Callers fill the lists with the Add overloads, call
 * Action once per frame, and call Clear before the next frame. Each module receives the batch
 * itself and reads the lists through the getters, which return the live lists rather than copies.
 * Clear leaves the module list alone, so modules stay across frames until ClearModules is called.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Model3Ds.Flare;
using Ralbetro.Xna.Graphics.Model3Ds.Perticle;

namespace Callabex.Lib.Shadow
{
    /// <summary>
    /// ゲーム画面のバッチ: 1フレーム分の2D・3D描画物を集め、描画工程(モジュール)を足した順に実行する
    /// </summary>
    public class ShadowBatch : GraphicsBatchBase
    {
        /// <summary>
        /// モデルを描くエフェクトの種類
        /// </summary>
        public enum MyEffectType
        {
            RENDER_TARGET,
        }

        private List<IDraw3D> m_Draw3Ds = new List<IDraw3D>();
        private List<DrawPerticleModel> m_Perticles = new List<DrawPerticleModel>();
        private List<DrawFlareBase> m_Lens = new List<DrawFlareBase>();
        private List<ModuleBase> m_Modules = new List<ModuleBase>();
        private Vector3 m_LightAt;
        private Vector3 m_LightEye;
        private MyEffectType m_EffectType;

        public ShadowBatch(ContentManager inContent, GraphicsManager inGraphics)
        {
        }

        public void Add(IDraw3D inDraw)
        {
            m_Draw3Ds.Add(inDraw);
        }

        public void Add(DrawPerticleModel inDraw)
        {
            m_Perticles.Add(inDraw);
        }

        public void Add(DrawFlareBase inDraw)
        {
            m_Lens.Add(inDraw);
        }

        /// <summary>
        /// 描画物を全部消す (一覧そのものは残すので、モジュールが持つ一覧も空になる)
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            m_Draw3Ds.Clear();
            m_Perticles.Clear();
            m_Lens.Clear();
        }

        public List<IDraw3D> GetDraw3Ds()
        {
            // Returns the same list instance each time, so a module holding it sees later Add and
            // Clear calls.
            return m_Draw3Ds;
        }

        public List<DrawPerticleModel> GetPerticles()
        {
            return m_Perticles;
        }

        /// <summary>
        /// レンズフレア
        /// </summary>
        public List<DrawFlareBase> GetLens()
        {
            return m_Lens;
        }

        public void ClearModules()
        {
            m_Modules.Clear();
        }

        /// <summary>
        /// Nothing checks for duplicates, so passing the same modules twice without ClearModules in
        /// between makes each one run twice per Action.
        /// </summary>
        public void AddModules(List<ModuleBase> inModules)
        {
            m_Modules.AddRange(inModules);
        }

        /// <summary>
        /// 影を落とす光の注視点
        /// </summary>
        public void SetLightAt(Vector3 inAt)
        {
            m_LightAt = inAt;
        }

        /// <summary>
        /// 影を落とす光の位置
        /// </summary>
        public void SetLightEye(Vector3 inEye)
        {
            m_LightEye = inEye;
        }

        public void SetMyEffectType(MyEffectType inType)
        {
            m_EffectType = inType;
        }

        /// <summary>
        /// モジュールを足した順に実行する (2D描画物とカーソルはそのモジュールが描く)
        /// </summary>
        public override void Action(GraphicsManager inGraphics, TimeSpan inTime)
        {
            // Modules run in the order they were added. Adding or clearing modules from inside a
            // module's Action changes the list being enumerated and throws
            // InvalidOperationException.
            foreach (ModuleBase module in m_Modules)
            {
                module.Action(inGraphics, this, inTime);
            }
        }
    }
}
