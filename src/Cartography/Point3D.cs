using System;

namespace ZENLEREX.Win.Reporting.Basics.Cartography {
    /// <summary>
    /// A point in space, used to hit-test lines: the mouse is projected onto a line and the
    /// distance to that projection is measured.
    /// </summary>
    public class Point3D {
        #region Fields
        private double _X;
        private double _Y;
        private double _Z;
        #endregion
        public Point3D(double x, double y, double z) {
            _X = x;
            _Y = y;
            _Z = z;
        }
        #region Properties
        public double X {
            get { return _X; }
        }
        public double Y {
            get { return _Y; }
        }
        public double Z {
            get { return _Z; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The point of the segment from lineStart to lineEnd nearest to point. Beyond either end
        /// the end itself is returned; a segment of zero length gives its start.
        /// </summary>
        public static Point3D ProjectOnLine(Point3D point, Point3D lineStart, Point3D lineEnd) {
            double dx = lineEnd.X - lineStart.X;
            double dy = lineEnd.Y - lineStart.Y;
            double dz = lineEnd.Z - lineStart.Z;
            double dLengthSquared = dx * dx + dy * dy + dz * dz;
            if (dLengthSquared == 0) return lineStart;
            double t = ((point.X - lineStart.X) * dx + (point.Y - lineStart.Y) * dy + (point.Z - lineStart.Z) * dz) / dLengthSquared;
            if (t < 0) t = 0;
            if (t > 1) t = 1;
            return new Point3D(lineStart.X + t * dx, lineStart.Y + t * dy, lineStart.Z + t * dz);
        }

        public static double DistanceBetween(Point3D a, Point3D b) {
            double dx = a.X - b.X;
            double dy = a.Y - b.Y;
            double dz = a.Z - b.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
        #endregion
    }
}
