using System.Collections.Generic;
using System.Drawing;
using GalleNia.Tools;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// The motion path of an object: time 0..100 runs along the keyframes by chord length.
	/// </summary>
	public class CurveTests
	{
		static void Near(float x, float y, PointF p)
		{
			Assert.InRange(p.X, x - 0.05f, x + 0.05f);
			Assert.InRange(p.Y, y - 0.05f, y + 0.05f);
		}

		[Fact]
		public void LinearPathIsTimedByLengthAndMirroredBeforeTheStart()
		{
			Curve c = new Curve(new List<Point> { new Point(0, 0), new Point(30, 0), new Point(30, 40) }, false);
			c.Spline = false;
			float knee = 100f * 30f / 70f;
			Near(0, 0, c.GetValue(0));
			Near(15, 0, c.GetValue(knee / 2));
			Near(30, 0, c.GetValue(knee));
			Near(30, 20, c.GetValue((knee + 100f) / 2));
			Near(30, 40, c.GetValue(100));
			Near(-15, 0, c.GetValue(-knee / 2));
			Near(0, 0, c.GetValue(150));
		}

		[Fact]
		public void ClosedLoopReturnsToItsStartAndAngleFollowsTheDirection()
		{
			Curve c = new Curve(new List<Point> { new Point(0, 0), new Point(100, 0), new Point(100, 100) }, true);
			Assert.Equal(4, c.KeyFrames.Count);
			Near(0, 0, c.GetValue(100));
			Assert.Equal(0f, c.GetAngle(50));
			c.AngleFollowTrajectory = true;
			c.Spline = false;
			// Moving straight down on screen: atan2 gives 90, negated and shifted by 180.
			float t = 100f * 150f / (200f + 141.421f);
			Assert.InRange(c.GetAngle(t), 89.5f, 90.5f);
		}
	}
}
