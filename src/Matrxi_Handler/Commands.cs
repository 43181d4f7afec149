/*
 * Registers an AutoCAD command named TEST that prints a greeting on the active document's command
 * line, inside a transaction that reads or changes no database objects.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;

namespace Matrxi_Handler
{
    public class Commands
    {
        [Autodesk.AutoCAD.Runtime.CommandMethod("TEST")]
        public void cmd_test()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                // Write a hello world message to the command line
                ed.WriteMessage("hello, developer!\n");

                // Committing ends the transaction normally; disposing an uncommitted one would
                // abort it.
                trans.Commit();
            }
        }
    }
}
