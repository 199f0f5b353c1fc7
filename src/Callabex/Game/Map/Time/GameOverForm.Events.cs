/*
 * Handles the game-over form's two buttons. Continue sends a new-game event and cancel sends a
 * title event, both through the GameDevice kept by the constructor.
 */
using Callabex.Listner;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;

namespace Callabex.Game.Map.Time
{
    /// <summary>
    /// ゲームオーバーのボタン
    /// </summary>
    public partial class GameOverForm
    {
        private GameDevice m_Device;

        public GameOverForm(GameDevice inDevice)
            : this(inDevice.Graphics())
        {
            // Set after the graphics-only constructor has run; both handlers send through it.
            m_Device = inDevice;
        }

        // ニューゲーム
        private void OnClickContinue(Control inControl, ControlEvent inEvent)
        {
            m_Device.IxralinMainListener(new IxralinEventGame());
        }

        // タイトルへ戻る
        private void OnClickCancel(Control inControl, ControlEvent inEvent)
        {
            m_Device.IxralinMainListener(new IxralinEventTitle());
        }
    }
}
