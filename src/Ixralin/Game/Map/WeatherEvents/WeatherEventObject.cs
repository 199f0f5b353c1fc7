/*
 * Holds one weather event's bounding sphere, material and WetherEnum kind, all fixed in the
 * constructor; no member here changes them after that.
 */
using Microsoft.Xna.Framework;
using Ixralin.Game.Map.Weather;

namespace Ixralin.Game.Map.WeatherEvents
{
	public class WeatherEventObject
	{
		private BoundingSphere m_Sphere;
		private WetherEnum m_Enum;
		private MaterialBase m_Material;

		public WeatherEventObject(BoundingSphere inSphere, MaterialBase inMaterial, WetherEnum inEnum)
		{
			m_Sphere = inSphere;
			m_Enum = inEnum;
			m_Material = inMaterial;
		}

		public WetherEnum GetEnum()
		{
			return m_Enum;
		}

		public BoundingSphere GetSphere()
		{
			return m_Sphere;
		}

		public MaterialBase GetMaterial()
		{
			return m_Material;
		}
	}
}
