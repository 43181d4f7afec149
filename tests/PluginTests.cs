/*
 * Checks the plug-in's test command and the Matrix_Handler matrix helpers against the stubbed
 * host. Tests that use the document install a fresh Document first, because WorkingDatabase and
 * editor output both go through MdiActiveDocument. Matrix tests build a frame with Frame and
 * compare its CoordinateSystem3d, whose origin is the fourth column and whose axes are the first
 * three columns.
 */
using System;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Matrix_Functions;
using Xunit;

public class PluginTests
{
    static Matrix3d Frame(Vector3d x, Vector3d y, Vector3d z) => Matrix_Handler.BuildMatrix(x, y, z, new Point3d(7, 8, 9));

    [Fact]
    public void TestCommandWritesToCommandLine()
    {
        Application.DocumentManager.MdiActiveDocument = new Document();
        var output = new StringWriter();
        // Output is redirected because the stub editor prints through Console.
        Console.SetOut(output);
        new Matrxi_Handler.Commands().cmd_test();
        Assert.Equal("hello, developer!\n", output.ToString());
    }

    [Fact]
    public void BuildMatrixPutsAxesInColumnsAndPointInFourth()
    {
        var cs = Frame(new(1, 2, 3), new(4, 5, 6), new(-1, 0, 2)).CoordinateSystem3d;
        Assert.Equal(new CoordinateSystem3d(new(7, 8, 9), new(1, 2, 3), new(4, 5, 6), new(-1, 0, 2)), cs);
    }

    [Fact]
    public void GetTransMatrixReadsBlockTransformElseIdentity()
    {
        Application.DocumentManager.MdiActiveDocument = new Document();
        var db = HostApplicationServices.WorkingDatabase;
        var block = new BlockReference { BlockTransform = Frame(new(2, 0, 0), new(0, 2, 0), new(0, 0, 2)) };
        Assert.Same(block.BlockTransform, Matrix_Handler.GetTransMatrix(db.AddDBObject(block)));
        Assert.Equal(Matrix3d.Identity.CoordinateSystem3d, Matrix_Handler.GetTransMatrix(db.AddDBObject(new DBObject())).CoordinateSystem3d);
    }

    [Fact]
    public void NormalizeMatrixGivesUnitAxes()
    {
        // Axis (3,4,0) has length 5, so it is expected as (0.6,0.8,0); (0,0,-2) becomes (0,0,-1),
        // and the origin stays (7,8,9).
        var cs = Matrix_Handler.NormalizeMatrix(Frame(new(3, 4, 0), new(0, 0, -2), new(0, 5, 0))).CoordinateSystem3d;
        Assert.Equal(new CoordinateSystem3d(new(7, 8, 9), new(0.6, 0.8, 0), new(0, 0, -1), new(0, 1, 0)), cs);
    }

    [Fact]
    public void FlattenMatrixByXLevelsXAxis()
    {
        var cs = Matrix_Handler.FlattenMatrixByX(Frame(new(3, 4, 5), new(0, 1, 0), new(1, 0, 0))).CoordinateSystem3d;
        // The expected x axis is (3,4,5) with Z dropped and scaled to (0.6,0.8,0), y is that
        // turned a quarter turn in the plane, and z is (0,0,1).
        Assert.Equal(new CoordinateSystem3d(new(7, 8, 9), new(0.6, 0.8, 0), new(-0.8, 0.6, 0), new(0, 0, 1)), cs);
    }
}
