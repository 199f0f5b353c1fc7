/*
 * Builds a scene object from its XML description. The scene ID is copied. Each action entry
 * becomes an action queued in file order, and each guard entry becomes a guard added to a list,
 * and both of these collections come from PlaySceneObjectBase.
 */
using System;
using Callabex.Lib.Asset.Scene;
using Callabex.Lib.Asset.Scene.Action;
using Callabex.Lib.Asset.Scene.Garud;
using Arc.Game.Scene.Gaurd;
using Arc.Game.Scene.Action;
using Ralbetro.Xna.Framework.Scene;

namespace Callabex.Game.Map.Scene
{
    public class SceneObject : PlaySceneObjectBase<SceneDevice, SceneActionBase, SceneGaurdBase>
    {
        int m_SceneID;

        public SceneObject( SceneObjectXML inXML )
        {
            m_SceneID = inXML.m_SceneID;

            foreach( SceneActionXML data in inXML.Actions )
            {
                // Enqueue keeps the actions in the order they appear in the XML.
                m_SceneActionBases.Enqueue( CreateSceneActon(data) );
            }

            foreach( SceneGaurdXML data in inXML.Gaurds )
            {
                m_SceneGaurdBases.Add( CreateSceneGaurd( data ) );
            }
        }

        #region ISceneObject メンバ

        public override int GetSceneID()
        {
            return m_SceneID;
        }

        #endregion

        /// <summary>
        /// Only COMMENT actions are recognised. Any other type reaches the throw, so a single
        /// unknown action makes the whole constructor fail with ArgumentException.
        /// </summary>
        private SceneActionBase CreateSceneActon( SceneActionXML inXML )
        {
            SceneActionType type = inXML.GetActionType();

            switch( type )
            {
                case SceneActionType.COMMENT:
                {
                    return new SceneActionComment( inXML.GetSubXML() );
                }
            }

            throw new System.ArgumentException();
        }
        private SceneGaurdBase CreateSceneGaurd( SceneGaurdXML inXML )
        {
            SceneGaurdType type = inXML.GetGaurdType();

            throw new System.ArgumentException();
        }
    }
}
