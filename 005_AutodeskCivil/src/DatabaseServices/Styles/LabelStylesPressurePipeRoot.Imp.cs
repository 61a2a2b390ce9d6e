using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
  public sealed partial class LabelStylesPressurePipeRoot
  {
    // constructors
    internal LabelStylesPressurePipeRoot(Database database) : base(database, "PressurePipe")
    {
    }

    // properties
    //
    // Summary:
    //     Gets the plan/profile label style collection.
    //
    // Returns:
    //     A LabelStyleCollection Object containing the plan/profile label style collection.
    public LabelStyleCollection PlanProfileLabelStyles {
      get { return GetLabelStyleCollection("PlanProfile"); }
    }
  }
}
