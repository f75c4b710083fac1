/*
 * Holds one rejection reason and writes it as an element with a Motivo child followed by a Glosa
 * child; SdtACKCFE_Det writes one of these per entry in its reasons collection.
 */
using System.Xml;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   /// <summary>
   /// One reason an invoice was rejected.
   /// </summary>
   public class SdtACKMotivosRechazoCF : GxUserType
   {
      public SdtACKMotivosRechazoCF( IGxContext context )
      {
         this.context = context;
         // Both fields start as "", so a fresh reason still writes both elements, empty.
         gxTv_SdtACKMotivosRechazoCF_Motivo = "";
         gxTv_SdtACKMotivosRechazoCF_Glosa = "";
      }

      public override void writexml( XmlWriter oWriter ,
                                     string sName ,
                                     string sNameSpace )
      {
         oWriter.WriteStartElement(sName, sNameSpace);
         // Both values are written as stored, with no trimming or length check.
         oWriter.WriteElementString("Motivo", sNameSpace, gxTv_SdtACKMotivosRechazoCF_Motivo);
         oWriter.WriteElementString("Glosa", sNameSpace, gxTv_SdtACKMotivosRechazoCF_Glosa);
         oWriter.WriteEndElement();
      }

      public string gxTpr_Motivo
      {
         get { return gxTv_SdtACKMotivosRechazoCF_Motivo ; }
         set { gxTv_SdtACKMotivosRechazoCF_Motivo = value; }
      }

      public string gxTpr_Glosa
      {
         get { return gxTv_SdtACKMotivosRechazoCF_Glosa ; }
         set { gxTv_SdtACKMotivosRechazoCF_Glosa = value; }
      }

      private string gxTv_SdtACKMotivosRechazoCF_Motivo ;
      private string gxTv_SdtACKMotivosRechazoCF_Glosa ;
   }

}
