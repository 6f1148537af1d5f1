using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Screens part 3 (PvE, arena, tower, cave, world boss, guild, activities, battle), each view
    // loaded from the prefab its UILoaderXml entry names.
    public class Screens3Tests
    {
        public Screens3Tests()
        {
            EngineHost.Reset();
        }

        static T OpenView<T>(string url) where T : Component
        {
            GameObject go = Object.Instantiate(Resources.Load(url)) as GameObject;
            return go.GetComponent<T>();
        }

        // The tower sweep picker lists the floors from the best reached down to the lowest, one
        // pooled item each, and starts on the best floor.
        [Fact]
        public void SweepPickerListsFloorsFromTheBestDown()
        {
            SweepFloorWindow view = OpenView<SweepFloorWindow>("UI/Prefab/Tower/SweepFloorWindow");

            view.SetData(10, 7);

            SweepFloorItem[] items = view.floorItemPool.GetComponentsInChildren<SweepFloorItem>();
            Assert.Equal(new[] { "10", "9", "8", "7" }, System.Array.ConvertAll(items, i => i.floorNumLabel.text));
            Assert.Equal(10, view.GetSelectFloorNum());
        }

        // The limited activities list gives the world boss's daily hours and hides an arena event
        // that has ended.
        [Fact]
        public void LimitActivityShowsBossHoursAndHidesEndedEvent()
        {
            LimitActivityWindow view = OpenView<LimitActivityWindow>("UI/Prefab/Activity/LimitActivityWindow");

            view.SetBossData(72000, 75600);
            view.SetArenaData(1000, 2000);

            Assert.Equal("20:00~21:00", view.boss_labelTime.text);
            Assert.False(view.arena_ojItem.activeSelf);
        }
    }
}
