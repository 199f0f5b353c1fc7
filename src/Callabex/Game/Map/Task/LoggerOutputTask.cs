/*
 * Writes one info log entry that lists each object in the supplied list: its type name between
 * runs of equals signs, then its ToString text. The constructor sets a one-second interval, and
 * one builder is cleared and reused on every run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Callabex.Game.Map.Task
{
    public class LoggerOutputTask : GameTaskObject
    {
        List<Object> m_Objects;
        StringBuilder m_Builder;

        public LoggerOutputTask( GameDevice inDevice, List<Object> inObjects )
            :base( inDevice )
        {
            // Only the list reference is stored, so objects the caller later adds to or removes
            // from the list show up in later entries.
            m_Objects = inObjects;
            this.SetTimeInterval( new TimeSpan( 0, 0, 1 ) );
            m_Builder = new StringBuilder();
        }

        public override void Action(TimeSpan inTime, GameDevice inObject)
        {
            m_Builder.Clear();
            m_Builder.AppendLine();
            foreach( Object data in m_Objects )
            {
                m_Builder.Append( "==========" );
                m_Builder.Append( data.GetType().Name );
                m_Builder.AppendLine( "==========" );
                m_Builder.AppendLine( data.ToString() );
            }
            this.Logger().Info( m_Builder.ToString() );
        }
    }
}
