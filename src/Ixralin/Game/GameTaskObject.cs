/*
 * Common base for game tasks. It caches the logger, database, profiler and global config from the
 * GameDevice so subclasses can reach them through accessor methods. The two-argument constructor
 * also passes the priority to the task base.
 */
using Ralbetro.Designe.Task;
using Ralbetro.Xna.Graphics;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Input;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ixralin.DB;
using Ralbetro.ForSave;
using Ralbetro.Xna.Graphics.Batch;
using Ralbetro.ForCopy;
using Microsoft.Xna.Framework.Input;
using Ralbetro.Xna.Maths;
using Ixralin.Lib.File;

namespace Ixralin.Game
{
    public class GameTaskObject : TaskObject<GameTaskObject,GameDevice>
    {
        private MyLogger m_Logger;
        private IxralinDB m_DB;
        private GameDevice m_Init;
        private DrawProfilerString m_Profiler;
        private GlobalFile m_Config;
        /// <summary>
        /// Uses the task base's parameterless constructor; the -1 given to Initialize does not
        /// reach the base.
        /// </summary>
        public GameTaskObject(GameDevice inInit)
        {
            Initialize(inInit, -1);
        }

        public GameTaskObject(GameDevice inInit,int inPriority):
            base(inPriority)
        {
            Initialize(inInit, inPriority);
        }

        private void Initialize(GameDevice inInit,int inPiority)
        {
            // A null device leaves every cached field null, so the cached accessors then return
            // null.
            if (inInit == null)
            {
                return;
            }
            m_Init = inInit;
            m_Logger = inInit.Logger();
            m_DB = inInit.DB();
            m_Profiler = inInit.Profiler();
            m_Config = inInit.Global();
        }

        public GraphicsManager Graphics()
        {
            // Unlike the other accessors, this one fetches the graphics manager through m_Init on
            // each call, so it needs a non-null device.
            return m_Init.Graphics();
        }

        public GlobalFile Config()
        {
            return m_Config;
        }

        public GameDevice Init()
        {
            return m_Init;
        }

        public MyLogger Logger()
        {
            return m_Logger;
        }

        public IxralinDB DB()
        {
            return m_DB;
        }

        public DrawProfilerString Profiler()
        {
            return m_Profiler;
        }

    }
}
