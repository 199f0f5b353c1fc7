/*
 * Stores three rotation angles in radians as public fields, so XML serialization writes them
 * directly. Random draws each angle from one shared generator under a lock. Lerp blends the fields
 * one by one. CreateMatrix hands them to XNA in yaw, pitch, roll order.
 */
using System;
using Microsoft.Xna.Framework;

namespace Callabex.Lib.Maths
{
    /// <summary>
    /// ヨー・ロール・ピッチ（ラジアン）の組。XMLにもそのまま書ける
    /// </summary>
    public struct YawRollPitch
    {
        private static readonly Random s_Random = new Random();

        public float Yaw;
        public float Roll;
        public float Pitch;

        public YawRollPitch(float inYaw, float inRoll, float inPitch)
        {
            Yaw = inYaw;
            Roll = inRoll;
            Pitch = inPitch;
        }

        /// <summary>
        /// 各角を -π～π で無作為に選ぶ
        /// </summary>
        public static YawRollPitch Random()
        {
            return new YawRollPitch(RandomAngle(), RandomAngle(), RandomAngle());
        }

        private static float RandomAngle()
        {
            // The lock serializes use of the single static Random, which is not thread-safe.
            lock (s_Random)
            {
                // Maps NextDouble's [0,1) onto [-π, π); for example, 0.75 gives 0.5π.
                return (float)((s_Random.NextDouble() * 2 - 1) * Math.PI);
            }
        }

        /// <summary>
        /// 各角の線形補間（inAmount 0 で inStart、1 で inEnd）
        /// </summary>
        public static YawRollPitch Lerp(YawRollPitch inStart, YawRollPitch inEnd, float inAmount)
        {
            // No wrap-around: blending 3 and -3 at 0.5 gives 0, the long way round.
            return new YawRollPitch(
                MathHelper.Lerp(inStart.Yaw, inEnd.Yaw, inAmount),
                MathHelper.Lerp(inStart.Roll, inEnd.Roll, inAmount),
                MathHelper.Lerp(inStart.Pitch, inEnd.Pitch, inAmount));
        }

        /// <summary>
        /// 回転行列
        /// </summary>
        public Matrix CreateMatrix()
        {
            return Matrix.CreateFromYawPitchRoll(Yaw, Pitch, Roll);
        }
    }
}
