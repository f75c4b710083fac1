/*
 * Reads one company's RUT by its id. execute clears the output, initialize sets up the one-cursor
 * data store, and executePrivate copies the value only when the query returned a row.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   /// <summary>
   /// The company's RUT, or 0 when the company is not found.
   /// </summary>
   public class prcgetruc : GXProcedure
   {
      public prcgetruc( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_EmpresaId ,
                           out long aP1_RUT )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         // Reset before the query, so an id with no company gives 0.
         this.AV9RUT = 0 ;
         initialize();
         executePrivate();
         aP1_RUT=this.AV9RUT;
      }

      private void executePrivate( )
      {
         /* Using cursor P00012 */
         pr_default.execute(0, new Object[] {AV8EmpresaId});
         // A status other than 101 means a row was read into P00012_A10EmpresaRUT[0].
         if ( (pr_default.getStatus(0) != 101) )
         {
            AV9RUT = P00012_A10EmpresaRUT[0];
         }
         pr_default.close(0);
         exitApplication();
      }

      public override void initialize( )
      {
         // A one-element buffer that the cursor writes into; it starts at 0.
         P00012_A10EmpresaRUT = new long[1] ;
         pr_default = new DataStoreProvider(context, new prcgetruc__default(),
            new Object[][] {
                new Object[] {
               P00012_A10EmpresaRUT
               }
            }
         );
      }

      private long AV8EmpresaId ;
      private long AV9RUT ;
      private IDataStoreProvider pr_default ;
      private long[] P00012_A10EmpresaRUT ;
   }

   public class prcgetruc__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         Object[] prmP00012;
         prmP00012 = new Object[] {
         new ParDef("AV8EmpresaId",GXType.Int64,18,0)
         };
         return new Cursor[] {
          new ForEachCursor(new CursorDef("P00012", "SELECT TOP 1 [EmpresaRUT] FROM [Empresa] WHERE [EmpresaId] = @AV8EmpresaId ", GxErrorMask.GX_NOMASK, prmP00012))
       };
      }

      /// <summary>
      /// Column 1, the RUT, is read as a long into buffer slot 0, the array handed to the provider
      /// in initialize.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         ((long[]) buf[0])[0] = rslt.getLong(1);
      }
   }

}
