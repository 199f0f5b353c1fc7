using Ralbetro.Xna.Sound;
using Xunit;

namespace Callabex.Tests
{
    public class SoundTests
    {
        [Fact]
        public void MissingSongPlaysNothingWithoutError()
        {
            var sound = new SoundManager(new TestCore());
            sound.SetMainVolume(0.5f);
            sound.PlayMainSound("Song/Title");
            sound.PlayMainSound("Song/GameOver");
        }
    }
}
