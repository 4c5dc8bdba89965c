/*
 * Sets ClsTestInfo's bounds in and out of range and checks that each refused value leaves the
 * property unchanged.
 */
using LanteRel.CoreDef;
using Xunit;

namespace LanteRel.Tests
{
    // 预置位 (job 17): the test loop runs between ClsTestInfo's start and end at its interval.
    public class PresetTests
    {
        [Fact]
        public void TestInfoKeepsStartBelowEndUnder200AndIntervalIn1To1000()
        {
            var info = new ClsTestInfo();

            info.PresetEnd = 150;
            // 150 is not below the end of 150, so PresetStart keeps its previous value, 1.
            info.PresetStart = 150;
            Assert.Equal(1, info.PresetStart);
            info.PresetStart = 149;
            Assert.Equal(149, info.PresetStart);
            info.PresetEnd = 149;
            // 149 is refused as it is not above the start of 149, and 200 as out of range, so the
            // end stays 150.
            info.PresetEnd = 200;
            Assert.Equal(150, info.PresetEnd);
            info.PresetEnd = 199;
            Assert.Equal(199, info.PresetEnd);

            info.Interval = 0;
            info.Interval = 1001;
            // 0 and 1001 are both refused, leaving the previous 10.
            Assert.Equal(10, info.Interval);
            info.Interval = 1000;
            Assert.Equal(1000, info.Interval);
        }
    }
}
