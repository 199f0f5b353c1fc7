namespace Ralbetro.Xna
{
    /// <summary>
    /// XNAのリソースを扱うマネージャー
    /// </summary>
    public interface IXnaManager
    {
        /// <summary>
        /// コンテンツを読み込む
        /// </summary>
        void LoadContents();

        /// <summary>
        /// 1フレームに1度の更新
        /// </summary>
        void Update();
    }
}
