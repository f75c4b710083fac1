/*
 * Holds an acknowledgement in memory and writes it as XML. writexml emits the root element with
 * its version attribute, then the cover, then one ACKCFE_Det element per detail in collection
 * order; each child writes itself through the same writer.
 */
using System.Xml;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   /// <summary>
   /// The acknowledgement of one envelope: its version, cover and one detail per invoice.
   /// </summary>
   public class SdtACKCFE : GxUserType
   {
      public SdtACKCFE( IGxContext context )
      {
         this.context = context;
         gxTv_SdtACKCFE_Version = "";
         // The children are created here, so the getters never return null and callers fill them
         // in place; they have no setters.
         gxTv_SdtACKCFE_Caratula = new SdtACKCFE_Caratula(context);
         gxTv_SdtACKCFE_Ackcfe_det = new GXBaseCollection<SdtACKCFE_Det>();
      }

      public override void writexml( XmlWriter oWriter ,
                                     string sName ,
                                     string sNameSpace )
      {
         oWriter.WriteStartElement(sName, sNameSpace);
         oWriter.WriteAttributeString("version", gxTv_SdtACKCFE_Version);
         // sNameSpace is handed down, so every nested element shares the root's namespace, while
         // the version attribute carries none.
         gxTv_SdtACKCFE_Caratula.writexml(oWriter, "Caratula", sNameSpace);
         foreach ( SdtACKCFE_Det item in gxTv_SdtACKCFE_Ackcfe_det )
         {
            item.writexml(oWriter, "ACKCFE_Det", sNameSpace);
         }
         oWriter.WriteEndElement();
      }

      public string gxTpr_Version
      {
         get { return gxTv_SdtACKCFE_Version ; }
         set { gxTv_SdtACKCFE_Version = value; }
      }

      public SdtACKCFE_Caratula gxTpr_Caratula
      {
         get { return gxTv_SdtACKCFE_Caratula ; }
      }

      public GXBaseCollection<SdtACKCFE_Det> gxTpr_Ackcfe_det
      {
         get { return gxTv_SdtACKCFE_Ackcfe_det ; }
      }

      private string gxTv_SdtACKCFE_Version ;
      private SdtACKCFE_Caratula gxTv_SdtACKCFE_Caratula ;
      private GXBaseCollection<SdtACKCFE_Det> gxTv_SdtACKCFE_Ackcfe_det ;
   }

}
