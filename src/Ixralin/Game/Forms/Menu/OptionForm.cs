/*
 * Builds the in-game options window inside a 640x400 form: a "Volume" label with a horizontal
 * track bar, a "Clip" check box and an OK button, each at a fixed offset. Moving the track bar
 * sets the main sound volume to the bar's fraction of its maximum. Toggling the check box switches
 * mouse clipping to the window, and OK disposes the form. Both settings are applied through the
 * ControlEvent passed to each handler, not through fields of this form.
 */
using Microsoft.Xna.Framework;

using Ralbetro.Maths;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Framework.XnaForms.Map;

using Ixralin.Game.Events.Windows;
using Ixralin.Game.Map;

namespace Ixralin.Game.Forms.Menu
{
    // オプションフォーム
    public class OptionForm : Form
    {
        #region メンバ
        private const string FONT = "Font/Middle";

        // ウインドウサイズ
        private static readonly Vector2 WINDOW_SIZE = new Vector2(640, 400);
        private static readonly Vector2 WINDOW_POS = new Vector2(120, 120);

        // 各メニュアイテムとの距離
        private readonly Vector2 OK_POS = new Vector2(240, 350);
        /// <summary>
        /// The label and track bar of the volume row share y 40, with the label at x 160 and the
        /// bar at x 320.
        /// </summary>
        private readonly Vector2 SOUND_LABEL_POS = new Vector2(160, 40);
        private readonly Vector2 SOUND_TRACK_POS = new Vector2(320, 40);
        private readonly Vector2 SPEED_LABEL_POS = new Vector2(160, 120);
        private readonly Vector2 SPEED_TRACK_POS = new Vector2(320, 120);
        private readonly Vector2 TRACK_SIZE = new Vector2(240, 20);
        private readonly Vector2 CLIP_POS = new Vector2(300, 160);

        // 各メニューアイテム
        private Button m_OKLabel;
        private Label m_SoundLabel;

        private MapObject m_MapObject;
        private UserTrackBar m_SoundTrack;

        private CheckBox m_CheckBox;

        #endregion

        #region 制御
        // コンストラクタ
        public OptionForm(GraphicsManager inGraphics, MapObject inMapObject)
            : base(inGraphics)
        {
            m_MapObject = inMapObject;

            m_SoundLabel = new Label(inGraphics, FONT);
            m_SoundLabel.SetPos(SOUND_LABEL_POS);
            m_SoundLabel.SetText("Volume");
            Controls.Add(m_SoundLabel);

            m_SoundTrack = new UserTrackBar(inGraphics, TRACK_SIZE);
            m_SoundTrack.SetHorizonFlag(true);
            m_SoundTrack.SetPos(SOUND_TRACK_POS);
            // The bar starts at its maximum because ToTrackIndex returns GetMax() times 1.
            // OnChangeVolume is hooked only after this value is set.
            m_SoundTrack.SetValue(ToTrackIndex(m_SoundTrack));
            m_SoundTrack.AddChangeValueEvent(OnChangeVolume);
            Controls.Add(m_SoundTrack);

            m_CheckBox = new CheckBox(inGraphics);
            m_CheckBox.SetPos(CLIP_POS);
            m_CheckBox.SetText("Clip");
            m_CheckBox.GetSelectChangeEvents().Add(OnClipChange);
            this.Controls.Add(m_CheckBox);

            m_OKLabel = new Button(inGraphics);
            m_OKLabel.SetPos(OK_POS);
            m_OKLabel.SetText("OK");
            m_OKLabel.GetLeftClickEvents().Add(OnOKClick);
            Controls.Add(m_OKLabel);

            SetSize(WINDOW_SIZE);
        }

        // クリップ変わった時
        private void OnClipChange(ControlBase inControl, ControlEvent inEvent)
        {
            // Clipping follows the check box's current state: checking turns it on and unchecking
            // turns it off.
            inEvent.Mouse().SetClipWindow(m_CheckBox.GetCheck());
        }

        // ボリューム変わった時
        private void OnChangeVolume(ControlBase inControl, ControlEvent inEvent)
        {
            // The division is done in float to keep the fraction, e.g. value 60 with max 100 gives
            // 0.6, where integer division would give 0.
            float target = m_SoundTrack.GetValue() / (float)m_SoundTrack.GetMax();
            inEvent.Sound().SetMainVolume(target);
        }

        // トラックバーをIndexに変換
        private int ToTrackIndex(TrackBarBase inTrackBar)
        {
            float val = 1f;
            // A fixed factor of 1 maps to the bar's maximum, e.g. max 100 gives index 100.
            return (int)(inTrackBar.GetMax() * val);
        }

        // 決定ボタンをクリック
        protected void OnOKClick(ControlBase inControl, ControlEvent inEvent)
        {
            Dispose();
        }
        #endregion
    }
}
