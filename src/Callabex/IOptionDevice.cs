/*
 * Gathers into one interface the services a game object uses: input, sound, graphics, forms,
 * logging, a global file and a database. It also adds an entry point that passes an
 * IxralinEventBase to a main listener.
 */
using Ralbetro.Xna.Graphics;
using Ralbetro.IO;
using Ralbetro.Xna.Sound;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Callabex.Lib.File;
using Ralbetro.Xna.JoyStick;
using Callabex.DB;

namespace Callabex
{
    public interface IOptionDevice
    {
        void IxralinMainListener(Listner.IxralinEventBase inEvent);

        GlobalFile Global();
        MyLogger Logger();

        XInputManager XInput();
        KeyboardManager Keyboard();
        MouseManager Mouse();
        SoundManager Sound();

        IxralinDB DB();
        GraphicsManager Graphics();
        Ralbetro.Xna.Framework.XnaForms.FormManager Form();
    }
}
