/*
 * Creates the game's shared services in one place: database, shadow batch, form manager and
 * profiler, combined into a GameDevice. It also creates the task manager, whose root child is the
 * starting map. Each Action frame clears the device batch and profiler strings, then runs the task
 * tree inside a profiler "Update" section, so tasks fill the batch. Each Draw frame updates
 * graphics and lets the batch draw what was queued, passing the frame time scaled by the task
 * manager's time scale. The batch is cleared only at the start of Action, so Draw shows what the
 * most recent Action queued.
 */
using System;
using System.Collections.Generic;
using Ralbetro.Xna.Framework;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Sound;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.JoyStick;
using Ixralin.Game.Map;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Graphics.Template;
using Ralbetro.IO.Logger;
using Ralbetro.Xna.Framework.XnaForms;
using Ixralin.DB;
using Ralbetro.Xna.Asset;
using Ixralin.Lib;
using Ralbetro.IO.Device;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Framework.XnaForms.HaveControl;
using Ralbetro.IO.Time;
using Ixralin.Lib.Shadow;

namespace Ixralin.Game
{
    /// <summary>
    /// オブジェクトやマップなどを制御するマネージャー
    /// </summary>
    public class GameManager : SystemManagerBase
    {
        /// <summary>
        /// 戦闘チェック間隔
        /// </summary>
        static readonly TimeSpan BATTLE_CHECK_INTERVAL = new TimeSpan(0, 0, 0, 0, 500);

        /// <summary>
        /// テーブルサイズ
        /// </summary>
        const int TABLE_SIZE = 12;


        /// <summary>
        /// 定義ファイル
        /// </summary>
        const string DEFINE_FILE = "XML/Define";

        /// <summary>
        /// ランダム
        /// </summary>
        Random m_Random;

        /// <summary>
        /// タスク管理者
        /// </summary>
        GameTaskManager m_TaskManager;

        /// <summary>
        /// マップオブジェクト
        /// </summary>
        List<Map.MapObject> m_MapObjects;

        /// <summary>
        /// このマップオブジェクト
        /// </summary>
        Map.MapObject m_ThisMap;


        /// <summary>
        /// Shared by every task; built in the constructor and passed to the task manager on each
        /// Action.
        /// </summary>
        GameDevice m_Device;
        /// <summary>
        /// ゲームマネージャ
        /// </summary>
        /// <param name="inDevice">デバイス状態</param>
        /// <param name="inStartMapID">スタートID</param>
        public GameManager(IxralinDevice inDevice,
            int inSlotNumber,
            int inStartMapID, bool inChutorial, ActionListener inListener) : base(inDevice.Core())
        {
            // ランダムの初期化
            m_Random = new Random(19830914);

            // 2Dデバッグ
            DrawProfilerString profiler = new DrawProfilerString(inDevice.Graphics(), "Font/Small");

            // マップの作成
            IxralinDB db = new IxralinDB(inDevice.Graphics());

            // シャドウバッチ
            ShadowBatch shadow = new ShadowBatch(inDevice.Core().GetContentManager(), inDevice.Graphics());

            // Shares the graphics manager with the other services built in the constructor before
            // they are bundled into the GameDevice.
            GameFormManager form = new GameFormManager(inDevice.Graphics());

            // スタートのマップ
            m_Device = new GameDevice(inDevice, db, form, profiler, shadow);
            // The task manager needs the finished GameDevice, so it is created after it.
            m_TaskManager = new GameTaskManager(m_Device);
            m_MapObjects = new List<Map.MapObject>();
            // The starting map ID comes from the config's StartGameMapID, and the map is given the
            // listener and the task manager.
            m_ThisMap = new Map.MapObject(m_Device, db.GetConfig().StartGameMapID, inListener, m_TaskManager);
            // The map becomes a root child, so it runs whenever m_TaskManager.Action runs.
            m_TaskManager.AddRootChild(m_ThisMap);


            // Whether the profiler is used is taken from the config's current mode.
            profiler.SetIsUse(db.GetConfig().GetThisMode().IsProfiler);

            // Music and sound-effect volumes are both set from the config's current mode at
            // startup.
            m_Device.Sound().SetMainVolume(db.GetConfig().GetThisMode().BGMVolume);
            m_Device.Sound().SetSEVolume(db.GetConfig().GetThisMode().SEVolume);
        }

        public MapObject GetThisMap()
        {
            return m_ThisMap;
        }


        /// <summary>
        /// 破棄処理
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// 処理
        /// </summary>
        /// <param name="inTime"></param>
        /// <param name="key"></param>
        /// <param name="inMouse"></param>
        /// <param name="inGraphics"></param>
        /// <param name="inSoundMr"></param>
        /// <param name="inJoy"></param>
        public override void Action(TimeSpan inTime, KeyboardManager key, MouseManager inMouse, GraphicsManager inGraphics, SoundManager inSoundMr, XInputManager inJoy)
        {
            // ログ
            m_Device.Logger().Info("Action Call");


            // The base Action runs before the batch is cleared and before the tasks run.
            base.Action(inTime, key, inMouse, inGraphics, inSoundMr, inJoy);

            // バッチのクリア
            m_Device.Batch().Clear();

            // デバッグとりだしストリング消去
            m_Device.Profiler().ClearString();

            // This Begin is paired with the End after the task update, so the "Update" section
            // measures only m_TaskManager.Action.
            m_Device.Profiler().Begin("Update");

            // Tasks run here and may queue drawables into the device batch cleared just above.
            m_TaskManager.Action(inTime, m_Device);

            // 終わった
            m_Device.Profiler().End();


            // ログ
            m_Device.Logger().Info("Action Exit");
        }


        /// <summary>
        /// 描画処理
        /// </summary>
        public override void Draw(TimeSpan inTime, KeyboardManager key,
            MouseManager inMouse, GraphicsManager inGraphics, SoundManager inSoundMr, XInputManager inXInput)
        {
            // ログ
            m_Device.Logger().Info("Draw Call");

            // プロフィラーを描画する
            m_Device.Profiler().Begin("Draw");


            // グラフィック情報を更新
            inGraphics.DrawUpdate();

            // 描画
            m_Device.Batch().Action(inGraphics, inTime.Scale(m_TaskManager.GetTimeScale()));

            // プロフィラーを描画終了する
            m_Device.Profiler().End();
            // Called only after the "Draw" section has ended.
            m_Device.Profiler().Create();


            // ログ
            m_Device.Logger().Info("Draw Exit");
        }
    }
}
