/*
 * Checks an XML text against one schema. execute stores the inputs, initialize clears the outputs,
 * and executePrivate reads the whole text through a validating reader whose handler collects
 * validation messages; malformed XML throws and ends in the catch.
 */
using System;
using System.IO;
using System.Xml;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   /// <summary>
   /// Validates the XML against the schema file for the namespace given. The first validation
   /// message, or the failure to load the schema, is the error.
   /// </summary>
   public class verificarelesquema : GXProcedure
   {
      public verificarelesquema( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_ArchivoEsquema ,
                           string aP1_NameSpace ,
                           string aP2_XML ,
                           out string aP3_Error ,
                           out bool aP4_EsError )
      {
         this.AV8ArchivoEsquema = aP0_ArchivoEsquema;
         this.AV9NameSpace = aP1_NameSpace;
         this.AV10XML = aP2_XML;
         initialize();
         executePrivate();
         aP3_Error=this.AV11Error;
         aP4_EsError=this.AV12EsError;
      }

      private void executePrivate( )
      {
         try
         {
            XmlReaderSettings AV13Settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            // The schema is loaded and compiled here, from the file path, before any XML is read.
            AV13Settings.Schemas.Add( AV9NameSpace, AV8ArchivoEsquema);
            // With a handler attached, validation errors are reported here instead of thrown, and
            // reading goes on; the flag keeps the first message and ignores later ones.
            AV13Settings.ValidationEventHandler += ( sender, e ) => {
               if ( ! AV12EsError )
               {
                  AV11Error = e.Message;
                  AV12EsError = true;
               }
            };
            using ( XmlReader AV14Reader = XmlReader.Create( new StringReader( AV10XML), AV13Settings) )
            {
               // The empty loop does the work: each Read validates the next node, so stopping
               // early would leave the rest of the document unchecked.
               while ( AV14Reader.Read() )
               {
               }
            }
         }
         catch ( Exception e )
         {
            AV11Error = e.Message;
            AV12EsError = true;
         }
         exitApplication();
      }

      public override void initialize( )
      {
         AV11Error = "";
         AV12EsError = false;
      }

      private string AV8ArchivoEsquema ;
      private string AV9NameSpace ;
      private string AV10XML ;
      private string AV11Error ;
      private bool AV12EsError ;
   }

}
