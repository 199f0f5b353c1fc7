/*
 * Each frame, takes the form manager's 2D draw objects, computed from the current mouse and
 * graphics state, and adds them to the shared batch at the GAME_FORM_DRAW priority.
 */
using System;

using Callabex.Game;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Designe.Task;
using Ralbetro.IO.Logger;
using Ralbetro.Xna.Graphics.Model2Ds;

namespace Callabex.Game.Map.Task {
  /// <summary>
  /// フォームの描画クラスです
  /// </summary>
  public class GameFormDrawTask : GameTaskObject {
    FormManager m_FormManager;
    /// <summary>
    /// GameFormDrawTask
    /// </summary>
    /// <param name="inInit">ゲームデバイス</param>
    public GameFormDrawTask(GameDevice inInit)
      : base(inInit, (int)GamePriority.GAME_FORM_DRAW) {
      // The form manager is fetched once here; the device passed to Action supplies the mouse,
      // graphics and batch for each frame.
      m_FormManager = inInit.Form();
    }

    /// <summary>
    /// 自分のActionです
    /// </summary>
    /// <param name="inTimeSpan">現在時刻</param>
    /// <param name="inLap">描画デバイス</param>
    public override void Action(TimeSpan inTimeSpan, GameDevice inLap) {
      foreach (Draw2DBase d in m_FormManager.Draw(inLap.Mouse(), inLap.Graphics())) {
        inLap.Batch().Add(d);
      }
    }
  }
}
