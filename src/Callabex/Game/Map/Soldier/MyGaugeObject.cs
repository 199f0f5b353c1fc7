/*
 * Gives a gauge a display state, so that a full gauge is shown only while a timer runs and a
 * partly filled gauge is always shown. Update advances the current StatusBase before the base
 * update, and Draw asks it whether to draw. SetRatio and GeneralStatus replace the state object as
 * the ratio reaches or leaves exactly 1.0.
 */
using System;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Gauge;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.IO.Time;

namespace Callabex.Game.Map.Soldier
{
    public class MyGaugeObject : SingleGaugeObjectX
    {
        /// <summary>
        /// Starts as FullStatus, so a new gauge follows the full-state drawing rule until a ratio
        /// below 1.0 is set.
        /// </summary>
        StatusBase m_Status;

        public MyGaugeObject( GraphicsManager inGraphics, DrawSprite inFront, DrawSprite inBack )
            :base( inGraphics, inFront, inBack )
        {
            m_Status = new FullStatus();
            this.SetSize( new Vector2( 36.5f, 4.0f ) );
        }

        public void SetGaugeStatus( StatusBase inStatus )
        {
            m_Status = inStatus;
        }

        public override void Update(GraphicsManager inGraphics, TimeSpan inTime)
        {
            // The status acts before the base update, so it sees the ratio as it stood when this
            // call began.
            m_Status.Action( inTime, this );
            base.Update(inGraphics, inTime);
        }

        public override void Draw(GraphicsManager inGraphics)
        {
            if( m_Status.IsDraw() == true )
            {
                base.Draw(inGraphics);
            }
        }

        /// <summary>
        /// The state follows the new ratio: full at 1.0, general below it.
        /// </summary>
        public override void SetRatio(float inRatio)
        {
            if( inRatio == 1.0f )
            {
                // Comparing types instead of replacing every time keeps a running FullStatus
                // checker from restarting when 1.0 is set again.
                if( m_Status.GetType() != typeof( FullStatus ) )
                {
                    m_Status = new FullStatus();
                }
            }
            else
            {
                if( m_Status.GetType() != typeof( GeneralStatus ) )
                {
                    m_Status = new GeneralStatus();
                }
            }
            base.SetRatio(inRatio);
        }

        public abstract class StatusBase
        {
            public abstract void Action( TimeSpan inTime, MyGaugeObject inGauge );
            public abstract bool IsDraw();
        }

        public class FullStatus : StatusBase
        {
            /// <summary>
            /// The checker built in the constructor gets this three-second limit, and each new
            /// FullStatus builds its own.
            /// </summary>
            static TimeSpan MAX_TIME = new TimeSpan( 0, 0, 3 );
            TimeOverChecker m_Chcker;

            public FullStatus()
            {
                m_Chcker = new TimeOverChecker( MAX_TIME );
            }

            public override void Action(TimeSpan inTime, MyGaugeObject inGauge)
            {
                m_Chcker.Action( inTime );
            }

            public override bool IsDraw()
            {
                // Drawing goes on while the checker's parameterless Action returns false.
                return ( m_Chcker.Action() == false );
            }
        }

        public class GeneralStatus : StatusBase
        {
            public GeneralStatus()
            {
            }

            public override void Action(TimeSpan inTime, MyGaugeObject inGauge)
            {
                // This is an exact float comparison, so a ratio of 0.999 stays in the general
                // state.
                if( inGauge.GetRatio() == 1.0f )
                {
                    // Replacing itself from inside Action works because Update already holds this
                    // instance for the current call, and the next Update uses the new FullStatus
                    // with a fresh checker.
                    inGauge.SetGaugeStatus( new FullStatus() );
                }
            }

            public override bool IsDraw()
            {
                return true;
            }
        }
    }
}
