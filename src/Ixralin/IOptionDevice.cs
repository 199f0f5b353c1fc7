using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.JoyStick;
using Ralbetro.Xna.Sound;
using Ixralin.Lib.File;
using Ixralin.DB;
using Ixralin.Game;
using Ixralin;

namespace Ixralin
{
    /// <summary>
    /// ゲームオプション画面からメインのデバイスにアクセスするときに使用するインターフェース
    /// </summary>
    public interface IOptionDevice
    {
        /// <summary>
        /// リスナー
        /// </summary>
        IxralinMain.Listener Listener();

        /// <summary>
        /// グローバルファイル
        /// </summary>
        GlobalFile Global();

        /// <summary>
        /// ロガー
        /// </summary>
        MyLogger Logger();

        /// <summary>
        /// Xィンプットマネージャ
        /// </summary>
        XInputManager XInput();

        /// <summary>
        /// キーボードハンドラ
        /// </summary>
        KeyboardManager Keyboard();

        /// <summary>
        /// マウスコントロール
        /// </summary>
        MouseManager Mouse();

        /// <summary>
        /// サウンドマネージャ  
        /// </summary>
        SoundManager Sound();

        /// <summary>
        /// DB
        /// </summary>
        IxralinDB DB();

        /// <summary>
        /// グラフィックマネージャ
        /// </summary>
        GraphicsManager Graphics();

        /// <summary>
        /// フォーム管理クラス
        /// </summary>
        FormManager Form();
    }
}
