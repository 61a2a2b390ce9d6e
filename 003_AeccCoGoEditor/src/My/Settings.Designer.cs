namespace AeccCoGoEditor.My
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal sealed partial class MySettings : global::System.Configuration.ApplicationSettingsBase
    {
        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));
        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short TempGraphicsPOB
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["TempGraphicsPOB"])));
            }
            set
            {
                this["TempGraphicsPOB"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short TempGraphicsTraverse
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["TempGraphicsTraverse"])));
            }
            set
            {
                this["TempGraphicsTraverse"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short TempGraphicsBalance
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["TempGraphicsBalance"])));
            }
            set
            {
                this["TempGraphicsBalance"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short TempGraphicsSolution1
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["TempGraphicsSolution1"])));
            }
            set
            {
                this["TempGraphicsSolution1"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short TempGraphicsSolution2
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["TempGraphicsSolution2"])));
            }
            set
            {
                this["TempGraphicsSolution2"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short TempGraphicsCurrentSide
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["TempGraphicsCurrentSide"])));
            }
            set
            {
                this["TempGraphicsCurrentSide"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short TempGraphicsSideShots
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["TempGraphicsSideShots"])));
            }
            set
            {
                this["TempGraphicsSideShots"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short TempGraphicsPOC
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["TempGraphicsPOC"])));
            }
            set
            {
                this["TempGraphicsPOC"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short TempGraphicsChain
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["TempGraphicsChain"])));
            }
            set
            {
                this["TempGraphicsChain"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool DrawChain
        {
            get
            {
                return ((bool)(Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(this["DrawChain"])));
            }
            set
            {
                this["DrawChain"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool DrawTraverse
        {
            get
            {
                return ((bool)(Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(this["DrawTraverse"])));
            }
            set
            {
                this["DrawTraverse"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool DrawSideShot
        {
            get
            {
                return ((bool)(Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(this["DrawSideShot"])));
            }
            set
            {
                this["DrawSideShot"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string ChainLayer
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["ChainLayer"])));
            }
            set
            {
                this["ChainLayer"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string TraverseLayer
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["TraverseLayer"])));
            }
            set
            {
                this["TraverseLayer"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string SideShotLayer
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["SideShotLayer"])));
            }
            set
            {
                this["SideShotLayer"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Traverse Report")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string ReportTitle
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["ReportTitle"])));
            }
            set
            {
                this["ReportTitle"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Closure")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string ClosureTitle
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["ClosureTitle"])));
            }
            set
            {
                this["ClosureTitle"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Traverse Control")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string PointTitle
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["PointTitle"])));
            }
            set
            {
                this["PointTitle"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Input Data")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string InputTitle
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["InputTitle"])));
            }
            set
            {
                this["InputTitle"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Traverse Data")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string TraverseTitle
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["TraverseTitle"])));
            }
            set
            {
                this["TraverseTitle"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Traverse Adjustment")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string AdjustmentTitle
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["AdjustmentTitle"])));
            }
            set
            {
                this["AdjustmentTitle"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("1,2,3,4,5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string ReportSections
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["ReportSections"])));
            }
            set
            {
                this["ReportSections"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("1,2,3,4,5,6")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string closureFields
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["closureFields"])));
            }
            set
            {
                this["closureFields"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Total Traverse Length")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string closureLength
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["closureLength"])));
            }
            set
            {
                this["closureLength"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Error in Closure")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string closureError
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["closureError"])));
            }
            set
            {
                this["closureError"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Closure is one part in")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string closurePart
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["closurePart"])));
            }
            set
            {
                this["closurePart"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Error in North(Y)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string closureNorth
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["closureNorth"])));
            }
            set
            {
                this["closureNorth"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Error in East(X)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string closureEast
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["closureEast"])));
            }
            set
            {
                this["closureEast"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Direction of Error")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string closureDirection
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["closureDirection"])));
            }
            set
            {
                this["closureDirection"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Point of Beginning")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string pointPOB
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["pointPOB"])));
            }
            set
            {
                this["pointPOB"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Point of Closure")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string pointPOC
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["pointPOC"])));
            }
            set
            {
                this["pointPOC"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Point Name")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string pointName
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["pointName"])));
            }
            set
            {
                this["pointName"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Northing")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string pointNorthing
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["pointNorthing"])));
            }
            set
            {
                this["pointNorthing"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Easting")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string pointEasting
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["pointEasting"])));
            }
            set
            {
                this["pointEasting"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Side")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string inputSide
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["inputSide"])));
            }
            set
            {
                this["inputSide"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Angle/Direction")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string inputAngle
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["inputAngle"])));
            }
            set
            {
                this["inputAngle"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Distance")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string inputDistance
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["inputDistance"])));
            }
            set
            {
                this["inputDistance"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Radius")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string inputRadius
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["inputRadius"])));
            }
            set
            {
                this["inputRadius"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Delta Angle")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string inputDelta
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["inputDelta"])));
            }
            set
            {
                this["inputDelta"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Description")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string inputDescription
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["inputDescription"])));
            }
            set
            {
                this["inputDescription"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Side")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string traverseSide
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["traverseSide"])));
            }
            set
            {
                this["traverseSide"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Direction")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string traverseDirection
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["traverseDirection"])));
            }
            set
            {
                this["traverseDirection"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Angle")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string traverseAngle
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["traverseAngle"])));
            }
            set
            {
                this["traverseAngle"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Distance")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string traverseDistance
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["traverseDistance"])));
            }
            set
            {
                this["traverseDistance"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Northing (Y)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string traverseNorth
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["traverseNorth"])));
            }
            set
            {
                this["traverseNorth"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Easting (X)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string traverseEast
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["traverseEast"])));
            }
            set
            {
                this["traverseEast"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Side")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string adjustmentSide
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["adjustmentSide"])));
            }
            set
            {
                this["adjustmentSide"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Bearing")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string adjustmentBearing
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["adjustmentBearing"])));
            }
            set
            {
                this["adjustmentBearing"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Distance")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string adjustmentDistance
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["adjustmentDistance"])));
            }
            set
            {
                this["adjustmentDistance"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Δ Y")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string adjustmentDeltaY
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["adjustmentDeltaY"])));
            }
            set
            {
                this["adjustmentDeltaY"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Δ X")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string adjustmentDeltaX
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["adjustmentDeltaX"])));
            }
            set
            {
                this["adjustmentDeltaX"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Δ Angle")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string adjustmentDeltaA
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["adjustmentDeltaA"])));
            }
            set
            {
                this["adjustmentDeltaA"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Δ Distance")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string adjustmentDeltaD
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["adjustmentDeltaD"])));
            }
            set
            {
                this["adjustmentDeltaD"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Northing (Y)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string adjustmentNorthing
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["adjustmentNorthing"])));
            }
            set
            {
                this["adjustmentNorthing"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("#Easting (X)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string adjustmentEasting
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["adjustmentEasting"])));
            }
            set
            {
                this["adjustmentEasting"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("1,2,3,4,5,6")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string inputOrder
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["inputOrder"])));
            }
            set
            {
                this["inputOrder"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("1,2,3,4,5,6")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string traverseOrder
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["traverseOrder"])));
            }
            set
            {
                this["traverseOrder"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("1,2,3,4,5,6,7,8,9")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string adjustmentOrder
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["adjustmentOrder"])));
            }
            set
            {
                this["adjustmentOrder"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("1,2,3,4,5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string pointOrder
        {
            get
            {
                return ((string)(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this["pointOrder"])));
            }
            set
            {
                this["pointOrder"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short iCoordAccu
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["iCoordAccu"])));
            }
            set
            {
                this["iCoordAccu"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short iDistAccu
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["iDistAccu"])));
            }
            set
            {
                this["iDistAccu"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short iDirectionAccu
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["iDirectionAccu"])));
            }
            set
            {
                this["iDirectionAccu"] = ((short)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public short iAngleAccu
        {
            get
            {
                return ((short)(Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(this["iAngleAccu"])));
            }
            set
            {
                this["iAngleAccu"] = ((short)(value));
            }
        }
    }
}

namespace AeccCoGoEditor.My
{
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class MySettingsProperty
    {
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        internal static global::AeccCoGoEditor.My.MySettings Settings
        {
            get
            {
                return global::AeccCoGoEditor.My.MySettings.Default;
            }
        }
    }
}
