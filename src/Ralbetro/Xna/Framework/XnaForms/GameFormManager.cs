/*
 * Wraps the form manager so that each shown form is logged by its type name when shown, and again
 * with its dialog result when it is disposed.
 */
using Ralbetro.IO.Logger;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Sound;

namespace Ralbetro.Xna.Framework.XnaForms
{
    /// <summary>
    /// ゲームのフォームマネージャー: 出したフォームと、その破棄をログに書く
    /// </summary>
    public class GameFormManager : FormManager
    {
        /// <summary>
        /// This logger serves both messages. The constructor stores it as given, so a null logger
        /// makes Show throw.
        /// </summary>
        private ILogger m_Logger;

        /// <summary>
        /// 効果音はフォームでは鳴らさないので、サウンドは受け取るだけ
        /// </summary>
        public GameFormManager(GraphicsManager inGraphics, MouseManager inMouse, SoundManager inSound, KeyboardManager inKeyboard, XInputManager inJoy, ILogger inLogger)
            : base(inGraphics, inMouse, inKeyboard, inJoy)
        {
            m_Logger = inLogger;
        }

        public override void Show(Form inForm)
        {
            m_Logger.Info("Form Show = {0}", inForm.GetType().Name);
            // The dispose handler is subscribed before the base shows the form, so the form's
            // disposal is logged with the result it closed with.
            inForm.AddDisposeEvent(OnDispose);
            base.Show(inForm);
        }

        private void OnDispose(Form inForm, FormDialogResult inResult)
        {
            m_Logger.Info("Form Dispose = {0} {1}", inForm.GetType().Name, inResult);
        }
    }
}
