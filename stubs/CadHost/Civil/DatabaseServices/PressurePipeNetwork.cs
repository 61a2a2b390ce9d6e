// Stand-in for the civil layer's pressure pipe network (Autodesk.Civil.DatabaseServices.PressurePipeNetwork):
// its reference alignment, surface and parts list, the pipes laid in it, and its native network with
// the pipe runs (one along each alignment of PipeRunAlignmentIds).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Internal;

namespace Autodesk.Civil.DatabaseServices
{
    public class PressurePipeNetwork : Entity
    {
        private unsafe readonly AeccDbPressurePipeNetwork* imp = AeccDbPressurePipeNetwork.create();

        public ObjectId ReferenceAlignmentId { get; set; }
        public ObjectId ReferenceSurfaceId { get; set; }
        public ObjectId CurrentPartListId { get; set; }

        public unsafe List<ObjectId> PipeRunAlignmentIds
        {
            get => Enumerable.Range(0, AeccDbPressurePipeNetwork.getPipeRunCount(imp))
                .Select(i => AeccDbPressurePipeNetwork.getPipeRunAlignmentId(imp, i)).ToList();
            set
            {
                foreach (ObjectId id in value)
                    AeccDbPressurePipeNetwork.addPipeRun(imp, id);
            }
        }

        internal unsafe AeccDbPressurePipeNetwork* GetImpObj() => imp;

        /// A new network of that name in the drawing; a name in use is refused.
        public static ObjectId Create(Database database, string networkName)
        {
            if (database.Objects.OfType<PressurePipeNetwork>().Any(n => !n.IsErased && string.Equals(n.Name, networkName, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("A pressure network named " + networkName + " exists.", nameof(networkName));
            var network = new PressurePipeNetwork { Name = networkName };
            database.AddObject(network);
            return network.ObjectId;
        }

        /// Lays a pipe of the size along the line, in model space; it joins the run along the
        /// reference alignment where the network has one.
        internal unsafe ObjectId AddLinePipe(LineSegment3d line, AeccPressurePart* size)
        {
            if (!IsWriteEnabled)
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NotOpenForWrite);
            var pipe = new PressurePipe { Start = line.StartPoint, End = line.EndPoint, NetworkId = ObjectId, Layer = Layer };
            foreach (KeyValuePair<int, object> property in AeccPressurePart.getProperties(size))
                AeccDbPressurePart.setAttribute(pipe.GetImpObj(), (uint)property.Key, ((PressurePartContextType)property.Key).ToString(), property.Value);
            var modelSpace = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(Database).GetObject(OpenMode.ForWrite);
            ObjectId pipeId = modelSpace.AppendEntity(pipe);
            AeccDbPressurePipeNetwork.addPartToRun(imp, ReferenceAlignmentId, pipeId);
            return pipeId;
        }
    }
}
