namespace Ralbetro.Xna.Framework.XnaForms.Controls
{
    /// <summary>
    /// ListViewの並べ方
    /// </summary>
    public enum ListMode
    {
        /// <summary>
        /// 縦に一行ずつ
        /// </summary>
        ViewLine,
        /// <summary>
        /// 横に並べる
        /// </summary>
        Horizon,
    }
}
