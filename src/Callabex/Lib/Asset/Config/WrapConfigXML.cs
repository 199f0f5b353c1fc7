/*
 * Holds the whole game configuration: the active mode, the start map and player soldier IDs, a
 * time limit in ticks, and the GAME, TEST and debug sub-settings. Check first requires the active
 * mode's settings and the debug settings to be present. It then looks up both start maps and the
 * player soldier in the DB.
 */
using System.IO;
using Ralbetro.Designe.DB;

namespace Callabex.Lib.Asset.Config
{
    /// <summary>
    /// ゲーム全体の設定。モードごとの設定とデバッグ用の設定を包む。
    /// </summary>
    public class WrapConfigXML : AplDataBase
    {
        public enum ConfigMode
        {
            GAME,
            TEST,
        }

        public ConfigMode ThisMode;
        public int StartGameMapID;
        public int PlaySoldierID;
        /// <summary>
        /// 制限時間(Ticks)
        /// </summary>
        public long InitTime;
        public ModeConfigXML Game;
        public ModeConfigXML Test;
        public DebugConfigXML Debug;

        /// <summary>
        /// ThisModeの設定
        /// </summary>
        public ModeConfigXML GetThisMode()
        {
            // Any ThisMode other than TEST, GAME included, yields Game.
            return ThisMode == ConfigMode.TEST ? Test : Game;
        }

        public DebugConfigXML GetDebugMode()
        {
            return Debug;
        }

        public override void Check(SukDBBase inDB)
        {
            if (GetThisMode() == null || Debug == null)
            {
                throw new InvalidDataException("設定が足りないよ " + ThisMode);
            }
            inDB.FindMap(StartGameMapID);
            inDB.FindMap(Debug.StartTestMapID);
            inDB.FindSoldier(PlaySoldierID);
        }
    }
}
