/*
 * Runs a dialogue window that shows queued text scenes one at a time. The window holds a portrait,
 * a message box and a name label. Add puts a SceneFormObject on m_Scenes, and the update handler
 * then drives only the head of that queue. Each scene is first created and then stepped until its
 * Action reports completion. At that point the finish observers are told and the scene is
 * dequeued. The window shows whenever scenes are pending and hides once the queue has stayed empty
 * until the idle timer fires.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Ralbetro.IO.Time;
using Ralbetro.Designe;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Graphics.Model2Ds.Sprite;
using Ralbetro.Xna.Framework.XnaForms.Controls;
using Ralbetro.Xna.Framework.XnaForms.Event;
using Callabex.Game.Map.Forms.Common.Scene;

namespace Callabex.Game.Forms.Scene
{
    /// <summary>
    /// 会話クラス
    /// </summary>
    public class SceneGroup : Ralbetro.Xna.Framework.XnaForms.Controls.GroupControl
    {
        #region UIの初期位置と大きさ

        /// <summary>
        /// 文章表示位置
        /// </summary>
        static private readonly Vector2 MESSAGE_POS = new Vector2( 120, 24 );

        /// <summary>
        /// 文章表示ウインドウサイズ
        /// </summary>
        static private readonly Vector2 MESSAGE_SIZE = new Vector2( 600, 100 );

        /// <summary>
        /// 会話用画像サイズ
        /// </summary>
        static private readonly Vector2 CHARA_SIZE = new Vector2( 100, 100 );

        /// <summary>
        /// 会話用画像位置
        /// </summary>
        static private readonly Vector2 CHARA_POS = new Vector2( 10, 10 );

        /// <summary>
        /// 名前表示位置
        /// </summary>
        static private readonly Vector2 NAME_POS = new Vector2( 10, 120 );

        /// <summary>
        /// 名前表示ウインドウサイズ
        /// </summary>
        static private readonly Vector2 NAME_SIZE = new Vector2( 100, 25 );

        #endregion

        //静的メンバ

        private const string MESSAGE_FONT = "Font/Middle";
        
        private Text m_MessageText;
        private Text m_NameLabel;
        private PictureBox m_CharaPicture;
        private TALK_TYPE m_TalkType;
        /// <summary>
        /// Pending scenes in arrival order; only the head is worked on, one step per update, and it
        /// leaves the queue only after its Action returns true.
        /// </summary>
        private Queue<SceneFormObject> m_Scenes;
        /// <summary>
        /// Receives each finished scene before that scene is removed from m_Scenes.
        /// </summary>
        private Observers<SceneFormObject> m_SceneFinishObservers;
        /// <summary>
        /// Idle timer with a one-second span; it restarts on every update while scenes are pending
        /// and is only checked once the queue is empty.
        /// </summary>
        private TimeOverChecker m_HidderTime;
        private GameDevice m_Device;

        /// <summary>
        /// 会話者の出力形式を示す。
        /// </summary>
        public enum TALK_TYPE
        {
            //「」で囲む
            TALK,
            //()で囲む
            THINK,
            //なし
            DESCRITIVE,
        }

        /// <summary>
        /// 初期化
        /// xx_SIZEはVector2
        /// xx_POSはVector2
        /// </summary>
        /// <param name="inDevice">GameDevice</param>
        public SceneGroup( GameDevice inDevice )
            : base( inDevice.Graphics() )
        {
            m_Device = inDevice;
            var graphic = inDevice.Graphics();

            //顔画像をセット
            m_CharaPicture = new PictureBox( graphic, "Skin/Button/Button" );
            m_CharaPicture.SetPos( CHARA_POS );
            m_CharaPicture.SetSize( CHARA_SIZE );
            AddControl( m_CharaPicture );

            //文章をセット
            m_MessageText = new Text( graphic, MESSAGE_FONT, MESSAGE_SIZE );
            m_MessageText.SetPos( MESSAGE_POS );
            m_MessageText.SetHasEdge( true );
            m_MessageText.SetHasRect( true );
            base.AddControl( m_MessageText );

            //名前をセット
            m_NameLabel = new Text( graphic, MESSAGE_FONT, NAME_SIZE );
            m_NameLabel.SetPos( NAME_POS );
            m_NameLabel.SetText( "hogehoge", Color.White );
            m_NameLabel.SetHasEdge( true );
            m_NameLabel.SetHasRect( true );
            base.AddControl( m_NameLabel );

            //会話形式指定
            m_TalkType = TALK_TYPE.DESCRITIVE;

            //コントロールの更新
            base.GetUpdateEvents().Add( OnUpdate );

            //無くす場合
            base.SetHasEdge( false );
            base.SetHasRect( false );

            //クリックイベント時
            base.GetLeftClickEvents().Add( OnClick );

            //イベント完了時オブザーバ
            m_SceneFinishObservers = new Observers<SceneFormObject>();
            m_Scenes = new Queue<SceneFormObject>();
            m_HidderTime = new TimeOverChecker( new TimeSpan( 0, 0, 1 ) );

            // The group starts hidden; Add or a pending scene in OnUpdate makes it visible.
            base.Hide();
        }

        /// <summary>
        /// Returns the same observer collection each time, so subscribers register on it directly
        /// to hear about finished scenes.
        /// </summary>
        public Observers<SceneFormObject> GetEventFinishObservers()
        {
            return m_SceneFinishObservers;
        }

        /// <summary>
        /// Only forwards to the base control; Add relies on it to reveal the whole group, including
        /// the portrait and labels.
        /// </summary>
        public override void SetVisiable( bool inVisiable )
        {
            //親コントロールを不可視化する
            base.SetVisiable( inVisiable );
        }

        /// <summary>
        /// キューの追加
        /// </summary>
        /// <param name="inText">追加キュー</param>
        public void Add( string inText )
        {
            // Each text becomes its own scene with a five-second span, queued behind any earlier
            // ones, and the window is shown at once rather than waiting for the next update.
            m_Device.Logger().Info( "Form::Add = " + inText );

            //シーン追加
            m_Scenes.Enqueue( new SceneFormObject( new TimeSpan( 0, 0, 5 ), inText ) );

            //ウインドウ可視化
            SetVisiable( true );
        }

        /// <summary>
        /// パネル情勢
        /// </summary>
        public override void OnOver()
        {
        }

        /// <summary>
        /// クリック時
        /// </summary>
        /// <param name="inControl">クリックされたコントロール</param>
        /// <param name="inEvent">イベント時のコントロール</param>
        void OnClick( Control inControl, ControlEvent inEvent )
        {
        }

        /// <summary>
        /// 会話形式で文章を作る
        /// </summary>
        /// <param name="inName">自分の名前</param>
        /// <param name="inTalk">自分の会話</param>
        /// <returns>生成された文章</returns>
        string CreateLogTalk( string inName, string inTalk )
        {
            string text;
            // Example with name "A" and talk "hi": THINK gives "A(hi)", TALK gives "A「hi」",
            // DESCRITIVE gives just "hi"; an integer cast to TALK_TYPE outside these three reaches
            // the throw.
            if ( m_TalkType == TALK_TYPE.THINK )
            {
                text = inName;
                text += "(";
                text += inTalk;
                text += ")";
                return text;
            }
            else if ( m_TalkType == TALK_TYPE.TALK )
            {
                text = inName;
                text += "「";
                text += inTalk;
                text += "」";
                return text;
            }
            else if ( m_TalkType == TALK_TYPE.DESCRITIVE )
            {
                return inTalk; ;
            }
            else
                throw new Exception( "サポートされないTalkが呼ばれました" );
        }

        /// <summary>
        /// 会話形式の指定
        /// </summary>
        /// <param name="inTalkType">会話形式</param>
        public void SetTalkType( TALK_TYPE inTalkType )
        {
            //会話指定を適応
            m_TalkType = inTalkType;

            //描写しない場合は不可視化
            if ( inTalkType == TALK_TYPE.DESCRITIVE )
                m_CharaPicture.SetVisiable( false );
            else
                m_CharaPicture.SetVisiable( true );
        }

        /// <summary>
        /// 対心者の情報
        /// </summary>
        /// <param name="inName">彼の名前</param>
        /// <param name="inSprite">スプライト</param>
        public void SetCharacter( string inName, DrawSprite inSprite )
        {
            //名前設定
            m_NameLabel.SetText( inName, Color.White );

            //顔スプライトがあるならば
            if ( inSprite != null )
                m_CharaPicture.SetTexture( inSprite );
        }

        /// <summary>
        /// コントロールの更新
        /// </summary>
        private void OnUpdate( Control inControl, ControlEvent inEvent )
        {
            // With nothing queued, the window hides only after the idle timer fires, so it stays
            // up briefly after the last scene ends.
            if ( m_Scenes.Count == 0 )
            {
                //一定時間が経過したら、不可視化
                if ( m_HidderTime.Action( inEvent.GetTime() ) )
                {
                    // The visibility check keeps Hide from being called again on every later
                    // update.
                    if ( base.GetVisiable() )
                    {
                        base.Hide();
                    }
                }
            }
            else
            {
                // From here the head scene gets OnCreate on an update where IsInit returns true
                // and Action otherwise; when Action returns true, observers get the scene through
                // EventAsync and only then is it dequeued, so the next scene starts on a later
                // update.
                m_HidderTime.Reset();

                //不可視化した場合は可視化する
                if ( !base.GetVisiable() )
                {
                    base.Show();
                }

                //最初のイベントを実行
                var firstEvent = m_Scenes.Peek();

                //まだ初期化命令がされていないならば
                if ( firstEvent.IsInit() )
                    firstEvent.OnCreate( this );
                //スタータスを実行した場合
                else
                {
                    //実行してtrueならば
                    if ( firstEvent.Action( inEvent.GetTime(), this ) )
                    {
                        //イベント完了オブザーバーを呼び出す
                        m_SceneFinishObservers.EventAsync( firstEvent );

                        //イベントを実行するとき、キューを外す
                        m_Scenes.Dequeue();
                    }
                }
            }
        }

        /// <summary>
        /// 文章をセットする
        /// </summary>
        /// <param name="inString">文字列</param>
        /// <param name="inColor">色</param>
        public void SetString( string inString, Color inColor )
        {
            // Logs the text, then replaces the message box contents with it in the given color.
            m_Device.Logger().Info( "Form::SetString = " + inString );

            m_MessageText.SetText( inString, inColor );
        }
    }

}
