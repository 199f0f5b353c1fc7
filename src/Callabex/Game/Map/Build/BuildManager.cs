/*
 * Manages map buildings. Each add looks up a building definition by ID in the DB, creates the
 * concrete object for its BuildType and registers it with the base manager.
 */
namespace Callabex.Game.Map.Build
{
	using System;
	using Ralbetro;
	using Microsoft.Xna.Framework;
	using Callabex.Lib.Asset.Map;
	using Callabex.Lib.Asset.Soldier;
	using Callabex.Lib.Asset.Build;
	public class BuildManager : ManagerBase<BuildObjectBase>
	{
		private GroundHitter m_Creator;
		public BuildManager(GameDevice inInit, GroundHitter inCreator) : base(inInit, 1)
		{
			this.m_Creator = inCreator;
		}
		/// <summary>
		/// Maps BuildType.Normal to BuildNormalObject and BuildType.Shop to ShopObject. Both
		/// receive the GroundHitter given at construction, and any other type throws.
		/// </summary>
		private BuildObjectBase Create(Vector3 inTrans, BuildObjectXML inXML)
		{
			switch (inXML.BuildType)
			{
				case BuildType.Normal:
				{
					return new BuildNormalObject(this.Device(), inTrans, this.m_Creator, inXML);
				}
				case BuildType.Shop:
				{
					return new ShopObject(this.Device(), inTrans, this.m_Creator, inXML);
				}
			}
			throw new Exception("hogehoge");
		}
		public void AddObject(BuildInMapXML inXML)
		{
			BuildObjectXML buildXML = this.DB().FindBuild(inXML.BuildID);
			BuildObjectBase build = this.Create(inXML.GetTrans(), buildXML);
			base.AddObject(build);
		}
		/// <summary>
		/// Follows the same path as the XML overload but takes an explicit absolute position and
		/// returns the new building to the caller.
		/// </summary>
		public BuildObjectBase AddObject(Vector3 inAbsolutePos, int inID, bool isFriend)
		{
			BuildObjectXML buildXML = this.DB().FindBuild(inID);
			BuildObjectBase build = this.Create(inAbsolutePos, buildXML);
			base.AddObject(build);
			return build;
		}
	}
}
