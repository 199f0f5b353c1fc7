using Ralbetro.Xna.Framework.XnaForms.Controls;

namespace Ralbetro.Xna.Framework.XnaForms.Event
{
    /// <summary>
    /// コントロールのイベントを受け取るリスナー
    /// </summary>
    public delegate void ActionListener(Control inControl, ControlEvent inEvent);
}
