/*
 * Turns a date and time into text with no fractional seconds and no time zone offset, whatever the
 * value's Kind.
 */
using System;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   /// <summary>
   /// The date and time as an xs:dateTime, yyyy-MM-ddTHH:mm:ss.
   /// </summary>
   public class prcfechahoraastring : GXProcedure
   {
      public prcfechahoraastring( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( DateTime aP0_FechaHora ,
                           out string aP1_Texto )
      {
         initialize();
         // HH is the 24-hour clock, so 9:05:07 in the evening gives T21:05:07.
         aP1_Texto = aP0_FechaHora.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
         exitApplication();
      }

      public override void initialize( )
      {
      }

   }

}
