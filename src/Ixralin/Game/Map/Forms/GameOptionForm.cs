/*
 * In-game options dialog. After the shared option handling runs, it replaces the graphics batch
 * modules with a fresh set from its builder.
 */
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics;

namespace Ixralin.Game.Map.Forms
{
    public class GameOptionForm: OptionFormBase
    {
        private ModuleBuilder m_Builder;
        private GameDevice m_Device;

        public GameOptionForm(ModuleBuilder inBuilder, GameDevice inDevice)
            :base(inDevice)
        {
            m_Device = inDevice;
            m_Builder = inBuilder;
        }

        protected override void OnDispose(Ralbetro.Xna.Framework.XnaForms.Form inDispose,
            Ralbetro.Xna.Framework.XnaForms.Form.DialogResult inResult)
        {
            // The base runs first, so the flags are written to the global settings before the
            // modules are rebuilt. On cancel the base returns early, but the rebuild here still
            // runs.
            base.OnDispose(inDispose, inResult);
            m_Device.Batch().ClearModules();
            m_Device.Batch().AddModules(m_Builder.Create());
        }
    }
}
