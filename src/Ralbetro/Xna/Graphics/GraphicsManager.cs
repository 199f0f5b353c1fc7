/*
 * Central access to the graphics device, content loading, a shared sprite batch, a 1x1 white
 * texture and the current camera view and projection. LoadContents must run once the device exists
 * and before any sprite call, since those use the objects it creates. BeginSprite and EndSprite
 * must alternate. Projection maps world points to screen space using the stored cameras and the
 * viewport.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbetro.Xna.Graphics
{
    /// <summary>
    /// グラフィック: デバイス、コンテンツ、スプライトバッチ、カメラ
    /// </summary>
    public class GraphicsManager
    {
        private XnaCore m_Core;
        private SpriteBatch m_SpriteBatch;
        private Texture2D m_WhiteTexture;
        private ICameraView m_View;
        private ICameraProj m_Proj;

        public GraphicsManager(XnaCore inCore)
        {
            m_Core = inCore;
        }

        /// <summary>
        /// スプライトバッチと白テクスチャを作る
        /// </summary>
        public void LoadContents()
        {
            m_SpriteBatch = new SpriteBatch(Device());
            // A single white pixel that sprite draws stretch and tint to any size and color, as
            // the cursor squares do.
            m_WhiteTexture = new Texture2D(Device(), 1, 1);
            m_WhiteTexture.SetData(new[] { Color.White });
            // 文字の画像はデバイスごと
            Model2Ds.DrawString.ClearFonts();
        }

        public GraphicsDevice Device()
        {
            // The device is read through the core on every call, so a recreated device is picked
            // up without being stored here.
            return m_Core.GetGraphicDeviceManager().GraphicsDevice;
        }

        /// <summary>
        /// バックバッファの大きさ
        /// </summary>
        public Vector2 GetSize()
        {
            PresentationParameters param = Device().PresentationParameters;
            return new Vector2(param.BackBufferWidth, param.BackBufferHeight);
        }

        public Viewport GetViewport()
        {
            return Device().Viewport;
        }

        /// <summary>
        /// コンテンツを読む。無いときTexture2Dは白1x1(描く大きさに引き伸ばす)、他はdefault
        /// </summary>
        public T Load<T>(string inName)
        {
            // A missing asset raises ContentLoadException, which is caught here. Textures then
            // fall back to the white pixel, so a lost image draws as a solid tinted box. Any other
            // type returns null or zero, which callers must check.
            try
            {
                return m_Core.GetContentManager().Load<T>(inName);
            }
            catch (ContentLoadException)
            {
                if (typeof(T) == typeof(Texture2D))
                {
                    // Before LoadContents the white texture is still null, so a failed texture
                    // load returns null at that point.
                    return (T)(object)m_WhiteTexture;
                }
                return default(T);
            }
        }

        /// <summary>
        /// 白1x1テクスチャ (塗りつぶしと、無いテクスチャの代わり)
        /// </summary>
        public Texture2D GetWhiteTexture()
        {
            return m_WhiteTexture;
        }

        public SpriteBatch GetSpriteBatch()
        {
            return m_SpriteBatch;
        }

        public void BeginSprite()
        {
            // Begin with no arguments uses deferred sorting and alpha blending, so draws appear in
            // call order. Calling it again before EndSprite throws.
            m_SpriteBatch.Begin();
        }

        public void EndSprite()
        {
            m_SpriteBatch.End();
        }

        public bool IsFullScreen()
        {
            return m_Core.GetGraphicDeviceManager().IsFullScreen;
        }

        public void ToFullScreenMode()
        {
            m_Core.GetGraphicDeviceManager().IsFullScreen = true;
            m_Core.GetGraphicDeviceManager().ApplyChanges();
        }

        public void ToWindowMode()
        {
            m_Core.GetGraphicDeviceManager().IsFullScreen = false;
            m_Core.GetGraphicDeviceManager().ApplyChanges();
        }

        /// <summary>
        /// 描画の始め: 画面を消す
        /// </summary>
        public void DrawUpdate()
        {
            // Clears the current render target to black, so it must run before the frame's batches
            // draw.
            Device().Clear(Color.Black);
        }

        public ICameraView GetCameraView()
        {
            return m_View;
        }

        public void SetCameraView(ICameraView inView)
        {
            m_View = inView;
        }

        public ICameraProj GetCameraProj()
        {
            return m_Proj;
        }

        public void SetCameraProj(ICameraProj inProj)
        {
            m_Proj = inProj;
        }

        /// <summary>
        /// 3D座標を画面座標へ (カメラ未設定なら単位行列)
        /// </summary>
        public Vector3 Projection(Vector3 inPos, Matrix inWorld)
        {
            // A missing camera falls back to the identity matrix, so with neither set, a point
            // goes straight into the viewport mapping.
            Matrix view = m_View != null ? m_View.CreateMatrix() : Matrix.Identity;
            Matrix proj = m_Proj != null ? m_Proj.CreateMatrix() : Matrix.Identity;
            // Project takes the projection, view and world matrices in that order. It returns
            // screen X and Y in pixels, with depth in Z within the viewport's depth range.
            return GetViewport().Project(inPos, proj, view, inWorld);
        }
    }
}
