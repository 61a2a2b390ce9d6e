// Stand-in for the civil layer's alignment entity list (Autodesk.Civil.DatabaseServices.AlignmentEntityCollection).
using System;
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
    public class AlignmentEntityCollection
    {
        private readonly List<AlignmentEntity> entities;

        internal AlignmentEntityCollection(List<AlignmentEntity> entities) { this.entities = entities; }

        public int Count => entities.Count;

        /// The entity at that place along the alignment, counting from 0.
        public AlignmentEntity GetEntityByOrder(int order)
        {
            if (order < 0 || order >= entities.Count)
                throw new ArgumentOutOfRangeException("order");
            return entities[order];
        }
    }
}
