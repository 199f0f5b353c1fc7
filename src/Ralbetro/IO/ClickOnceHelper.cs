/*
 * Builds paths under a Work folder beside the program's base directory and creates their parent
 * folders.
 */
using System;
using System.IO;

namespace Ralbetro.IO
{
    /// <summary>
    /// 実行ファイルの横の作業フォルダ
    /// </summary>
    public static class ClickOnceHelper
    {
        private const string WORK_FOLDER = "Work";

        /// <summary>
        /// 作業フォルダ内のパスを返す（途中のフォルダは作る）
        /// </summary>
        public static string CreateWorkPath(string inRelative)
        {
            // An absolute inRelative makes Path.Combine drop the base directory and Work, and
            // GetFullPath then resolves any .. segments.
            string anPath = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, WORK_FOLDER, inRelative));
            Directory.CreateDirectory(Path.GetDirectoryName(anPath));
            return anPath;
        }
    }
}
