namespace Autodesk.Aec
{  
   internal class AssemblyInformation
   {
      public const string Version       = "6.0.56.0";
      /// <summary>
      /// Keep these equal to the first two parts of Version.
      /// </summary>
      public const int    ModuleMajor   = 6;
      public const int    ModuleMinor   = 0;
      public const string AcadVersion   = "18.0";
      public const string Copyright     = "(C) Copyright Autodesk, Inc. 1998-2009. All rights reserved.";
   };
}
