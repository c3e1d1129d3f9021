/*
 * Moves a point along a path through a list of keyframes, driven by a time parameter from 0 to
 * 100. The constructor converts the points and, for a loop, appends the first point again so the
 * path closes. ComputeDistances maps each keyframe to its share of the total chord length, and
 * GetValue2 uses that table to find the segment for a given time and its local fraction. _Curve
 * picks four neighbouring keyframes through getKF, which wraps or extrapolates past the ends, and
 * blends them linearly or with a cubic Hermite spline. GetAngle samples two nearby points to get a
 * heading for the current time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalleNia.Tools
{
    public class Curve
    {
        private enum TCurve { LINEAR, SPLINE };

        private bool _loop;
        private bool _angleFollowTrajectory;
        /// <summary>
        /// Holds the closing duplicate of the first point when _loop is set, so its count is one
        /// more than the input list's.
        /// </summary>
        private List<PointF> _keyframes = new List<PointF>();
        /// <summary>
        /// Runs parallel to _keyframes: entry i is keyframe i's position on the 0..100 time scale.
        /// </summary>
        private List<float> _distances = new List<float>();
        private TCurve _mode = TCurve.SPLINE;

        /// <summary>
        /// k must hold at least one point, because k[0] and _keyframes[0] are read.
        /// </summary>
        public Curve(List<Point> k, bool loop)
        {
            _loop = loop;
            _keyframes.Clear();
            foreach (Point p in k)
            {
                _keyframes.Add(new PointF(p.X,p.Y));
            }
            if (loop)
            {
                _keyframes.Add(new PointF(k[0].X,k[0].Y));
            }
            ComputeDistances();
        }

        public bool AngleFollowTrajectory
        {
            set
            {
                _angleFollowTrajectory = value;
            }
        }

        public bool Spline
        {
            set
            {
                if (value)
                {
                    _mode = TCurve.SPLINE;
                }
                else
                {
                    _mode = TCurve.LINEAR;
                }
                ComputeDistances();
            }
        }

        /// <summary>
        /// Returns the list itself; _distances is rebuilt only by the constructor and the Spline
        /// setter.
        /// </summary>
        public List<PointF> KeyFrames
        {
            get
            {
                return _keyframes;
            }
        }

        /// <summary>
        /// Uses straight chord lengths whatever the mode, so the table is the same for both modes.
        /// For (0,0),(3,4),(3,10) the chords are 5 and 6, the total is 11, and the table is 0,
        /// 45.45, 100.
        /// </summary>
        private void ComputeDistances()
        {
            List<float> distSeg=new List<float>();
            _distances.Clear();
            distSeg.Add(0);
            
            bool first=true;
            PointF prev=_keyframes[0];
            float length=0;
            foreach (PointF p in _keyframes)
            {
                if (!first)
                {
                    float dx = p.X - prev.X;
                    float dy = p.Y - prev.Y;
                    float dist = (float)Math.Sqrt(dx * dx + dy * dy);
                    length += dist;
                    distSeg.Add(length);
                }
                prev = p;
                first = false;
            }

            float scale=100.0f/length;
            
            foreach (float d in distSeg)
            {
                _distances.Add(d * scale);
            }
        }

        /// <summary>
        /// Returns 0 unless AngleFollowTrajectory was set. The two sample times stay 2 apart and
        /// are shifted to lie inside 0..100.
        /// </summary>
        public float GetAngle(float time)
        {
            if (_angleFollowTrajectory)
            {
                float t1=time-1;
                float t2=time+1;
                if (t1<0)
                {
                    t1=0;
                    t2=2;
                }
                if (t2>100)
                {
                    t1=98;
                    t2=100;
                }
                PointF p1=GetValue(t1);
                PointF p2=GetValue(t2);
                PointF dp=new PointF(p2.X-p1.X,p2.Y-p1.Y);
                // Negating atan2 and adding 180 puts the result in 0..360. A direction of (1,0)
                // gives 180 and (0,1) gives 90.
                double angle=-Math.Atan2(dp.Y,dp.X) * 180 / Math.PI + 180;
                float amount=1;
                float offset=0;

                // Offset 0 and offset 360 stand for the same heading. Choosing the one nearer the
                // angle keeps the blend below from turning the long way round.
                if (angle>180)
                {
                    offset=360;
                }

                // Ramps from the offset to the real heading over the first 10 time units. For
                // example, at time 5 with a heading of 270, amount is 0.5 and the result is 135 +
                // 180 = 315.
                if (time<10)
                {
                    amount=time/10;
                }

                // On a loop the heading ramps back to the offset over the last 10 units, so the
                // end matches the start.
                if (_loop && time>90)
                {
                    amount=1.0f-(time-90.0f)/10.0f;
                }

                angle=angle*amount+offset*(1.0f-amount);
                return (float)angle;
            }

            return 0.0f;
        }

        /// <summary>
        /// A negative time reflects the point at -time through the start point (2*start - p2),
        /// which continues the path backwards before it begins.
        /// </summary>
        public PointF GetValue(float time)
        {
            if (time<0)
            {
                PointF p1=GetValue2(0);
                PointF p2=GetValue2(-time);
                PointF dp=new PointF(p2.X-p1.X,p2.Y-p1.Y);
                return new PointF(p1.X-dp.X,p1.Y-dp.Y);
            }
            return GetValue2(time);
        }
        
        /// <summary>
        /// Finds the first keyframe whose table entry reaches time. With the table 0, 45.45, 100
        /// and time 50, n is 2 and the fraction in segment 1 is (50 - 45.45) / 54.55, about 0.083.
        /// A time past the last entry falls through and returns the first keyframe.
        /// </summary>
        private PointF GetValue2(float time)
        {
            float pred=0;
            float next;

            for (int n = 0; n < _keyframes.Count; n++)
            {
                next = _distances[n];
                if (next >= time)
                {
                    if (n==0)
                    {
                        return _keyframes[0];
                    }
                    PointF pv = _Curve(n - 1, (time - pred) / (next - pred));
                    return pv;
                }
                pred = next;
            }

            return _keyframes[0];
        }

        /// <summary>
        /// Supplies the neighbours the spline needs outside the list.
        /// </summary>
        private PointF getKF(int nSubPoint)
        {
            int count = _keyframes.Count;

            if (nSubPoint >= 0 && nSubPoint < count)
            {
                return _keyframes[nSubPoint];
            }
            else
            {
                int n;
                if (_loop)
                {
                    // For a loop, index -1 maps to count-2 and index count maps to 1. Both skip
                    // the closing duplicate, so the tangent at the seam uses real neighbours.
                    // Indices further out clamp to 0.
                    n = 0;
                    if (nSubPoint < 0)
                    {
                        n = nSubPoint + count - 1;
                    }
                    else
                    {
                        n = nSubPoint - count + 1;
                    }
                    if (n < 0)
                    {
                        n = 0;
                    }
                    if (n > count - 1)
                    {
                        n = 0;
                    }
                    return _keyframes[n];
                }
                else
                {
                    // An open path extends straight along its first or last segment, and this
                    // needs at least two keyframes. Index -1 gives 2*k0 - k1.
                    if (nSubPoint < 0)
                    {
                        PointF dirPoint=new PointF();
                        PointF newPoint=new PointF();
                        dirPoint.X=_keyframes[0].X-_keyframes[1].X;
                        dirPoint.Y=_keyframes[0].Y-_keyframes[1].Y;
                        newPoint.X=_keyframes[0].X-dirPoint.X*nSubPoint;
                        newPoint.Y=_keyframes[0].Y-dirPoint.Y*nSubPoint;

                        return newPoint;
                    }
                    else
                    {
                        PointF dirPoint=new PointF();
                        PointF newPoint=new PointF();
                        dirPoint.X=_keyframes[count-1].X-_keyframes[count-2].X;
                        dirPoint.Y=_keyframes[count-1].Y-_keyframes[count-2].Y;
                        newPoint.X=_keyframes[count-1].X+dirPoint.X*(nSubPoint-count+1);
                        newPoint.Y=_keyframes[count-1].Y+dirPoint.Y*(nSubPoint-count+1);

                        return newPoint;
                    }
                }

            }
        }

        /// <summary>
        /// Segment nSubPoint runs from p1 to p2, with delta from 0 to 1. p0 and p3 only shape the
        /// spline tangents.
        /// </summary>
        private PointF _Curve(int nSubPoint, float delta)
        {
            PointF p0 = getKF(nSubPoint - 1);
            PointF p1 = getKF(nSubPoint);
            PointF p2 = getKF(nSubPoint + 1);
            PointF p3 = getKF(nSubPoint + 2);
            
            float x=0;
            float y=0;
            
            switch (_mode)
            {
                case TCurve.LINEAR:
                    x = Linear(delta, p0.X, p1.X, p2.X, p3.X);
                    y = Linear(delta, p0.Y, p1.Y, p2.Y, p3.Y);
                    break;
                case TCurve.SPLINE:
                    x = H_Spline(delta, p0.X, p1.X, p2.X, p3.X);
                    y = H_Spline(delta, p0.Y, p1.Y, p2.Y, p3.Y);
                    break;
            }
            return new PointF(x, y);
        }

        /// <summary>
        /// Picks neighbour indices by wrapping around the list itself rather than calling getKF, so
        /// it does the same whatever the value of _loop.
        /// </summary>
        private PointF old_Curve(int nSubPoint, float delta)
        {
            int p0, p1, p2, p3;
            int count = _keyframes.Count;

            p1 = nSubPoint;

            if (nSubPoint == 0)
            {
                if (count > 2)
                {
                    p0 = count - 2;
                }
                else
                {
                    p0 = count - 1;
                }
            }
            else
            {
                p0 = (nSubPoint - 1);
            }

            if (nSubPoint == (count - 1))
            {
                if (count == 1)
                {
                    p2 = 0;
                }
                else
                {
                    p2 = 1;
                }
            }
            else
            {
                p2 = (nSubPoint + 1);
            }

            if (nSubPoint == (count - 1))
            {
                if (count > 1)
                {
                    p3 = 1;
                }
                else
                {
                    p3 = 0;
                }
            }
            else if (nSubPoint == (count - 2))
            {
                if (count > 1)
                {
                    p3 = 1;
                }
                else
                {
                    p3 = 0;
                }
            }
            else
            {
                p3 = nSubPoint + 2;
            }

            
            
            float x = 0;
            float y = 0;

            switch (_mode)
            {
                case TCurve.LINEAR:
                    x = Linear(delta, _keyframes[p0].X, _keyframes[p1].X, _keyframes[p2].X, _keyframes[p3].X);
                    y = Linear(delta, _keyframes[p0].Y, _keyframes[p1].Y, _keyframes[p2].Y, _keyframes[p3].Y);
                    break;
                case TCurve.SPLINE:
                    x = H_Spline(delta, _keyframes[p0].X, _keyframes[p1].X, _keyframes[p2].X, _keyframes[p3].X);
                    y = H_Spline(delta, _keyframes[p0].Y, _keyframes[p1].Y, _keyframes[p2].Y, _keyframes[p3].Y);
                    break;
            }
            return new PointF(x, y);
        }

        /// <summary>
        /// Ignores p0 and p3, which it takes so that its signature matches H_Spline.
        /// </summary>
        private float Linear(float fPercentage, float p0, float p1, float p2, float p3)
        {
            return (p1 + (p2 - p1) * fPercentage);
        }

        /// <summary>
        /// Cubic Hermite interpolation whose tangents are the averaged neighbouring differences,
        /// (p2 - p0) / 2 and (p3 - p1) / 2. It returns p1 at t = 0 and p2 at t = 1. For p0..p3 = 0,
        /// 0, 10, 10 at t = 0.5, both tangents are 5 and the terms give 0 + 0.625 - 0.625 + 5 = 5.
        /// </summary>
        private float H_Spline(float fPercentage, float p0, float p1, float p2, float p3)
        {
            float t = fPercentage;
            float A = t * t;
            float B = A * t;
            float m0 = 0.5f * (p1 - p0 + p2 - p1);
            float m1 = 0.5f * (p2 - p1 + p3 - p2);
            float val=(2.0f * B - 3.0f * A + 1.0f) * p1
                + (B - 2.0f * A + t) * m0
                + (B - A) * m1
                + (-2.0f * B + 3.0f * A) * p2;
            return val;
        }
    }
}
