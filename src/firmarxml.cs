/*
 * Produces a signed copy of an XML text for one company. execute copies the inputs into fields,
 * initialize resets the outputs and builds the data store over its single cursor, and
 * executePrivate reads the company's certificate path and password, then loads the certificate,
 * signs and serializes. initialize has to run before executePrivate, because it creates pr_default
 * and the buffers the cursor fills. The database read sits outside the try, so only the
 * certificate and signing steps turn into the error outputs; on success AV13Error stays "" and
 * AV14EsError false.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   /// <summary>
   /// Signs the XML with the company's certificate: an enveloped XML-DSig signature appended to the
   /// element named aP2_Nodo, with the certificate in KeyInfo when aP3_IncluirCertificado is set.
   /// Any failure gives aP6_EsError and its message.
   /// </summary>
   public class firmarxml : GXProcedure
   {
      public firmarxml( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_EmpresaId ,
                           string aP1_XML ,
                           string aP2_Nodo ,
                           bool aP3_IncluirCertificado ,
                           out string aP4_XMLFirmado ,
                           out string aP5_Error ,
                           out bool aP6_EsError )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9XML = aP1_XML;
         this.AV10Nodo = aP2_Nodo;
         this.AV11IncluirCertificado = aP3_IncluirCertificado;
         initialize();
         executePrivate();
         aP4_XMLFirmado=this.AV12XMLFirmado;
         aP5_Error=this.AV13Error;
         aP6_EsError=this.AV14EsError;
      }

      private void executePrivate( )
      {
         /* Using cursor P00032 */
         pr_default.execute(0, new Object[] {AV8EmpresaId});
         // A status other than 101 means the query gave a row. With no matching company both
         // values stay "", loading the certificate from an empty path then throws, and the caller
         // gets that failure through AV13Error.
         if ( (pr_default.getStatus(0) != 101) )
         {
            AV15CertArchivo = P00032_A11EmpresaCertArchivo[0];
            AV16CertClave = P00032_A12EmpresaCertClave[0];
         }
         pr_default.close(0);
         try
         {
            // The password unlocks the private key inside the PKCS#12 file; a wrong password or a
            // missing file throws into the catch.
            X509Certificate2 AV17Certificado = X509CertificateLoader.LoadPkcs12FromFile( AV15CertArchivo, AV16CertClave);
            // Whitespace is kept so the text that is digested and the text returned in
            // AV12XMLFirmado match the input, apart from the added signature.
            XmlDocument AV18Documento = new XmlDocument { PreserveWhitespace = true };
            AV18Documento.LoadXml( AV9XML);
            // GetRSAPrivateKey gives null for a certificate without an RSA private key, and
            // ComputeSignature then throws.
            SignedXml AV19Firma = new SignedXml( AV18Documento) { SigningKey = AV17Certificado.GetRSAPrivateKey() };
            // The empty URI references the whole document; the enveloped transform leaves the
            // Signature element out of the digest, which lets the signature sit inside the
            // document it signs.
            Reference AV20Referencia = new Reference( "");
            AV20Referencia.AddTransform( new XmlDsigEnvelopedSignatureTransform());
            AV19Firma.AddReference( AV20Referencia);
            if ( AV11IncluirCertificado )
            {
               AV19Firma.KeyInfo.AddClause( new KeyInfoX509Data( AV17Certificado));
            }
            AV19Firma.ComputeSignature();
            // GetXml builds the element in another document, so ImportNode makes a copy owned by
            // AV18Documento before AppendChild. Only the first element with that name, in document
            // order, receives it; when none exists the indexer gives null and the append throws.
            AV18Documento.GetElementsByTagName( AV10Nodo)[0].AppendChild( AV18Documento.ImportNode( AV19Firma.GetXml(), true));
            AV12XMLFirmado = AV18Documento.OuterXml;
         }
         catch ( Exception e )
         {
            AV13Error = e.Message;
            AV14EsError = true;
         }
         exitApplication();
      }

      public override void initialize( )
      {
         // Outputs start empty, so a failure leaves AV12XMLFirmado as "".
         AV12XMLFirmado = "";
         AV13Error = "";
         AV14EsError = false;
         AV15CertArchivo = "";
         AV16CertClave = "";
         P00032_A11EmpresaCertArchivo = new string[] {""} ;
         P00032_A12EmpresaCertClave = new string[] {""} ;
         // The buffer arrays are listed in the order getResults fills buf[0] and buf[1], so the
         // path lands in P00032_A11EmpresaCertArchivo and the password in
         // P00032_A12EmpresaCertClave.
         pr_default = new DataStoreProvider(context, new firmarxml__default(),
            new Object[][] {
                new Object[] {
               P00032_A11EmpresaCertArchivo, P00032_A12EmpresaCertClave
               }
            }
         );
      }

      private long AV8EmpresaId ;
      private string AV9XML ;
      private string AV10Nodo ;
      private bool AV11IncluirCertificado ;
      private string AV12XMLFirmado ;
      private string AV13Error ;
      private bool AV14EsError ;
      private string AV15CertArchivo ;
      private string AV16CertClave ;
      private IDataStoreProvider pr_default ;
      private string[] P00032_A11EmpresaCertArchivo ;
      private string[] P00032_A12EmpresaCertClave ;
   }

   public class firmarxml__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         Object[] prmP00032;
         prmP00032 = new Object[] {
         new ParDef("AV8EmpresaId",GXType.Int64,18,0)
         };
         // Cursor index 0 here is the 0 passed to pr_default.execute; TOP 1 limits the read to one
         // company row.
         return new Cursor[] {
          new ForEachCursor(new CursorDef("P00032", "SELECT TOP 1 [EmpresaCertArchivo], [EmpresaCertClave] FROM [Empresa] WHERE [EmpresaId] = @AV8EmpresaId ", GxErrorMask.GX_NOMASK, prmP00032))
       };
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         ((string[]) buf[0])[0] = rslt.getVarchar(1);
         ((string[]) buf[1])[0] = rslt.getVarchar(2);
      }
   }

}
