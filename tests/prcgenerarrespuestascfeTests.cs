/*
 * Exercises the prcgenerarrespuestascfe procedure against a throwaway SQLite database. The
 * constructor builds that database from src/schema.sql, writes a self-signed certificate beside it
 * as a PFX, and points the Default data store at it through GX_CONNECTION_DEFAULT. Each test runs
 * the procedure for company 1 in one of three ways: as a child process, in the background through
 * executeSubmit, or in-process through execute. It then reads envelope rows back through Row and
 * Ack, which open their own connections to the same file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Programs;
using Microsoft.Data.Sqlite;
using Xunit;

// A fresh database from src/schema.sql for each test, with company 1 and three envelopes:
// 10 ready (invoices AE, BE with two reasons, no state), 11 with an unconfirmed invoice, 12 not accepted.
public class prcgenerarrespuestascfeTests
{
   /// <summary>
   /// Climbs four folders from the test output folder, so a
   /// tests/bin/&lt;config&gt;/&lt;framework&gt; layout lands on the folder that holds src/.
   /// </summary>
   static readonly string Root = Path.GetFullPath( Path.Combine( AppContext.BaseDirectory, "../../../../"));
   static readonly XNamespace Cfe = "http://cfe.dgi.gub.uy";
   /// <summary>
   /// Shared by every test and valid from yesterday to tomorrow. Its private key goes into each
   /// PFX, and its public key checks the signature in the first test.
   /// </summary>
   static readonly X509Certificate2 Certificate = new CertificateRequest( "CN=Empresa", RSA.Create( 2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1).CreateSelfSigned( DateTimeOffset.Now.AddDays( -1), DateTimeOffset.Now.AddDays( 1));
   /// <summary>
   /// xUnit builds a new instance for each test, so every test gets its own database file.
   /// </summary>
   readonly string db = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".db");

   public prcgenerarrespuestascfeTests( )
   {
      string pfx = Path.ChangeExtension( db, "pfx");
      // The password "clave" matches the EmpresaCertClave inserted below; the failure test changes
      // that column so the PFX no longer opens.
      File.WriteAllBytes( pfx, Certificate.Export( X509ContentType.Pfx, "clave"));
      // Set before any context is built, and inherited by the child process started in the first
      // test, which is how that process finds this database.
      Environment.SetEnvironmentVariable( "GX_CONNECTION_DEFAULT", "Data Source=" + db);
      Exec( File.ReadAllText( Root + "src/schema.sql"));
      Exec( "UPDATE Parametros SET ParametroValor = $0 WHERE ParametroNombre = 'DIRECTORIOESQUEMAS'", Root + "src/esquemas/");
      Exec( "INSERT INTO Empresa VALUES (1, 210000000012, $0, 'clave')", pfx);
      Exec( @"INSERT INTO SobreEE VALUES (1, 10, 0, 210000000012, 'Aceptado', NULL, 219999990013, 500, 'sobre10.xml', '2026-12-01 09:30:00', 77, 3, NULL, NULL);
INSERT INTO SobreEE VALUES (1, 11, 0, 210000000012, 'Aceptado', 0, 219999990013, 501, 'sobre11.xml', '2026-12-02 09:30:00', 77, 1, 'previo', X'6F6C64');
INSERT INTO SobreEE VALUES (1, 12, 0, 210000000012, 'Recibido', NULL, 219999990013, 502, 'sobre12.xml', '2026-12-03 09:30:00', 77, 1, NULL, NULL);
INSERT INTO FACabezal VALUES (1, '2026-12-01 09:31:00', 1, 10, 1, 'AE', 111, 'A', 1001, '2026-11-30 00:00:00', '2026-11-30 18:00:00');
INSERT INTO FACabezal VALUES (1, '2026-12-01 09:31:00', 2, 10, 1, 'BE', 111, 'A', 1002, '2026-11-29 00:00:00', '2026-11-29 18:00:00');
INSERT INTO FACabezal VALUES (1, '2026-12-01 09:31:00', 3, 10, 1, NULL, 111, 'A', 1003, '2026-11-28 00:00:00', '2026-11-28 18:00:00');
INSERT INTO FACabezal VALUES (1, '2026-12-02 09:31:00', 4, 11, 0, 'AE', 111, 'A', 1004, '2026-11-30 00:00:00', '2026-11-30 18:00:00');
INSERT INTO FACabezal VALUES (1, '2026-12-03 09:31:00', 5, 12, 1, 'AE', 111, 'A', 1005, '2026-11-30 00:00:00', '2026-11-30 18:00:00');
INSERT INTO FERechazoEE VALUES (1, '2026-12-01 09:31:00', 2, 'E02', 'Tipo y Nro de CFE ya fue recibido');
INSERT INTO FERechazoEE VALUES (1, '2026-12-01 09:31:00', 2, 'E03', 'Tipo de CFE no es valido');");
   }

   [Fact]
   public void Main_generates_the_signed_ACKCFE_of_the_ready_envelope_only( )
   {
      // Snapshot of envelopes 11 and 12, to prove the run leaves them untouched.
      string before = Row( 11) + Row( 12);
      // The argument 1 is the company. The run is a main, not a submit, so exitApplication ends
      // the process with Gx_err as its exit code, which must be 0.
      Process main = Process.Start( "dotnet", Path.Combine( AppContext.BaseDirectory, "prcgenerarrespuestascfe.dll") + " 1");
      main.WaitForExit();
      Assert.Equal( 0, main.ExitCode);
      Assert.Equal( before, Row( 11) + Row( 12));
      // RecGen 1 followed by an empty EnvioError.
      Assert.Equal( "1||", Row( 10).Substring( 0, 3));
      string xml = Ack();
      XDocument ack = XDocument.Parse( xml);
      XElement caratula = ack.Root.Element( Cfe + "Caratula");
      Assert.Equal( "1.0", ack.Root.Attribute( "version").Value);
      // Of envelope 10's three invoices, the two with a state respond. AE counts as accepted and
      // BE, which has two reasons, as rejected.
      Assert.Equal( new[] { "210000000012", "219999990013", "3", "2", "1", "1" }, new[] { "RUCReceptor", "RUCEmisor", "CantenSobre", "CantResponden", "CantCFEAceptados", "CantCFERechazados" }.Select( e => caratula.Element( Cfe + e).Value));
      XElement[] det = ack.Root.Elements( Cfe + "ACKCFE_Det").ToArray();
      // Each entry is "ordinal state reasons". The invoice with a NULL state gets an empty Estado,
      // hence "3  0".
      Assert.Equal( new[] { "1 AE 0", "2 BE 2", "3  0" }, det.Select( d => d.Element( Cfe + "Nro_ordinal").Value + " " + d.Element( Cfe + "Estado").Value + " " + d.Elements( Cfe + "MotivosRechazoCF").Count()));
      Assert.Equal( "E02 E03", string.Join( " ", det[1].Descendants( Cfe + "Motivo").Select( m => m.Value)));
      // Invoice 2's FechaCFE keeps only the date, while TmstCFE is the full timestamp.
      Assert.Equal( "2026-11-29 2026-11-29T18:00:00", det[1].Element( Cfe + "FechaCFE").Value + " " + det[1].Element( Cfe + "TmstCFE").Value);
      // Whitespace must be kept as signed, or the canonical form changes and the digest no longer
      // matches.
      XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
      doc.LoadXml( xml);
      SignedXml signature = new SignedXml( doc);
      signature.LoadXml( (XmlElement)doc.GetElementsByTagName( "Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
      // With true, only the signature is checked, so the self-signed certificate needs no trusted
      // chain.
      Assert.True( signature.CheckSignature( Certificate, true));
   }

   [Fact]
   public void Submit_generates_in_the_background( )
   {
      new prcgenerarrespuestascfe( Context()).executeSubmit( 1);
      // executeSubmit returns before the work ends, so this polls up to 300 × 100 ms (30 s) for
      // RecGen 1.
      for ( int i = 0 ; i < 300 && ! Row( 10).StartsWith( "1|") ; i++ )
      {
         Thread.Sleep( 100);
      }
      Assert.StartsWith( "1||", Row( 10));
   }

   [Fact]
   public void A_certificate_or_schema_that_fails_stores_its_error_with_RecGen_0( )
   {
      // With a wrong password the PFX fails to load: RecGen stays 0, EnvioError mentions the
      // password, and the ACKCFE column stays empty.
      Exec( "UPDATE Empresa SET EmpresaCertClave = 'otra'");
      new prcgenerarrespuestascfe( Context()).execute( 1);
      Assert.Matches( "^0\\|.*password.*\\|$", Row( 10));
      // A different namespace lets the ACK be built but fails schema validation. The error names
      // urn:otro, and the invalid XML is still stored.
      Exec( "UPDATE Empresa SET EmpresaCertClave = 'clave'; UPDATE Parametros SET ParametroValor = 'urn:otro' WHERE ParametroNombre = 'NAMESPACECFE'");
      new prcgenerarrespuestascfe( Context()).execute( 1);
      Assert.Matches( "^0\\|.*urn:otro.*\\|<ACKCFE ", Row( 10));
      // An ACKCFE with no children must fail the schema; the error text becomes the assertion's
      // failure message.
      new verificarelesquema( Context()).execute( Root + "src/esquemas/ACKCFE.xsd", Cfe.NamespaceName, "<ACKCFE version=\"1.0\" xmlns=\"http://cfe.dgi.gub.uy\"/>", out string error, out bool isError);
      Assert.True( isError, error);
   }

   [Fact]
   public void FECHA_ACK_CFE_1_stamps_todays_date( )
   {
      // With FECHA_ACK_CFE at 1, every FechaCFE carries today's date instead of the invoice date.
      Exec( "UPDATE Parametros SET ParametroValor = '1' WHERE ParametroNombre = 'FECHA_ACK_CFE'");
      new prcgenerarrespuestascfe( Context()).execute( 1);
      Assert.All( XDocument.Parse( Ack()).Descendants( Cfe + "FechaCFE"), f => Assert.Equal( DateTime.Today.ToString( "yyyy-MM-dd"), f.Value));
   }

   static IGxContext Context( )
   {
      GxContext context = new GxContext();
      DataStoreUtil.LoadDataStores( context);
      return context ;
   }

   /// <summary>
   /// Opens its own connection and binds values as $0, $1 and so on. Disposing the command leaves
   /// the connection open, so each caller disposes command.Connection itself.
   /// </summary>
   SqliteCommand Command( string sql , object[] values )
   {
      SqliteConnection connection = new SqliteConnection( "Data Source=" + db);
      connection.Open();
      SqliteCommand command = connection.CreateCommand();
      command.CommandText = sql;
      for ( int i = 0 ; i < values.Length ; i++ )
      {
         command.Parameters.AddWithValue( "$" + i, values[i]);
      }
      return command ;
   }

   void Exec( string sql , params object[] values )
   {
      using SqliteCommand command = Command( sql, values);
      command.ExecuteNonQuery();
      command.Connection.Dispose();
   }

   // RecGen|EnvioError|ACKCFE as text, then the rest of the envelope.
   string Row( long sobreEEId )
   {
      using SqliteCommand command = Command( "SELECT SobreEEACKCFERecGen, SobreEEEnvioError, CAST(SobreEEACKCFE AS TEXT), * FROM SobreEE WHERE SobreEEId = $0", new object[] { sobreEEId });
      using SqliteDataReader reader = command.ExecuteReader();
      reader.Read();
      // Blob columns become hex so rows compare as text, and NULLs become empty strings; a
      // generated envelope 10 therefore begins "1||".
      string row = string.Join( "|", Enumerable.Range( 0, reader.FieldCount).Select( i => reader.GetValue( i) is byte[] b ? Convert.ToHexString( b) : reader.GetValue( i).ToString()));
      command.Connection.Dispose();
      return row ;
   }

   string Ack( )
   {
      using SqliteCommand command = Command( "SELECT CAST(SobreEEACKCFE AS TEXT) FROM SobreEE WHERE SobreEEId = 10", new object[0]);
      // Always envelope 10; the CAST turns the stored blob into XML text.
      string xml = (string)command.ExecuteScalar();
      command.Connection.Dispose();
      return xml ;
   }
}
