using DraleRa;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FrameTests
    {
        [Fact]
        public void Room1TurnTheWheelAndHoldThenTheOpenDoorLeadsOnAndTheListShowsItDone()
        {
            using (var s = new Session())
            {
                s.Run("click PlayButton", "click LevelButton1", "wait 1", "drag Wheel -1.5 -1.5 8", "wait 3");
                Assert.True(s.Get<DoorController>().doorCollider.enabled);
                s.Run("tap Door", "wait 2");
                Assert.True(s.WentTo("Level2"));
                Assert.Contains(1, s.DoneRooms());
                s.Restart();
                Assert.True(LevelManager.Instance.levelsList[0].isComplete);
            }
        }

        [Fact]
        public void Room1LettingGoTooSoonResetsTheWheel()
        {
            using (var s = new Session())
            {
                s.Run("load Level1", "wait 1", "drag Wheel -1.5 -1.5 1", "wait 8");
                Assert.False(s.Get<DoorController>().doorCollider.enabled);
                Assert.Equal(0f, s.Find("Wheel").transform.eulerAngles.z);
            }
        }
    }
}
