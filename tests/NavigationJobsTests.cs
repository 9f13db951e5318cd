/*
 * Drives navigation through RobotSeers against the in-memory controller and reads the effect back
 * through GetRobotCurrentParameter. It covers point and route walks, pause, resume and cancel,
 * maps read from JSON files, repositioning and manual walking. Call order matters, because the
 * controller refuses a pause or cancel unless a navigation is under way.
 */
using Inspection.Base;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Inspection.Tests
{
    /// <summary>
    /// 导航功能：导航、路线、暂停、地图、重定位、手动
    /// </summary>
    public class NavigationJobsTests : ConnectedRobot
    {
        static readonly NavigationPoint Lm1 = new NavigationPoint { Name = "LM1" };
        static readonly NavigationPoint Lm2 = new NavigationPoint { Name = "LM2" };

        [Fact]
        public void AutoWalkThenPauseResumeAndCancel()
        {
            Assert.True(Robot.AutoWalk("inspect", Lm1, 100));
            RobotState state = Robot.GetRobotCurrentParameter();
            Assert.Equal(RobotWorkingState.Working, state.WorkingState);
            Assert.True(state.AutoMode);
            Assert.Equal("inspect", state.MissionName);
            Assert.Equal("暂停Success", Robot.RobotWalkingSuspended(-1));
            Assert.Equal("Success", Robot.RobotWalkingRecovery());
            Assert.Equal("Success", Robot.RobotWalkingCancel());
            Assert.Equal(RobotWorkingState.Sleep, Robot.GetRobotCurrentParameter().WorkingState);
            // The first cancel ended navigation, so this one finds nothing to stop.
            Assert.Equal("InvalidControlMode", Robot.RobotWalkingCancel());
        }

        [Fact]
        public void RouteNeedsAtLeastOneLeg()
        {
            NavigationPoint lm3 = new NavigationPoint { Name = "LM3" };
            Assert.True(Robot.AutoWalk("route", new List<NavigationPoint> { Lm1, Lm2, lm3 }, new List<int> { 100, 50 }));
            Assert.True(Robot.GetRobotCurrentParameter().AutoMode);
            Robot.RobotWalkingCancel();
            // One point makes no leg, and the controller refuses an empty task list because it
            // then has no target.
            Assert.False(Robot.AutoWalk("route", new List<NavigationPoint> { Lm1 }, new List<int>()));
        }

        [Fact]
        public void TimedPauseOfZeroResumesAtOnce()
        {
            // Without a running navigation the pause would be refused.
            Robot.AutoWalk("inspect", Lm2, 100);
            Assert.Equal("暂停0后继续运行Success", Robot.RobotWalkingSuspended(0));
        }

        [Fact]
        public void GetMapCopiesBoundsPointsAndEveryCurve()
        {
            // The controller's LoadGetMap reads name.json from this maps folder under
            // AppContext.BaseDirectory.
            string maps = Path.Combine(AppContext.BaseDirectory, "maps");
            Directory.CreateDirectory(maps);
            File.WriteAllText(Path.Combine(maps, "test.json"), """
                { "Header": { "MapName": "test", "MinPos": { "X": -1, "Y": -2 }, "MaxPos": { "X": 9, "Y": 8 }, "Version": "2" },
                  "NormalPosList": [ { "X": 1, "Y": 1 } ],
                  "AdvancedPointList": [ { "InstanceName": "A", "Point": { "X": 1, "Y": 2 } }, { "InstanceName": "B", "Point": { "X": 3, "Y": 4 } } ],
                  "AdvancedCurveList": [
                    { "StartPos": { "Pos": { "X": 1, "Y": 2 } }, "EndPos": { "Pos": { "X": 3, "Y": 4 } }, "ControlPos1": { "X": 5, "Y": 6 }, "ControlPos2": { "X": 7, "Y": 8 } },
                    { "StartPos": { "Pos": { "X": 3, "Y": 4 } }, "EndPos": { "Pos": { "X": 1, "Y": 2 } }, "ControlPos1": { "X": 0, "Y": 1 }, "ControlPos2": { "X": 2, "Y": 3 } } ] }
                """);
            // A header-only map deserializes with null lists, and GetMap is expected to return
            // empty NavPoint and Path for them.
            File.WriteAllText(Path.Combine(maps, "bare.json"), """{ "Header": { "MapName": "bare" } }""");

            Map map = Robot.GetMap("test");
            // LeftTop comes from MinPos and BottomRight from MaxPos: -1 is MinPos.X and 8 is
            // MaxPos.Y.
            Assert.Equal(("test", "2", -1.0, 8.0), (map.MapName, map.Version, map.LeftTop.X, map.BottomRight.Y));
            Assert.Single(map.Point);
            Assert.Equal(new[] { ("A", 1.0), ("B", 3.0) }, map.NavPoint.ConvertAll(p => (p.Name, p.Point.X)));
            // Each curve becomes a path. The tuple takes start X, end X, first control X and
            // second control Y, giving (1, 3, 5, 8) and then (3, 1, 0, 3) for the reversed curve.
            Assert.Equal(new[] { (1.0, 3.0, 5.0, 8.0), (3.0, 1.0, 0.0, 3.0) }, map.Path.ConvertAll(p =>
                (p.StartPoint.Point.X, p.EndPoint.Point.X, p.ControlPoint1.Point.X, p.ControlPoint2.Point.Y)));

            Map bare = Robot.GetMap("bare");
            Assert.Empty(bare.NavPoint);
            Assert.Empty(bare.Path);
        }

        [Fact]
        public void RepositioningSetsPoseAndZeroGoesHome()
        {
            Assert.True(Robot.RobotRepositioning(new Pose2D(1, 2, 0.5)));
            Pose2D at = Robot.GetRobotCurrentParameter().Location;
            Assert.Equal((1.0, 2.0, 0.5), (at.X, at.Y, at.A));
            // Whether the zero pose goes out as a home reposition or as coordinates, the
            // controller stores 0, 0, 0.
            Assert.True(Robot.RobotRepositioning(new Pose2D(0, 0, 0)));
            at = Robot.GetRobotCurrentParameter().Location;
            Assert.Equal((0.0, 0.0, 0.0), (at.X, at.Y, at.A));
        }

        [Fact]
        public void ManualDriveAndUnknownOrder()
        {
            // Manual moves set navigation type 0 in the controller while path navigation sets 1,
            // which is in line with AutoMode being false here.
            Assert.True(Robot.Walk(1, 50));
            RobotState state = Robot.GetRobotCurrentParameter();
            Assert.Equal(RobotWorkingState.Working, state.WorkingState);
            Assert.False(state.AutoMode);
            Assert.False(Robot.Walk(9, 50));
        }
    }
}
