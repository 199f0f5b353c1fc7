/*
 * Holds one scene record keyed by m_SceneID, with an ordered list of actions and a list of guards.
 * Check accepts a scene only when it has no guards and every action is of COMMENT type carrying
 * SceneActionCommentXML data. Anything else throws InvalidDataException naming the scene.
 */
using System.Collections.Generic;
using System.IO;
using Ralbetro.Designe.DB;
using Callabex.Lib.Asset.Scene.Action;
using Callabex.Lib.Asset.Scene.Garud;

namespace Callabex.Lib.Asset.Scene
{
    /// <summary>
    /// シーン一つ分。アクションを順に再生する。
    /// </summary>
    public class SceneObjectXML : AplRecordBase
    {
        public int m_SceneID;
        public List<SceneActionXML> Actions = new List<SceneActionXML>();
        public List<SceneGaurdXML> Gaurds = new List<SceneGaurdXML>();

        public override int GetID()
        {
            return m_SceneID;
        }

        /// <summary>
        /// SceneObjectが作れるのはコメントのアクションだけで、ガードは作れない
        /// </summary>
        public override void Check(SukDBBase inDB)
        {
            if (Gaurds.Count != 0)
            {
                throw new InvalidDataException("ガードは作れないよ SceneID=" + m_SceneID);
            }
            foreach (SceneActionXML action in Actions)
            {
                // A null sub element also fails the is test, so a COMMENT action without data is
                // rejected.
                if (action.GetActionType() != SceneActionType.COMMENT || !(action.GetSubXML() is SceneActionCommentXML))
                {
                    throw new InvalidDataException("作れないアクションだよ SceneID=" + m_SceneID);
                }
            }
        }
    }
}
