/*
 * Describes a structural member component by its two end shapes. StartNodeDescriptor and
 * EndNodeDescriptor each build a MemberComponentShape from a node and its offset, and
 * MemberComponentObjectProperties lists both descriptors under the member-component caption.
 * MemberComponentPropertyProvider and MemberComponentProviderFactory expose that list for
 * MemberComponent objects with type-specific behavior.
 */
using Autodesk.Aec;
using Autodesk.Aec.PropertyManagement;
using Autodesk.Aec.Structural.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    #region descriptors
    public class StartNodeDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public StartNodeDescriptor()
        {
            Name = "StartNode";
            DisplayName = StringResourceManager.GetString("StructuralMember.MemberComponent.StartShape");
            this.ValueProvider = this;
        }

        #region IPropertyValueProvider Members

        /// <summary>
        /// Anything that is not a MemberComponent yields null; otherwise the shape pairs the start
        /// node with the start offset.
        /// </summary>
        public virtual object getPropertyValue(object obj)
        {
            if (obj is Autodesk.Aec.Structural.DatabaseServices.MemberComponent)
            {
                Autodesk.Aec.Structural.DatabaseServices.MemberComponent mc = obj as Autodesk.Aec.Structural.DatabaseServices.MemberComponent;
                return new MemberComponentShape(mc.StartNode, mc.StartOffset);
            }
            return null;
        }

        #endregion
    }

    public class EndNodeDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public EndNodeDescriptor()
        {
            Name = "EndNode";
            DisplayName = StringResourceManager.GetString("StructuralMember.MemberComponent.EndShape");
            this.ValueProvider = this;
        }

        #region IPropertyValueProvider Members

        /// <summary>
        /// The end shape also receives the start node's ShapeId as a third argument, so the end
        /// value is built from both nodes.
        /// </summary>
        public virtual object getPropertyValue(object obj)
        {
            if (obj is Autodesk.Aec.Structural.DatabaseServices.MemberComponent)
            {
                Autodesk.Aec.Structural.DatabaseServices.MemberComponent mc = obj as Autodesk.Aec.Structural.DatabaseServices.MemberComponent;
                return new MemberComponentShape(mc.EndNode, mc.EndOffset, mc.StartNode.ShapeId);
            }
            return null;
        }

        #endregion
    }
    #endregion

    public class MemberComponentObjectProperties : _GSimpleObjectProperties<Autodesk.Aec.Structural.DatabaseServices.MemberComponent>
    {
        public MemberComponentObjectProperties()
        { }
        public MemberComponentObjectProperties(object obj)
            : base(obj)
        { }
        public MemberComponentObjectProperties(object obj, IObjectProperties parent)
            : base(obj, parent)
        { }

        protected override string getLocalString()
        {
            return StringResourceManager.GetString("StructuralMember.MemberComponent");
        }

        /// <summary>
        /// The start descriptor is added before the end descriptor, which fixes their order in
        /// m_properties.
        /// </summary>
        protected override void addPropertyDescriptors()
        {
            m_properties.Add(new StartNodeDescriptor());
            m_properties.Add(new EndNodeDescriptor());
        }
    }
    public class MemberComponentPropertyProvider : _GSimplePropertyProvider<MemberComponentObjectProperties, Autodesk.Aec.Structural.DatabaseServices.MemberComponent>
    {
        public MemberComponentPropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider, false, true) { }
        public MemberComponentPropertyProvider()
            : base()
        { }

        /// <summary>
        /// Shares the member-component caption with MemberComponentObjectProperties, so the
        /// provider and its property list carry the same label.
        /// </summary>
        protected override string getLocalString()
        {
            return StringResourceManager.GetString("StructuralMember.MemberComponent");
        }
    }

    public class MemberComponentProviderFactory : _GPropertyProviderFactory<MemberComponentPropertyProvider, MemberComponent>
    {
        /// <summary>
        /// TypeSpecific behavior sets this factory apart from the generic Point3d and Curve
        /// factories.
        /// </summary>
        public MemberComponentProviderFactory()
            : base(PropertyCollectionBehaviorType.TypeSpecific)
        { }
    }
}
