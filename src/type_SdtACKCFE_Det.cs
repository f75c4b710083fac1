/*
 * Holds the answer for one invoice and writes it as one element: seven fixed children, then one
 * MotivosRechazoCF element per reason in collection order, none when the collection is empty.
 * Number fields go through StringUtil.Str and Trim; text fields are written as stored.
 */
using System.Xml;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   /// <summary>
   /// The answer for one invoice of the envelope, with its rejection reasons.
   /// </summary>
   public class SdtACKCFE_Det : GxUserType
   {
      public SdtACKCFE_Det( IGxContext context )
      {
         this.context = context;
         // Strings start as "" and the reasons collection is created here, so writexml never meets
         // a null and callers add reasons through the getter.
         gxTv_SdtACKCFE_Det_Serie = "";
         gxTv_SdtACKCFE_Det_Fechacfe = "";
         gxTv_SdtACKCFE_Det_Tmstcfe = "";
         gxTv_SdtACKCFE_Det_Estado = "";
         gxTv_SdtACKCFE_Det_Motivosrechazocf = new GXBaseCollection<SdtACKMotivosRechazoCF>();
      }

      public override void writexml( XmlWriter oWriter ,
                                     string sName ,
                                     string sNameSpace )
      {
         oWriter.WriteStartElement(sName, sNameSpace);
         // Width 4 is used for the ordinal and the type and width 10 for NroCFE, which is an int;
         // Trim drops the left padding, so a NroCFE of 1234 is written as 1234.
         oWriter.WriteElementString("Nro_ordinal", sNameSpace, StringUtil.Trim( StringUtil.Str( gxTv_SdtACKCFE_Det_Nro_ordinal, 4, 0)));
         oWriter.WriteElementString("TipoCFE", sNameSpace, StringUtil.Trim( StringUtil.Str( gxTv_SdtACKCFE_Det_Tipocfe, 4, 0)));
         oWriter.WriteElementString("Serie", sNameSpace, gxTv_SdtACKCFE_Det_Serie);
         oWriter.WriteElementString("NroCFE", sNameSpace, StringUtil.Trim( StringUtil.Str( gxTv_SdtACKCFE_Det_Nrocfe, 10, 0)));
         oWriter.WriteElementString("FechaCFE", sNameSpace, gxTv_SdtACKCFE_Det_Fechacfe);
         oWriter.WriteElementString("TmstCFE", sNameSpace, gxTv_SdtACKCFE_Det_Tmstcfe);
         // Estado is written as stored text; whatever code it holds is set by the caller.
         oWriter.WriteElementString("Estado", sNameSpace, gxTv_SdtACKCFE_Det_Estado);
         // The reasons follow Estado, so they are the last children of the element.
         foreach ( SdtACKMotivosRechazoCF item in gxTv_SdtACKCFE_Det_Motivosrechazocf )
         {
            item.writexml(oWriter, "MotivosRechazoCF", sNameSpace);
         }
         oWriter.WriteEndElement();
      }

      public short gxTpr_Nro_ordinal
      {
         get { return gxTv_SdtACKCFE_Det_Nro_ordinal ; }
         set { gxTv_SdtACKCFE_Det_Nro_ordinal = value; }
      }

      public short gxTpr_Tipocfe
      {
         get { return gxTv_SdtACKCFE_Det_Tipocfe ; }
         set { gxTv_SdtACKCFE_Det_Tipocfe = value; }
      }

      public string gxTpr_Serie
      {
         get { return gxTv_SdtACKCFE_Det_Serie ; }
         set { gxTv_SdtACKCFE_Det_Serie = value; }
      }

      public int gxTpr_Nrocfe
      {
         get { return gxTv_SdtACKCFE_Det_Nrocfe ; }
         set { gxTv_SdtACKCFE_Det_Nrocfe = value; }
      }

      public string gxTpr_Fechacfe
      {
         get { return gxTv_SdtACKCFE_Det_Fechacfe ; }
         set { gxTv_SdtACKCFE_Det_Fechacfe = value; }
      }

      public string gxTpr_Tmstcfe
      {
         get { return gxTv_SdtACKCFE_Det_Tmstcfe ; }
         set { gxTv_SdtACKCFE_Det_Tmstcfe = value; }
      }

      public string gxTpr_Estado
      {
         get { return gxTv_SdtACKCFE_Det_Estado ; }
         set { gxTv_SdtACKCFE_Det_Estado = value; }
      }

      /// <summary>
      /// Getter only; the collection object stays the same for the life of the detail.
      /// </summary>
      public GXBaseCollection<SdtACKMotivosRechazoCF> gxTpr_Motivosrechazocf
      {
         get { return gxTv_SdtACKCFE_Det_Motivosrechazocf ; }
      }

      private short gxTv_SdtACKCFE_Det_Nro_ordinal ;
      private short gxTv_SdtACKCFE_Det_Tipocfe ;
      private string gxTv_SdtACKCFE_Det_Serie ;
      private int gxTv_SdtACKCFE_Det_Nrocfe ;
      private string gxTv_SdtACKCFE_Det_Fechacfe ;
      private string gxTv_SdtACKCFE_Det_Tmstcfe ;
      private string gxTv_SdtACKCFE_Det_Estado ;
      private GXBaseCollection<SdtACKMotivosRechazoCF> gxTv_SdtACKCFE_Det_Motivosrechazocf ;
   }

}
