/*
 * Wraps a waypoint object that is created and driven through reflection. Shared static constructor
 * and method handles, gated by a static readiness flag, build the instance and invoke its
 * add-attribute and reached methods. If the flag is false at construction, the instance stays null
 * and both addAttribute and reached do nothing.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Autodesk.Civil {
    [ObsoleteAttribute()]
    public class Waypoint : IDisposable
    {
      public Waypoint( string wpName )
      {
        m_waypoint = null ;
        if ( typeReady() ) {
          object[] objs = { wpName } ;
          m_waypoint = m_constructor.Invoke( objs ) ;
        }
      }

      void DisposeManaged()
      {
      }

      public void addAttribute( string name, string value, [MarshalAs( UnmanagedType.U1 )] bool fullName )
      {
        if ( null != m_waypoint ) {         
          // Reflection passes arguments by position, so the order name, value, fullName must match
          // the invoked method's parameters.
          object[] objs = new object[ 3 ] { name, value, fullName } ;
          m_methodAddAttribute.Invoke( m_waypoint, objs ) ;
        }
      }
      public void reached()
      {
        // Reading the field once keeps the null check and the invoke on the same reference.
        object obj = m_waypoint ;
        if ( null != obj ) {
          object[] objs = new object[0] { } ;
          m_methodReached.Invoke( obj, objs ) ;         
        }
      }

      [return: MarshalAs( UnmanagedType.U1 )]
      public static bool typeReady()
      {
        return ( m_bReflected ) ;
      }



      object m_waypoint ;
      static Type m_typeAdpWaypoint ;
      static ConstructorInfo m_constructor ;
      static MethodInfo m_methodAddAttribute ;
      static MethodInfo m_methodReached ;
      static bool m_bReflected ;

        protected virtual void Dispose([MarshalAs( UnmanagedType.U1 )] bool disposing)
        {
            if( disposing )
            {
                DisposeManaged();
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );

        }
        #endregion IDisposable Members




    }
}
