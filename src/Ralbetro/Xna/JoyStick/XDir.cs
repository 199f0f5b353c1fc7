namespace Ralbetro.Xna.JoyStick
{
    /// <summary>
    /// スティック
    /// </summary>
    public enum XDir
    {
        Left,
        Right,
    }
}
