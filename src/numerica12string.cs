using System;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   /// <summary>
   /// The number as 12 digits with leading zeros, as a RUT is written.
   /// </summary>
   public class numerica12string : GXProcedure
   {
      public numerica12string( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_Numero ,
                           out string aP1_Texto )
      {
         initialize();
         aP1_Texto = aP0_Numero.ToString("000000000000", CultureInfo.InvariantCulture);
         exitApplication();
      }

      public override void initialize( )
      {
      }

   }

}
