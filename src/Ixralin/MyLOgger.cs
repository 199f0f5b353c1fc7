/*
 * Wraps a FileLogger fixed at LEVEL_INFO with flush mode switched on. Info, Warn and Error pass
 * the message and format arguments straight through, Debug drops its input, and Dispose disposes
 * the wrapped logger.
 */
using System;
using Ralbetro.Xna.Framework;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Sound;
using Ralbetro.Xna.Graphics.Model2Ds;
using Ralbetro.Xna.Graphics;
using Ralbetro.IO.Logger;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Keyboards;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ixralin.Lib;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Ralbetro.Xna.Framework.XnaForms.Exceptions;
using Ralbetro.Xna.Asset;
using Ixralin.DB;
using Ralbetro.Xna.Mouses;
using Ralbetro.Xna.Graphics.CameraProj;
using Ralbetro.Xna.Graphics.CameraView;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Maths;
using Ixralin.DB.Records;
using Ralbetro.Xna.Graphics.Batch;
using Ixralin.Lib.Series;
using Ixralin.Game.Map;

namespace Ixralin
{
    /// <summary>
    /// ロガーもどき
    /// </summary>
    public class MyLogger
    {
        /// <summary>
        /// ロガー
        /// </summary>
        FileLogger m_Logger;

        /// <summary>
        /// ロガーもどき
        /// </summary>
        public MyLogger(string inLogFile)
        {
            // The level is fixed here; callers cannot change it through this wrapper.
            m_Logger = new FileLogger(inLogFile, LogLevel.LEVEL_INFO);

            m_Logger.SetFlushMode(true);
        }

        /// <summary>
        /// ログファイルを取得
        /// </summary>
        /// <returns></returns>
        public string GetLogFile()
        {
            return m_Logger.GetLogFile();
        }

        /// <summary>
        /// The body is empty, so debug messages never reach the file, whatever the logger's level.
        /// </summary>
        public void Debug(string inString, params object[] inArgs)
        {
        }

        public void Info(string inString, params object[] inArgs)
        {
            m_Logger.Info(inString, inArgs);
        }

        public void Error(string inString, params object[] inArgs)
        {
            m_Logger.Error(inString, inArgs);
        }


        /// <summary>
        /// Logs the exception with an empty message string.
        /// </summary>
        public void Error(Exception e)
        {
            m_Logger.Error("", e);
        }

        public void Warn(string inString, params object[] inArgs)
        {
            m_Logger.Warn(inString, inArgs);
        }



        public void Dispose()
        {
            // The FileLogger is the wrapper's only resource.
            m_Logger.Dispose();
        }
    }
}
