using Microsoft.Xna.Framework.Input;

namespace Ralbetro.Xna.JoyStick
{
    /// <summary>
    /// パッドのボタン。○×は配置で対応させる(○ = 右 = B、× = 下 = A)
    /// </summary>
    public enum XButton
    {
        X = Buttons.X,
        Circle = Buttons.B,
        Batu = Buttons.A,
        Select = Buttons.Back,
        Start = Buttons.Start,
        TRIGGER_RIGHT = Buttons.RightTrigger,
    }
}
