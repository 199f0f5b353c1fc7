/*
 * Title screen draw task. At construction it creates the manga picture and caption sprites from
 * the database by key, and builds sprite arrays for the background and the title string with
 * ArraySpriteCreator. Each frame it adds the sprites to the batch in a fixed order: background,
 * title string, manga picture, manga caption. The form manager's draw objects are added last.
 */
using Microsoft.Xna.Framework;
using Ralbetro.Designe.Task;
using Ralbetro.Xna.Framework.XnaForms;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using System.Collections.Generic;
namespace Ixralin.Title.Task
{
	public class TitleDraw : TitleTaskObject
	{
		private const string MANGA_STRING_KEY = "TitleMangaString";
		private const string MANGA_PICTURE_KEY = "TitleMangaPicture";
		private const string TITLE_STRING_KEY = "Sprite/Title/TitleString";
		private const string TITLE_BACK_KEY = "Sprite/Title/TitleBack";
		/// <summary>
		/// The title string starts 40 pixels below the top edge.
		/// </summary>
		private static readonly Vector2 START_POS = new Vector2( 0.0f, 40.0f );
		private FormManager m_FormManager;
		private List< DrawSprite > m_TitleBackSprites;
		private List< DrawSprite > m_TitleStringSprites;
		private DrawSprite m_MangaPictureSprite;
		private DrawSprite m_MangaStringSprite;
		public TitleDraw( TitleDevice inLoad, FormManager inFormManager ) : base( (int)TitleAdminPriority.TITLE_DRAW )
		{
			m_FormManager = inFormManager;
			m_TitleStringSprites = new List<DrawSprite>();
			m_TitleBackSprites = new List<DrawSprite>();
			m_MangaPictureSprite = inLoad.DB().CreateSprite( MANGA_PICTURE_KEY );
			m_MangaStringSprite = inLoad.DB().CreateSprite( MANGA_STRING_KEY );
			{
				// Both creators use a 256 by 256 texture size and start at index 1.
				var creator = new Ralbetro.Xna.Graphics.ModelCreator.ArraySpriteCreator( inLoad.Graphics(), TITLE_BACK_KEY );
				creator.SetTextureSize( CalcBackTextureSize( inLoad.Graphics() ) );
				creator.SetStartIndex( 1 );
				m_TitleBackSprites.AddRange( creator.Create() );
			}
			{
				var creator = new Ralbetro.Xna.Graphics.ModelCreator.ArraySpriteCreator( inLoad.Graphics(), TITLE_STRING_KEY );
				creator.SetTextureSize( CalcStringTextureSize( inLoad.Graphics() ) );
				creator.SetStartIndex( 1 );
				creator.SetPos( START_POS );
				// The title string spans the full screen width, at the 256-pixel height from
				// CalcStringTextureSize.
				creator.SetBigSize( inLoad.Graphics().GetSize().X , CalcStringTextureSize( inLoad.Graphics() ).Y );
				m_TitleStringSprites.AddRange( creator.Create() );
			}
		}
		private static Vector2 CalcBackTextureSize( Ralbetro.Xna.Graphics.GraphicsManager inXnaManager )
		{
			float x = 256;
			float y = 256;
			return new Vector2( x, y );
		}
		private static Vector2 CalcStringTextureSize( Ralbetro.Xna.Graphics.GraphicsManager inXnaManager )
		{
			float x = 256;
			float y = 256;
			return new Vector2( x, y );
		}
		public override void Action( System.TimeSpan inTimeSpan, TitleDevice inLap )
		{
			// Every sprite is added again on each frame, and the order here is the order in which
			// they enter the batch.
			foreach ( DrawSprite sprite in m_TitleBackSprites )
			{
				inLap.Batch().Add( sprite );
			}
			foreach ( DrawSprite sprite in m_TitleStringSprites )
			{
				inLap.Batch().Add( sprite );
			}
			inLap.Batch().Add( m_MangaPictureSprite );
			inLap.Batch().Add( m_MangaStringSprite );
			// Form draw objects are added after all title sprites.
			List<Ralbetro.Xna.Graphics.Model2Ds.Draw2DBase> draws = m_FormManager.Draw( inLap.Mouse(), inLap.Graphics() );
			foreach ( var draw in draws )
			{
				inLap.Batch().Add( draw );
			}
		}
	}
}
