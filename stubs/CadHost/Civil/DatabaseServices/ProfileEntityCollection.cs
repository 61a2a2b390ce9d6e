// Stand-in for the civil layer's profile entity list (Autodesk.Civil.DatabaseServices.ProfileEntityCollection):
// entities chained by id from FirstEntity to LastEntity; ids count from 1 in order.
using System;
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
    public class ProfileEntityCollection
    {
        private readonly List<ProfileEntity> entities;

        internal ProfileEntityCollection(List<ProfileEntity> entities)
        {
            this.entities = entities;
            for (int i = 0; i < entities.Count; i++)
            {
                entities[i].EntityId = (uint)(i + 1);
                entities[i].EntityBefore = (uint)i;
                entities[i].EntityAfter = i + 1 < entities.Count ? (uint)(i + 2) : 0;
            }
        }

        public int Count => entities.Count;
        public uint FirstEntity => entities.Count == 0 ? 0 : 1u;
        public uint LastEntity => (uint)entities.Count;

        public ProfileEntity EntityAtId(uint id)
        {
            if (id < 1 || id > entities.Count)
                throw new ArgumentOutOfRangeException("id");
            return entities[(int)id - 1];
        }
    }
}
