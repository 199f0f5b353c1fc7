using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Framework.XnaForms.Controls;

namespace Arc.Game.Forms.Mission
{
    /// <summary>
    /// ミッションのコントロールのベースクラス
    /// </summary>
    public abstract class MissionControlBase : GroupControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inFormManager"></param>
        public MissionControlBase(GraphicsManager inFormManager)
            : base(inFormManager)
        {
        }

        /// <summary>
        /// 表示する文字列を更新する
        /// </summary>
        public abstract void UpdateString();
    }
}
