// Stand-in for the civil layer's pressure network part (Autodesk.Civil.DatabaseServices.PressurePart):
// its network, the pipes it is connected to, and its native part with the attributes of its size.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.Runtime;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract class PressurePart : Entity
    {
        private unsafe readonly AeccDbPressurePart* imp = AeccDbPressurePart.create();

        public ObjectId NetworkId { get; set; }
        /// Each connection as "this part's end:pipe handle:pipe's end".
        public List<string> Connections { get; set; } = new List<string>();

        internal unsafe AeccDbPressurePart* GetImpObj() => imp;

        /// Connects an end of this part to an end of a pipe of the same network.
        public void ConnectToPipe(int partConnectorIndex, ObjectId pipeId, int pipeConnectorIndex)
        {
            if (!(pipeId.IsValid && pipeId.GetObject(OpenMode.ForRead) is PressurePipe pipe) || pipe.NetworkId != NetworkId)
                throw new ArgumentException("Not a pipe of this part's network.", nameof(pipeId));
            Connections.Add(partConnectorIndex + ":" + pipeId.Handle + ":" + pipeConnectorIndex);
        }

        /// Fills in the attribute's name and value; false where the part has none of its id.
        public unsafe bool GetAttribute(CivilAttribute attribute)
        {
            if (!AeccDbPressurePart.getAttribute(imp, attribute.AttributeId, out string name, out object value))
                return false;
            attribute.DisplayName = name;
            attribute.DisplayNameLocalized = name;
            attribute.Value = value;
            return true;
        }

        public unsafe AttributeTypeInfo GetAttributeTypeInfo(uint attributeId)
        {
            if (!AeccDbPressurePart.getAttribute(imp, attributeId, out string name, out object value))
                return null;
            return value is Enum ? new AttributeTypeInfoEnum(value.GetType(), false) : new AttributeTypeInfo(false);
        }
    }
}
