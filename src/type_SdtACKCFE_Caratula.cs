/*
 * Holds the cover fields and writes them as one element with twelve children, in a fixed order
 * whatever order the properties were set in. Text fields are written as stored, with no
 * formatting, so any date or timestamp format comes from the caller. Number fields go through
 * StringUtil.Str at a fixed width and then Trim, which leaves only the digits.
 */
using System.Xml;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   /// <summary>
   /// The cover of an ACKCFE: who answers whom, for which envelope, and the counts.
   /// </summary>
   public class SdtACKCFE_Caratula : GxUserType
   {
      public SdtACKCFE_Caratula( IGxContext context )
      {
         this.context = context;
         // Text fields start as "", so writexml never gets a null; number fields keep 0 and are
         // written as "0" until set.
         gxTv_SdtACKCFE_Caratula_Rucreceptor = "";
         gxTv_SdtACKCFE_Caratula_Rucemisor = "";
         gxTv_SdtACKCFE_Caratula_Nomarch = "";
         gxTv_SdtACKCFE_Caratula_Fechrecibido = "";
         gxTv_SdtACKCFE_Caratula_Tmst = "";
      }

      public override void writexml( XmlWriter oWriter ,
                                     string sName ,
                                     string sNameSpace )
      {
         // The element name comes from the caller; SdtACKCFE passes "Caratula".
         oWriter.WriteStartElement(sName, sNameSpace);
         // An empty string still produces the element, so all twelve children appear even on a
         // fresh object.
         oWriter.WriteElementString("RUCReceptor", sNameSpace, gxTv_SdtACKCFE_Caratula_Rucreceptor);
         oWriter.WriteElementString("RUCEmisor", sNameSpace, gxTv_SdtACKCFE_Caratula_Rucemisor);
         // Str pads the number to 18 characters with no decimals and Trim removes the padding, so
         // an IDRespuesta of 42 is written as 42.
         oWriter.WriteElementString("IDRespuesta", sNameSpace, StringUtil.Trim( StringUtil.Str( gxTv_SdtACKCFE_Caratula_Idrespuesta, 18, 0)));
         oWriter.WriteElementString("NomArch", sNameSpace, gxTv_SdtACKCFE_Caratula_Nomarch);
         oWriter.WriteElementString("FecHRecibido", sNameSpace, gxTv_SdtACKCFE_Caratula_Fechrecibido);
         oWriter.WriteElementString("IDEmisor", sNameSpace, StringUtil.Trim( StringUtil.Str( gxTv_SdtACKCFE_Caratula_Idemisor, 18, 0)));
         oWriter.WriteElementString("IDReceptor", sNameSpace, StringUtil.Trim( StringUtil.Str( gxTv_SdtACKCFE_Caratula_Idreceptor, 18, 0)));
         // The counts are formatted at width 4 rather than 18; a count of 3 still comes out as 3
         // after Trim.
         oWriter.WriteElementString("CantenSobre", sNameSpace, StringUtil.Trim( StringUtil.Str( gxTv_SdtACKCFE_Caratula_Cantensobre, 4, 0)));
         oWriter.WriteElementString("CantResponden", sNameSpace, StringUtil.Trim( StringUtil.Str( gxTv_SdtACKCFE_Caratula_Cantresponden, 4, 0)));
         oWriter.WriteElementString("CantCFEAceptados", sNameSpace, StringUtil.Trim( StringUtil.Str( gxTv_SdtACKCFE_Caratula_Cantcfeaceptados, 4, 0)));
         oWriter.WriteElementString("CantCFERechazados", sNameSpace, StringUtil.Trim( StringUtil.Str( gxTv_SdtACKCFE_Caratula_Cantcferechazados, 4, 0)));
         oWriter.WriteElementString("Tmst", sNameSpace, gxTv_SdtACKCFE_Caratula_Tmst);
         oWriter.WriteEndElement();
      }

      /// <summary>
      /// The get/set pairs below do no checks or formatting; that happens only in writexml.
      /// </summary>
      public string gxTpr_Rucreceptor
      {
         get { return gxTv_SdtACKCFE_Caratula_Rucreceptor ; }
         set { gxTv_SdtACKCFE_Caratula_Rucreceptor = value; }
      }

      public string gxTpr_Rucemisor
      {
         get { return gxTv_SdtACKCFE_Caratula_Rucemisor ; }
         set { gxTv_SdtACKCFE_Caratula_Rucemisor = value; }
      }

      public long gxTpr_Idrespuesta
      {
         get { return gxTv_SdtACKCFE_Caratula_Idrespuesta ; }
         set { gxTv_SdtACKCFE_Caratula_Idrespuesta = value; }
      }

      public string gxTpr_Nomarch
      {
         get { return gxTv_SdtACKCFE_Caratula_Nomarch ; }
         set { gxTv_SdtACKCFE_Caratula_Nomarch = value; }
      }

      public string gxTpr_Fechrecibido
      {
         get { return gxTv_SdtACKCFE_Caratula_Fechrecibido ; }
         set { gxTv_SdtACKCFE_Caratula_Fechrecibido = value; }
      }

      public long gxTpr_Idemisor
      {
         get { return gxTv_SdtACKCFE_Caratula_Idemisor ; }
         set { gxTv_SdtACKCFE_Caratula_Idemisor = value; }
      }

      public long gxTpr_Idreceptor
      {
         get { return gxTv_SdtACKCFE_Caratula_Idreceptor ; }
         set { gxTv_SdtACKCFE_Caratula_Idreceptor = value; }
      }

      public short gxTpr_Cantensobre
      {
         get { return gxTv_SdtACKCFE_Caratula_Cantensobre ; }
         set { gxTv_SdtACKCFE_Caratula_Cantensobre = value; }
      }

      public short gxTpr_Cantresponden
      {
         get { return gxTv_SdtACKCFE_Caratula_Cantresponden ; }
         set { gxTv_SdtACKCFE_Caratula_Cantresponden = value; }
      }

      public short gxTpr_Cantcfeaceptados
      {
         get { return gxTv_SdtACKCFE_Caratula_Cantcfeaceptados ; }
         set { gxTv_SdtACKCFE_Caratula_Cantcfeaceptados = value; }
      }

      public short gxTpr_Cantcferechazados
      {
         get { return gxTv_SdtACKCFE_Caratula_Cantcferechazados ; }
         set { gxTv_SdtACKCFE_Caratula_Cantcferechazados = value; }
      }

      public string gxTpr_Tmst
      {
         get { return gxTv_SdtACKCFE_Caratula_Tmst ; }
         set { gxTv_SdtACKCFE_Caratula_Tmst = value; }
      }

      private string gxTv_SdtACKCFE_Caratula_Rucreceptor ;
      private string gxTv_SdtACKCFE_Caratula_Rucemisor ;
      /// <summary>
      /// Kept as long, matching the 18-digit formatting used for the id elements.
      /// </summary>
      private long gxTv_SdtACKCFE_Caratula_Idrespuesta ;
      private string gxTv_SdtACKCFE_Caratula_Nomarch ;
      private string gxTv_SdtACKCFE_Caratula_Fechrecibido ;
      private long gxTv_SdtACKCFE_Caratula_Idemisor ;
      private long gxTv_SdtACKCFE_Caratula_Idreceptor ;
      private short gxTv_SdtACKCFE_Caratula_Cantensobre ;
      private short gxTv_SdtACKCFE_Caratula_Cantresponden ;
      private short gxTv_SdtACKCFE_Caratula_Cantcfeaceptados ;
      private short gxTv_SdtACKCFE_Caratula_Cantcferechazados ;
      private string gxTv_SdtACKCFE_Caratula_Tmst ;
   }

}
