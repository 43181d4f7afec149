// Stand-in for the CAD host's .NET API: only the members the plug-in calls.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute(string name) : Attribute { public string Name => name; }
}

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// Writes to standard output in this stub, whereas AutoCAD writes the message to the command
    /// line.
    /// </summary>
    public class Editor { public void WriteMessage(string message) => Console.Write(message); }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        public DatabaseServices.Database Database { get; } = new();
        public EditorInput.Editor Editor { get; } = new();
    }
    public class DocumentCollection { public Document MdiActiveDocument { get; set; } }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application { public static DocumentCollection DocumentManager { get; } = new(); }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead }
    public record struct ObjectId(int Index);
    public class DBObject { }
    public class BlockReference : DBObject { public Matrix3d BlockTransform { get; set; } = Matrix3d.Identity; }
    public class Database
    {
        internal readonly List<DBObject> Objects = [];
        public TransactionManager TransactionManager => new(this);
        public ObjectId AddDBObject(DBObject obj) { Objects.Add(obj); return new(Objects.Count - 1); }
    }
    public class TransactionManager(Database db) { public Transaction StartTransaction() => new(db); }
    public class Transaction(Database db) : IDisposable
    {
        public DBObject GetObject(ObjectId id, OpenMode mode) => db.Objects[id.Index];
        /// <summary>
        /// Commit and Dispose do nothing here, whereas in AutoCAD disposing a transaction that was
        /// not committed aborts its changes.
        /// </summary>
        public void Commit() { }
        public void Dispose() { }
    }
    public static class HostApplicationServices
    {
        public static Database WorkingDatabase => ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    public record struct Point3d(double X, double Y, double Z);
    public record struct Vector3d(double X, double Y, double Z)
    {
        public Vector3d GetNormal() { double l = Math.Sqrt(X * X + Y * Y + Z * Z); return new(X / l, Y / l, Z / l); }
        public Vector3d CrossProduct(Vector3d v) => new(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
    }
    public record CoordinateSystem3d(Point3d Origin, Vector3d Xaxis, Vector3d Yaxis, Vector3d Zaxis);
    /// <summary>
    /// A reference type here, whereas in AutoCAD Matrix3d is a value type.
    /// </summary>
    public class Matrix3d
    {
        readonly double[] m;
        public Matrix3d(double[] values) => m = values.Length == 16 ? (double[])values.Clone() : throw new ArgumentException("16 values expected");
        public static Matrix3d Identity => new([1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1]);
        Vector3d Column(int j) => new(m[j], m[4 + j], m[8 + j]);
        public CoordinateSystem3d CoordinateSystem3d => new(new(m[3], m[7], m[11]), Column(0), Column(1), Column(2));
    }
}
