/*
 * Base for map objects. It declares what subclasses must supply: fire, tornado and water
 * reactions, a bounding sphere, and position access. It also keeps a list of observers that are
 * notified when the object is disposed.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics.Model3Ds;
using Ralbetro.Xna.Input;
using Ralbetro.Xna.Maths.Picking;
using Ralbetro.Designe;

namespace Ixralin.Game.Map
{
    public abstract partial class MaterialBase:GameTaskObject
    {
        private Observers<MaterialBase> m_Disposes;

        public abstract void OnFire();
        public abstract void OnTornade();
        public abstract void OnWater();
        public abstract BoundingSphere GetTransformedSphere();
        public abstract void SetTrans(Vector3 inTrans);
        public abstract Vector3 GetTrans();

        public MaterialBase(GameDevice inInit, int inPriority):
            base(inInit, inPriority)
        {
            m_Disposes = new Observers<MaterialBase>();
        }

        public void AddDisposeEvent(Observers<MaterialBase>.Observer inObserver)
        {
            m_Disposes.Add(inObserver);
        }

        public override void Dispose()
        {
            // Observers receive this object before the base task disposal runs.
            m_Disposes.EventAsync(this);
            base.Dispose();
        }
    }
}
