/*
 * Runs the title screen. The constructor builds the form manager, the database, a graphics batch
 * and the TitleDevice that bundles them. It then shows the title form, starts the title music at
 * the configured volumes and registers an action task and a draw task. Each frame, Action clears
 * the batch and runs the task tree, and Draw then renders what was batched. The navigation methods
 * leave the title by sending game or exit events to the device's main listener.
 */
using System;
using Callabex;
using Callabex.Title.Task;
using Callabex.DB;
using Callabex.Lib.File;
using Ralbetro.Xna.Framework.XnaForms;

namespace Callabex.Title {
  /// <summary>
  /// タイトルマネージャークラスです
  /// </summary>
  public class TitleManager : Ralbetro.Xna.Framework.SystemManagerBase {
    private const string MAIN_SOUND = "Song/Title";
    private const string SKIN = "Skin/";

    private Forms.TitleForm m_TitleForm;
    private FormManager m_FormManager;
    private Ralbetro.Xna.Graphics.Batch.GraphicsBatchBase m_ShadowManager;
    private TitleTaskManager m_TaskManager;
    private TitleDevice m_Device;

    private IxralinDB m_DB;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public TitleManager(IxralinDevice inDevice) : base(inDevice.Core()) {
      m_TaskManager = new TitleTaskManager();

      // The form manager and task manager must exist before the TitleDevice that is built from
      // them, and the device must exist before the TitleForm that receives it.
      m_FormManager = new GameFormManager(inDevice.Graphics(), inDevice.Mouse(), inDevice.Sound(), inDevice.Keyboard(), inDevice.XInput(), inDevice.Logger());
      
      m_FormManager.SetLogicMode( true );
      
      // The database is created here and shared through the device and GetGameDB; its config
      // supplies the volumes below.
      m_DB = new IxralinDB(inDevice.Graphics());

      GraphicsBatchCreator creator = new GraphicsBatchCreator();
      m_ShadowManager = creator.Create(inDevice.Graphics(),inDevice.Mouse());
      m_Device = new TitleDevice(inDevice, m_ShadowManager, m_TaskManager ,m_FormManager, m_DB);

      m_TitleForm = new Forms.TitleForm(this, m_FormManager,m_Device);

      m_FormManager.ShowDesktopForm(m_TitleForm);

      // Volumes are set before PlayMainSound, so the title song starts at the configured levels.
      inDevice.Sound().SetMainVolume(m_DB.GetConfig().GetThisMode().BGMVolume);
      inDevice.Sound().SetSEVolume(m_DB.GetConfig().GetThisMode().SEVolume);
      inDevice.Sound().PlayMainSound(MAIN_SOUND);

      //アクションを追加
      m_TaskManager.AddRootChild(new TitleAction(m_FormManager));
      //描画アクションを追加
      m_TaskManager.AddRootChild(new TitleDraw(m_Device, m_FormManager));
    }

    /// <summary>
    /// アクションを実行します
    /// </summary>
    /// <param name="inTime">現在時刻</param>
    /// <param name="key">キーボード</param>
    /// <param name="inMouse">マウス</param>
    /// <param name="inGraphics">グラフィックス</param>
    /// <param name="inSoundMr">サウンド</param>
    /// <param name="inXInput">JoyStick</param>
    public override void Action(TimeSpan inTime, Ralbetro.Xna.Keyboards.KeyboardManager key, Ralbetro.Xna.Mouses.MouseManager inMouse, Ralbetro.Xna.Graphics.GraphicsManager inGraphics, Ralbetro.Xna.Sound.SoundManager inSoundMr, Ralbetro.Xna.JoyStick.XInputManager inXInput) {
      m_Device.Logger().Info("Action Call");
      
      // Clearing first means that Draw renders only what this frame's tasks add.
      m_ShadowManager.Clear();

      base.Action(inTime, key, inMouse, inGraphics, inSoundMr, inXInput);
      // Runs the registered task tree, TitleAction and TitleDraw, with the title device.
      m_TaskManager.Action(inTime, m_Device);

      m_Device.Logger().Info("Action Exit");


    }

    /// <summary>
    /// フォームマネージャー
    /// </summary>
    public FormManager GetFormManager() {
      return m_FormManager;
    }

    /// <summary>
    /// 新たにゲームを始める
    /// </summary>
    public void GotoNewGame() {
      // Sends a game-start event to the main listener; GotoLoadGame ends up here too.
      m_Device.IxralinMainListener(new Callabex.Listner.IxralinEventGame());
    }

    /// <summary>
    /// データベース
    /// </summary>
    /// <returns>データベース</returns>
    public void GotoLoadGame(int inSlotNumber) {
      // The slot is chosen on the title; the game starts through the same event as a new game.
      GotoNewGame();
    }

    /// <summary>
    /// Returns the same database instance that the constructor created and passed to the
    /// TitleDevice.
    /// </summary>
    public IxralinDB GetGameDB() {
      return m_DB;
    }

    public void Exit() {
      // Sends an exit event to the main listener.
      m_Device.IxralinMainListener(new Callabex.Listner.IxralinEventExit());
    }

    /// <summary>
    /// 描画を実行します
    /// </summary>
    public override void Draw(TimeSpan inTime, Ralbetro.Xna.Keyboards.KeyboardManager key, Ralbetro.Xna.Mouses.MouseManager inMouse, Ralbetro.Xna.Graphics.GraphicsManager inGraphics, Ralbetro.Xna.Sound.SoundManager inSoundMr, Ralbetro.Xna.JoyStick.XInputManager inJoy) {
      m_Device.Logger().Info("Draw Call");
      
      //描画作業終了
      inGraphics.DrawUpdate();
      // Processes the items collected in the batch since the Clear in Action.
      m_ShadowManager.Action(inGraphics, inTime);
      
      m_Device.Logger().Info("Draw Exit");


    }

    public override void Dispose() {
    }
  }
}
