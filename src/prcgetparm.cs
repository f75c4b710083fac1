/*
 * Looks up one named setting. execute stores the name and clears the output, initialize builds the
 * data store over one cursor, and executePrivate runs the query and copies the value out only when
 * a row came back. The lookup is an equality match on ParametroNombre.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   /// <summary>
   /// A parameter's value from Parametros, or "" when the parameter is not there.
   /// </summary>
   public class prcgetparm : GXProcedure
   {
      public prcgetparm( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_ParametroNombre ,
                           out string aP1_ParametroValor )
      {
         this.AV8ParametroNombre = aP0_ParametroNombre;
         // The output is cleared before the query, so a name with no row yields "" rather than a
         // value left from an earlier call on the same object.
         this.AV9ParametroValor = "" ;
         initialize();
         executePrivate();
         aP1_ParametroValor=this.AV9ParametroValor;
      }

      private void executePrivate( )
      {
         /* Using cursor P00022 */
         pr_default.execute(0, new Object[] {AV8ParametroNombre});
         // Status 101 means no row was read, and the buffer is not looked at.
         if ( (pr_default.getStatus(0) != 101) )
         {
            AV9ParametroValor = P00022_A21ParametroValor[0];
         }
         pr_default.close(0);
         exitApplication();
      }

      public override void initialize( )
      {
         P00022_A21ParametroValor = new string[] {""} ;
         pr_default = new DataStoreProvider(context, new prcgetparm__default(),
            new Object[][] {
                new Object[] {
               P00022_A21ParametroValor
               }
            }
         );
      }

      private string AV8ParametroNombre ;
      private string AV9ParametroValor ;
      private IDataStoreProvider pr_default ;
      private string[] P00022_A21ParametroValor ;
   }

   public class prcgetparm__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         Object[] prmP00022;
         prmP00022 = new Object[] {
         new ParDef("AV8ParametroNombre",GXType.VarChar,40,0)
         };
         // The name binds as a VarChar of length 40; TOP 1 takes a single row should several share
         // the name.
         return new Cursor[] {
          new ForEachCursor(new CursorDef("P00022", "SELECT TOP 1 [ParametroValor] FROM [Parametros] WHERE [ParametroNombre] = @AV8ParametroNombre ", GxErrorMask.GX_NOMASK, prmP00022))
       };
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         ((string[]) buf[0])[0] = rslt.getVarchar(1);
      }
   }

}
