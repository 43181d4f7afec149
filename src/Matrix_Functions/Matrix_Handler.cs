using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;

namespace Matrix_Functions
{
    public class Matrix_Handler
    {
        public static Matrix3d BuildMatrix(Vector3d x, Vector3d y, Vector3d z, Point3d insertP)
        {
            Matrix3d newMat = Matrix3d.Identity;
            // The array is row-major: each axis fills a column and the origin fills the fourth
            // column, so the matrix maps local coordinates into the frame.
            double[] matrix = new double[]
        {
            x.X, y.X, z.X, insertP.X,
            x.Y, y.Y, z.Y, insertP.Y,
            x.Z, y.Z, z.Z, insertP.Z,
            0.0, 0.0, 0.0, 1.0
        };
            // If the constructor rejects the values, the identity matrix is returned instead, so
            // callers cannot tell a failed build from an identity result.
            try
            {
                newMat = new Matrix3d(matrix);
            }
            catch { }
            return newMat;
        }
        public static Matrix3d GetTransMatrix(ObjectId objId)
        {
            using (Transaction trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                // The as cast yields null for any other entity type, which the next check turns
                // into identity.
                BlockReference br = trans.GetObject(objId, OpenMode.ForRead) as BlockReference;
                if (br == null)
                {
                    // Return default identity matrix if not a block reference
                    return Matrix3d.Identity;
                }
                return br.BlockTransform;
            }
        }
        public static Matrix3d NormalizeMatrix(Matrix3d mat)
        {
            // Each axis is scaled to unit length, so scaling is removed while axis directions and
            // the origin are kept.
            Vector3d xAxis = mat.CoordinateSystem3d.Xaxis.GetNormal();
            Vector3d yAxis = mat.CoordinateSystem3d.Yaxis.GetNormal();
            Vector3d zAxis = mat.CoordinateSystem3d.Zaxis.GetNormal();
            Point3d origin = mat.CoordinateSystem3d.Origin;

            // Build the new matrix with the adjusted vectors
            return BuildMatrix(xAxis, yAxis, zAxis, origin);
        }

        public static Matrix3d FlattenMatrixByX(Matrix3d mat)
        {
            // Take the axes of the provided matrix
            Vector3d xAxis = mat.CoordinateSystem3d.Xaxis;
            Vector3d yAxis = mat.CoordinateSystem3d.Yaxis;
            Vector3d zAxis = mat.CoordinateSystem3d.Zaxis;

            // Flatten the X-axis by normalizing it in the XY plane
            xAxis = new Vector3d(xAxis.X, xAxis.Y, 0).GetNormal();

            // Set the Z-axis to be straight up along the world Z-axis
            zAxis = new Vector3d(0, 0, 1);

            // Recompute the Y-axis as the cross product of Z and X to ensure orthogonality
            yAxis = zAxis.CrossProduct(xAxis).GetNormal();

            // Build the new matrix with the adjusted vectors
            return BuildMatrix(xAxis, yAxis, zAxis, mat.CoordinateSystem3d.Origin);
        }

    }
}
