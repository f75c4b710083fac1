/* Stand-in for the GeneXus runtime: the base of every generated procedure. */
using System;
using GeneXus.Application;
namespace GeneXus.Procedure
{
   public abstract class GXProcedure
   {
      protected IGxContext context ;
      protected bool IsMain ;

      public abstract void initialize( );

      protected void exitApplication( )
      {
         // Only a main program that was not submitted ends its process; a caller's context or a
         // submitted run goes back to its caller.
         if ( IsMain && ! context.IsSubmitted )
         {
            Environment.Exit( context.Gx_err);
         }
      }
   }
}
