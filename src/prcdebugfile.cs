/*
 * Writes a trace line to a text file each time execute runs; it returns nothing and touches no
 * database.
 */
using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   /// <summary>
   /// Appends one line (time, program, text) to the debug file in the working directory.
   /// </summary>
   public class prcdebugfile : GXProcedure
   {
      public prcdebugfile( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Programa ,
                           string aP1_Texto )
      {
         this.AV8Programa = aP0_Programa;
         this.AV9Texto = aP1_Texto;
         initialize();
         executePrivate();
      }

      private void executePrivate( )
      {
         // The timestamp uses local time on a 24-hour clock; only the text is trimmed, while the
         // program name goes in as passed.
         AV10Linea = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + AV8Programa + " " + StringUtil.Trim( AV9Texto);
         // The relative name resolves against the process's current directory, and AppendAllText
         // creates the file when it is missing.
         File.AppendAllText( "debug.txt", AV10Linea + Environment.NewLine);
         exitApplication();
      }

      public override void initialize( )
      {
         AV10Linea = "";
      }

      private string AV8Programa ;
      private string AV9Texto ;
      private string AV10Linea ;
   }

}
