// Stand-in for the civil layer's native pressure pipe network (AeccDbPressurePipeNetwork), as far as
// its pipe runs go: each run follows an alignment, holds the parts laid along it and may have a
// reference profile.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Internal
{
    public unsafe struct AeccDbPressurePipeNetwork
    {
        private IntPtr runs;

        internal sealed class Run
        {
            public ObjectId AlignmentId;
            public ObjectId ReferenceProfileId;
            public readonly List<ObjectId> PartIds = new List<ObjectId>();
        }

        public static AeccDbPressurePipeNetwork* create()
        {
            var network = (AeccDbPressurePipeNetwork*)Marshal.AllocHGlobal(sizeof(AeccDbPressurePipeNetwork));
            network->runs = GCHandle.ToIntPtr(GCHandle.Alloc(new List<Run>()));
            return network;
        }

        public static void addPipeRun(AeccDbPressurePipeNetwork* network, ObjectId alignmentId) =>
            Runs(network).Add(new Run { AlignmentId = alignmentId });

        public static int getPipeRunCount(AeccDbPressurePipeNetwork* network) => Runs(network).Count;

        public static ObjectId getPipeRunAlignmentId(AeccDbPressurePipeNetwork* network, int index) => Runs(network)[index].AlignmentId;

        /// Adds the part to the run that follows the alignment; false where the network has no such run.
        public static bool addPartToRun(AeccDbPressurePipeNetwork* network, ObjectId alignmentId, ObjectId partId)
        {
            Run run = Find(network, alignmentId);
            run?.PartIds.Add(partId);
            return run != null;
        }

        public static void setReferenceProfile(AeccDbPressurePipeNetwork* network, ObjectId alignmentId, ObjectId profileId)
        {
            Run run = Find(network, alignmentId);
            if (run != null)
                run.ReferenceProfileId = profileId;
        }

        public static void resetReferenceProfile(AeccDbPressurePipeNetwork* network, ObjectId alignmentId) =>
            setReferenceProfile(network, alignmentId, ObjectId.Null);

        /// Drops the run; its parts and its alignment are erased when asked. False where the network
        /// has no run along the alignment.
        public static bool removePipeRun(AeccDbPressurePipeNetwork* network, ObjectId alignmentId, bool removeParts, bool removePath)
        {
            Run run = Find(network, alignmentId);
            if (run == null)
                return false;
            Runs(network).Remove(run);
            if (removeParts)
                foreach (ObjectId part in run.PartIds.Where(id => !id.IsNull && !id.IsErased))
                    part.GetObject(OpenMode.ForWrite).Erase();
            if (removePath && !alignmentId.IsNull && !alignmentId.IsErased)
                alignmentId.GetObject(OpenMode.ForWrite).Erase();
            return true;
        }

        private static List<Run> Runs(AeccDbPressurePipeNetwork* network) => (List<Run>)GCHandle.FromIntPtr(network->runs).Target;

        private static Run Find(AeccDbPressurePipeNetwork* network, ObjectId alignmentId) =>
            Runs(network).FirstOrDefault(r => r.AlignmentId == alignmentId);
    }
}
