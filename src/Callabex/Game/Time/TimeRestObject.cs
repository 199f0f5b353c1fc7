/*
 * Shows the time left until the UFO arrives. Each Action reads the remaining time from TimeManager
 * and passes it, together with this object and the device, to the current state's Draw. States are
 * nested subclasses of StateBase and can be swapped with SetState; BigDrawState is the default.
 * BigDrawState queues a fixed label, the number and a minutes or seconds unit into the batch.
 */
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics.Model3Ds;
using Microsoft.Xna.Framework;

using System.Diagnostics.Contracts;
using Callabex.Lib.Shadow;



namespace Callabex.Game.Time {
    public class TimeRestObject :GameTaskObject {
        TimeManager m_TimeManager;
        StateBase m_State;

        public TimeRestObject(GameDevice inDevice, TimeManager inTime)
            : base(inDevice, (int)GamePriority.TIME_REST_DRAW) {
            this.m_TimeManager = inTime;
            this.m_State = new BigDrawState(inDevice);
        }

        /// <summary>
        /// Takes effect on the next Action, which calls the new state's Draw instead of the old
        /// one.
        /// </summary>
        public void SetState(StateBase inState) {
            this.m_State = inState;
        }

        public override void Action(System.TimeSpan inTime, GameDevice inLap) {


            this.m_State.Draw(this,inLap,m_TimeManager.GetRestUFOTime());
        }

        /// <summary>
        /// 状態
        /// </summary>
        public abstract class StateBase {
            protected StateBase() {
            }

            public abstract void Draw(TimeRestObject inTime, GameDevice inDevice, System.TimeSpan inRestTime);
        }

        /// <summary>
        /// 表示をする状態
        /// </summary>
        public class BigDrawState : StateBase {
            static Vector2 ADD_POS = new Vector2(-3f, 15f);

            static System.TimeSpan START_DRAW_TIME = new System.TimeSpan(0, 0, 28);
            DrawShadowString m_TimeText;
            DrawShadowString m_LabelText;
            DrawShadowString m_UnitText;

            public BigDrawState(GameDevice inDevice) {
                this.m_LabelText = new DrawShadowString(inDevice.Graphics(), "Font/Small");
                this.m_LabelText.SetText("敵襲来まで");
                this.m_LabelText.SetPos(350f, 0f);

                this.m_TimeText = new DrawShadowString(inDevice.Graphics(), "Font/Big");
                this.m_TimeText.SetColor(Microsoft.Xna.Framework.Color.SkyBlue);
                this.m_TimeText.SetPos(350f, 15f);

                this.m_UnitText = new DrawShadowString(inDevice.Graphics(), "Font/MiddleItalic");
                this.m_UnitText.SetColor(Microsoft.Xna.Framework.Color.SkyBlue);
            }

            bool IsMinutes(System.TimeSpan inTime) {
                // One minute or more switches to minutes, so exactly 1:00 already counts as
                // minutes.
                return 1f <= inTime.TotalMinutes;
            }

            string ToTextMinutes(System.TimeSpan inTime) {
                // Adds one minute before truncating. For example, 2:30 becomes 3:30 and shows 3,
                // and exactly 2:00 becomes 3:00 and also shows 3.
                return ((int)(inTime + new System.TimeSpan(0, 1, 0)).TotalMinutes).ToString("##");
            }

            string ToTextSeconds(System.TimeSpan inTime) {
                // Truncates whole seconds, so 45.7 s shows 45. With the "##" format, a value of 0
                // gives an empty string, so under one second no number is shown.
                return ((int)inTime.TotalSeconds).ToString("##");
            }

            public override void Draw(TimeRestObject inTime, GameDevice inDevice, System.TimeSpan inRestTime) {
                // The unit is positioned from the time text's rectangle before this call sets the
                // new text, so it follows the width drawn on the previous call.
                this.m_UnitText.SetPos(m_TimeText.GetRect().RightTop() + ADD_POS);
                if (IsMinutes(inRestTime)) {
                    this.m_TimeText.SetText(ToTextMinutes(inRestTime));
                    this.m_UnitText.SetText("分");
                }
                else {
                    this.m_TimeText.SetText(ToTextSeconds(inRestTime));
                    this.m_UnitText.SetText("秒");
                }

                // All three strings are queued on every call; the label's text and position are
                // fixed in the constructor.
                inDevice.Batch().Add(this.m_LabelText);
                inDevice.Batch().Add(this.m_UnitText);
                inDevice.Batch().Add(this.m_TimeText);
            }
        }

       
    }
}
