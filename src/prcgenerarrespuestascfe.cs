/*
 * Builds, signs and stores an ACKCFE acknowledgement XML for each envelope (a SobreEE row) of one
 * company that is in state 'Aceptado' and whose receptor RUT equals the RUT that prcgetruc returns
 * for that company. executePrivate walks those envelopes with cursor P002N2. For each envelope
 * that has no FACabezal invoice with FERespuestaConfirmada equal to 0, it nests P002N4 over the
 * envelope's invoices and P002N5 over each invoice's FERechazoEE rows, filling an SdtACKCFE with
 * one detail per invoice and a header of counts and envelope data. The XML is signed by firmarxml,
 * checked by verificarelesquema, and written back through the P002N6 update with an error text and
 * a generated flag. Every row passes through one-element buffer arrays that
 * prcgenerarrespuestascfe__default.getResults fills, so initialize must run before executePrivate,
 * and all updates are committed together in cleanup.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   /// <summary>
   /// Procedure object. It keeps the current cursor row in its A-prefixed fields and its working
   /// variables in AV-prefixed fields, so a single instance should run only one execution at a
   /// time.
   /// </summary>
   public class prcgenerarrespuestascfe : GXProcedure
   {
      /// <summary>
      /// Standalone entry. It builds its own context and default data store, and sets IsMain to
      /// true so that cleanup also closes the connections this instance opened.
      /// </summary>
      public prcgenerarrespuestascfe( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Command-line entry. The company id is parsed from the first argument with NumberUtil.Val
      /// using "." as the decimal separator, then cast to long. The method returns 0 once execute
      /// returns normally.
      /// </summary>
      public static int Main( string[] args )
      {
         new prcgenerarrespuestascfe().execute( (long)(NumberUtil.Val( args[0], "."))) ;
         return 0 ;
      }

      /// <summary>
      /// Entry used when another program calls this one. It shares the caller's context and data
      /// store and sets IsMain to false, so cleanup commits but leaves the connections open for the
      /// caller.
      /// </summary>
      public prcgenerarrespuestascfe( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Has nothing to free, because cursors and connections are handled in executePrivate and
      /// cleanup.
      /// </summary>
      public void release( )
      {
      }

      /// <summary>
      /// Runs synchronously on the calling thread. The id must be stored before initialize and
      /// executePrivate run, because every cursor uses AV18empresaID as a parameter.
      /// </summary>
      public void execute( long aP0_empresaID )
      {
         this.AV18empresaID = aP0_empresaID;
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Runs the procedure in the background. It uses a fresh instance whose context copies the
      /// caller's submit settings, initializes that instance on the calling thread, and queues only
      /// executePrivate on the thread pool, so this method returns before any envelope is
      /// processed.
      /// </summary>
      public void executeSubmit( long aP0_empresaID )
      {
         prcgenerarrespuestascfe objprcgenerarrespuestascfe;
         objprcgenerarrespuestascfe = new prcgenerarrespuestascfe();
         objprcgenerarrespuestascfe.AV18empresaID = aP0_empresaID;
         objprcgenerarrespuestascfe.context.SetSubmitInitialConfig(context);
         objprcgenerarrespuestascfe.initialize();
         ThreadPool.QueueUserWorkItem( new WaitCallback(executePrivateCatch), objprcgenerarrespuestascfe);
      }

      /// <summary>
      /// Thread-pool callback for executeSubmit. The exception is written to the event log under
      /// "Design" before it is rethrown, because no caller waits on the queued work item to catch
      /// it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((prcgenerarrespuestascfe)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Main loop. Each envelope read from P002N2 either gets a new signed ACKCFE or, when it
      /// still has unconfirmed invoices, is skipped. In both cases the P002N6 update runs for that
      /// envelope before the next row is read, and cleanup commits after the last envelope.
      /// </summary>
      private void executePrivate( )
      {
         // Writes debug traces tagged with AV38Pgmname, which initialize sets.
         // StringUtil.Str(value, 18, 0) renders the id in 18 characters with no decimals.
         new prcdebugfile(context ).execute( AV38Pgmname,  StringUtil.Str( AV18empresaID, 18, 0));
         // If the company has no RUT, P002N2 finds no envelopes.
         new prcgetruc(context ).execute(  AV18empresaID, out  AV19RutReceptor) ;
         // Logs the RUT that prcgetruc returned. P002N2 runs with this value right after, so the
         // log shows exactly which receptor RUT was used to filter the envelopes.
         new prcdebugfile(context ).execute( AV38Pgmname,  StringUtil.Str( AV19RutReceptor, 12, 0));
         /* Using cursor P002N2 */
         pr_default.execute(0, new Object[] {AV18empresaID, AV19RutReceptor});
         // Status 101 on a cursor means it has no more rows. Envelopes arrive newest first by
         // SobreEEFechaHora, with ties broken by the higher SobreEEId.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // Copies the buffer row into the A-fields and their n null flags. The header built
            // below and the P002N6 update read these fields, so they must hold the current
            // envelope's values.
            A236SobreEEId = P002N2_A236SobreEEId[0];
            n236SobreEEId = P002N2_n236SobreEEId[0];
            A1EmpresaId = P002N2_A1EmpresaId[0];
            A360SobreEEExterno = P002N2_A360SobreEEExterno[0];
            A303SobreEERUTReceptor = P002N2_A303SobreEERUTReceptor[0];
            n303SobreEERUTReceptor = P002N2_n303SobreEERUTReceptor[0];
            A241SobreEEEstado = P002N2_A241SobreEEEstado[0];
            n241SobreEEEstado = P002N2_n241SobreEEEstado[0];
            A243SobreEEACKCFERecGen = P002N2_A243SobreEEACKCFERecGen[0];
            n243SobreEEACKCFERecGen = P002N2_n243SobreEEACKCFERecGen[0];
            A304SobreEERUTEmisor = P002N2_A304SobreEERUTEmisor[0];
            n304SobreEERUTEmisor = P002N2_n304SobreEERUTEmisor[0];
            A239SobreEEIdReceptor = P002N2_A239SobreEEIdReceptor[0];
            n239SobreEEIdReceptor = P002N2_n239SobreEEIdReceptor[0];
            A308SobreeEENomArch = P002N2_A308SobreeEENomArch[0];
            n308SobreeEENomArch = P002N2_n308SobreeEENomArch[0];
            A238SobreEEFechaHora = P002N2_A238SobreEEFechaHora[0];
            n238SobreEEFechaHora = P002N2_n238SobreEEFechaHora[0];
            A309SobreEEIdEmisor = P002N2_A309SobreEEIdEmisor[0];
            n309SobreEEIdEmisor = P002N2_n309SobreEEIdEmisor[0];
            A305SobreEECantCFE = P002N2_A305SobreEECantCFE[0];
            n305SobreEECantCFE = P002N2_n305SobreEECantCFE[0];
            A249SobreEEEnvioError = P002N2_A249SobreEEEnvioError[0];
            n249SobreEEEnvioError = P002N2_n249SobreEEEnvioError[0];
            A245SobreEEACKCFE = P002N2_A245SobreEEACKCFE[0];
            n245SobreEEACKCFE = P002N2_n245SobreEEACKCFE[0];
            new prcdebugfile(context ).execute( AV38Pgmname, "Encontro sobre aceptado");
            new prcdebugfile(context ).execute( AV38Pgmname,  StringUtil.Str( A236SobreEEId, 10, 0));
            AV8SobreEEID = A236SobreEEId;
            // Resets the flag for each envelope. Without the reset, a pending invoice in one
            // envelope would also block every envelope after it.
            AV9FacturasSinRespuesta = false;
            /* Using cursor P002N3 */
            pr_default.execute(1, new Object[] {A1EmpresaId, n236SobreEEId, A236SobreEEId});
            // P002N3 is a TOP 1 query for an invoice of this envelope with FERespuestaConfirmada
            // equal to 0. Only whether a row exists matters, so the loop sets the flag and breaks
            // at the first row.
            while ( (pr_default.getStatus(1) != 101) )
            {
               A384FERespuestaConfirmada = P002N3_A384FERespuestaConfirmada[0];
               n384FERespuestaConfirmada = P002N3_n384FERespuestaConfirmada[0];
               A3FECabId = P002N3_A3FECabId[0];
               A2FEFechaAlta = P002N3_A2FEFechaAlta[0];
               new prcdebugfile(context ).execute( AV38Pgmname, "Existen facturas pendientes");
               new prcdebugfile(context ).execute( AV38Pgmname,  StringUtil.Str( A3FECabId, 15, 0));
               AV9FacturasSinRespuesta = true;
               break;
            }
            // Cursor 1 must be closed here because it is executed again with the next envelope's
            // id.
            pr_default.close(1);
            // The response is built only when every invoice of the envelope is confirmed. A row
            // whose FERespuestaConfirmada is null does not match "= 0" in P002N3, so it does not
            // block the response.
            if ( ! AV9FacturasSinRespuesta )
            {
               new prcdebugfile(context ).execute( AV38Pgmname, "creo la respuesta");
               // A new SdtACKCFE is made for each envelope so that details from the previous
               // envelope are not carried into this one. The counters are reset for the same
               // reason.
               AV10ackcfe = new SdtACKCFE(context);
               AV10ackcfe.gxTpr_Version = "1.0";
               AV20cantCFEAceptados = 0;
               AV21cantCFERechazados = 0;
               // The ordinal starts at 0 and is incremented before use, so the first invoice gets
               // Nro_ordinal 1, the second 2, and so on, in the row order of P002N4.
               AV16i = 0;
               /* Using cursor P002N4 */
               pr_default.execute(2, new Object[] {A1EmpresaId, n236SobreEEId, A236SobreEEId});
               // Reads every invoice of the envelope, whatever its confirmation state, and adds
               // one detail per invoice.
               while ( (pr_default.getStatus(2) != 101) )
               {
                  A3FECabId = P002N4_A3FECabId[0];
                  A2FEFechaAlta = P002N4_A2FEFechaAlta[0];
                  A232FEEstadoEntreEmpresas = P002N4_A232FEEstadoEntreEmpresas[0];
                  n232FEEstadoEntreEmpresas = P002N4_n232FEEstadoEntreEmpresas[0];
                  A4FEIDDocTipoCFE = P002N4_A4FEIDDocTipoCFE[0];
                  n4FEIDDocTipoCFE = P002N4_n4FEIDDocTipoCFE[0];
                  A5FEIDDocSerie = P002N4_A5FEIDDocSerie[0];
                  n5FEIDDocSerie = P002N4_n5FEIDDocSerie[0];
                  A6FEIDDocNro = P002N4_A6FEIDDocNro[0];
                  n6FEIDDocNro = P002N4_n6FEIDDocNro[0];
                  A7FEIDDocFchEmis = P002N4_A7FEIDDocFchEmis[0];
                  n7FEIDDocFchEmis = P002N4_n7FEIDDocFchEmis[0];
                  A102FECabTmstFirma = P002N4_A102FECabTmstFirma[0];
                  n102FECabTmstFirma = P002N4_n102FECabTmstFirma[0];
                  AV16i = (short)(AV16i+1);
                  // Taken once per invoice, so after the loop AV13FechaHoraActual holds the time
                  // of the last invoice row, and that value becomes the header Tmst. If an
                  // envelope has no invoices, the field keeps whatever value it held before.
                  AV13FechaHoraActual = DateTimeUtil.ServerNow( context, "DEFAULT");
                  AV14ACKCFE_DET = new SdtACKCFE_Det(context);
                  AV14ACKCFE_DET.gxTpr_Nro_ordinal = AV16i;
                  AV14ACKCFE_DET.gxTpr_Estado = A232FEEstadoEntreEmpresas;
                  AV14ACKCFE_DET.gxTpr_Tipocfe = A4FEIDDocTipoCFE;
                  AV14ACKCFE_DET.gxTpr_Serie = A5FEIDDocSerie;
                  AV14ACKCFE_DET.gxTpr_Nrocfe = A6FEIDDocNro;
                  // Parameter FECHA_ACK_CFE is read again for every invoice. Only a value that
                  // parses to 1 selects the first branch; any other value uses the invoice's own
                  // dates.
                  new prcgetparm(context ).execute(  "FECHA_ACK_CFE", out  AV35ParametroValor) ;
                  AV33Fecha_ACK_Cfe = (short)(NumberUtil.Val( AV35ParametroValor, "."));
                  // Example: with FECHA_ACK_CFE = "1", every detail gets Gx_date, which is fixed
                  // once in initialize, and the current server time. Otherwise each detail gets
                  // its FEIDDocFchEmis date and its FECabTmstFirma timestamp.
                  if ( AV33Fecha_ACK_Cfe == 1 )
                  {
                     AV34now = DateTimeUtil.ServerNow( context, "DEFAULT");
                     // ResetTime drops the time part, so the date string is built from the
                     // calendar day only. The output is passed through GXt_char2 and trimmed
                     // before it is stored.
                     new prcfechaastring(context ).execute(  DateTimeUtil.ResetTime(Gx_date), out  GXt_char2) ;
                     AV14ACKCFE_DET.gxTpr_Fechacfe = StringUtil.Trim( GXt_char2);
                     new prcfechahoraastring(context ).execute(  AV34now, out  GXt_char2) ;
                     AV14ACKCFE_DET.gxTpr_Tmstcfe = StringUtil.Trim( GXt_char2);
                  }
                  else
                  {
                     new prcfechaastring(context ).execute(  DateTimeUtil.ResetTime(A7FEIDDocFchEmis), out  GXt_char2) ;
                     AV14ACKCFE_DET.gxTpr_Fechacfe = StringUtil.Trim( GXt_char2);
                     new prcfechahoraastring(context ).execute(  A102FECabTmstFirma, out  GXt_char2) ;
                     AV14ACKCFE_DET.gxTpr_Tmstcfe = StringUtil.Trim( GXt_char2);
                  }
                  // Only the two-character codes "AE" and "BE" are counted. Example: states AE,
                  // AE, AE, BE and any other code give 3 accepted and 1 rejected, while five
                  // details are still added.
                  if ( StringUtil.StrCmp(A232FEEstadoEntreEmpresas, "AE") == 0 )
                  {
                     AV20cantCFEAceptados = (short)(AV20cantCFEAceptados+1);
                  }
                  else if ( StringUtil.StrCmp(A232FEEstadoEntreEmpresas, "BE") == 0 )
                  {
                     AV21cantCFERechazados = (short)(AV21cantCFERechazados+1);
                  }
                  /* Using cursor P002N5 */
                  pr_default.execute(3, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId});
                  // Adds every FERechazoEE reason of this invoice, matched on company, FEFechaAlta
                  // and FECabId, to the detail's reason list. Each reason is a new object, so the
                  // list does not hold repeated references.
                  while ( (pr_default.getStatus(3) != 101) )
                  {
                     A247FERechazoEEGlosa = P002N5_A247FERechazoEEGlosa[0];
                     n247FERechazoEEGlosa = P002N5_n247FERechazoEEGlosa[0];
                     A246FERechazoEEMotivo = P002N5_A246FERechazoEEMotivo[0];
                     AV15ACKMotivosRechazoCF = new SdtACKMotivosRechazoCF(context);
                     AV15ACKMotivosRechazoCF.gxTpr_Glosa = A247FERechazoEEGlosa;
                     AV15ACKMotivosRechazoCF.gxTpr_Motivo = A246FERechazoEEMotivo;
                     AV14ACKCFE_DET.gxTpr_Motivosrechazocf.Add(AV15ACKMotivosRechazoCF, 0);
                     /* Using cursor P002N5 */
                     pr_default.readNext(3);
                  }
                  // Closed before the next invoice runs cursor 3 again with different keys.
                  pr_default.close(3);
                  // The detail is added only after its reasons are attached, so the detail list
                  // follows the order of P002N4.
                  AV10ackcfe.gxTpr_Ackcfe_det.Add(AV14ACKCFE_DET, 0);
                  /* Using cursor P002N4 */
                  pr_default.readNext(2);
               }
               pr_default.close(2);
               // The header is filled after the invoice loop because it needs the final counts.
               // Its other values come from the envelope row copied at the top of the outer loop.
               AV10ackcfe.gxTpr_Caratula.gxTpr_Cantcfeaceptados = AV20cantCFEAceptados;
               AV10ackcfe.gxTpr_Caratula.gxTpr_Cantcferechazados = AV21cantCFERechazados;
               // numerica12string turns a numeric RUT into the text held by the header. The
               // receptor RUT comes from prcgetruc, and the emisor RUT comes from the envelope
               // row.
               new numerica12string(context ).execute(  AV19RutReceptor, out  GXt_char2) ;
               AV10ackcfe.gxTpr_Caratula.gxTpr_Rucreceptor = GXt_char2;
               new numerica12string(context ).execute(  A304SobreEERUTEmisor, out  GXt_char2) ;
               AV10ackcfe.gxTpr_Caratula.gxTpr_Rucemisor = GXt_char2;
               // Idrespuesta and Idreceptor are both set from SobreEEIdReceptor.
               AV10ackcfe.gxTpr_Caratula.gxTpr_Idrespuesta = A239SobreEEIdReceptor;
               AV10ackcfe.gxTpr_Caratula.gxTpr_Nomarch = A308SobreeEENomArch;
               new prcfechahoraastring(context ).execute(  A238SobreEEFechaHora, out  GXt_char2) ;
               AV10ackcfe.gxTpr_Caratula.gxTpr_Fechrecibido = StringUtil.Trim( GXt_char2);
               AV10ackcfe.gxTpr_Caratula.gxTpr_Idemisor = A309SobreEEIdEmisor;
               AV10ackcfe.gxTpr_Caratula.gxTpr_Idreceptor = A239SobreEEIdReceptor;
               AV10ackcfe.gxTpr_Caratula.gxTpr_Cantensobre = A305SobreEECantCFE;
               // Counts only the AE and BE details. In the example with one detail of another
               // state, Cantresponden is 4 while the detail list holds 5.
               AV10ackcfe.gxTpr_Caratula.gxTpr_Cantresponden = (short)(AV20cantCFEAceptados+AV21cantCFERechazados);
               new prcfechahoraastring(context ).execute(  AV13FechaHoraActual, out  GXt_char2) ;
               AV10ackcfe.gxTpr_Caratula.gxTpr_Tmst = StringUtil.Trim( GXt_char2);
               // Serializes the SdtACKCFE with the root element name "ACKCFE" and the namespace
               // URI given here. This unsigned text is what firmarxml signs.
               AV17xml = AV10ackcfe.ToXml(false, true, "ACKCFE", "http://cfe.dgi.gub.uy");
               // firmarxml returns the signed XML, an error text and an error flag. The flag alone
               // decides what is stored below.
               new firmarxml(context ).execute(  AV18empresaID,  AV17xml,  "ACKCFE",  true, out  AV22XMLFirmado, out  AV25FEError, out  AV28error) ;
               // The schema check runs only when signing reported no error. It then writes its own
               // results into AV25FEError and AV28error, replacing those from signing.
               if ( ! AV28error )
               {
                  new prcgetparm(context ).execute(  "DIRECTORIOESQUEMAS", out  AV31archivoDelEsquema) ;
                  AV31archivoDelEsquema = StringUtil.Trim( AV31archivoDelEsquema);
                  new prcgetparm(context ).execute(  "NAMESPACECFE", out  AV32nameSpace) ;
                  AV32nameSpace = StringUtil.Trim( AV32nameSpace);
                  new prcgetparm(context ).execute(  "XSDACKCFEEE", out  GXt_char2) ;
                  // The schema path is the trimmed DIRECTORIOESQUEMAS value joined directly to the
                  // trimmed XSDACKCFEEE value with no separator added. For example, "esquemas/"
                  // and "ack.xsd" give "esquemas/ack.xsd", so the directory value must end with
                  // its separator.
                  AV31archivoDelEsquema = StringUtil.Trim( AV31archivoDelEsquema)+StringUtil.Trim( GXt_char2);
                  new verificarelesquema(context ).execute(  AV31archivoDelEsquema,  AV32nameSpace,  AV22XMLFirmado, out  AV25FEError, out  AV28error) ;
               }
               // On a signing or schema error, the error text and the signed XML are both kept,
               // and SobreEEACKCFERecGen is set to 0. Setting the n flags to false makes P002N6
               // write these values rather than nulls.
               if ( AV28error )
               {
                  A249SobreEEEnvioError = AV25FEError;
                  n249SobreEEEnvioError = false;
                  A245SobreEEACKCFE = AV22XMLFirmado;
                  n245SobreEEACKCFE = false;
                  A243SobreEEACKCFERecGen = 0;
                  n243SobreEEACKCFERecGen = false;
               }
               else
               {
                  // On success, the error text is cleared to an empty string instead of null, the
                  // signed XML is stored, and SobreEEACKCFERecGen is set to 1.
                  A249SobreEEEnvioError = "";
                  n249SobreEEEnvioError = false;
                  A245SobreEEACKCFE = AV22XMLFirmado;
                  n245SobreEEACKCFE = false;
                  A243SobreEEACKCFERecGen = 1;
                  n243SobreEEACKCFERecGen = false;
               }
            }
            /* Using cursor P002N6 */
            pr_default.execute(4, new Object[] {n243SobreEEACKCFERecGen, A243SobreEEACKCFERecGen, n249SobreEEEnvioError, A249SobreEEEnvioError, n245SobreEEACKCFE, A245SobreEEACKCFE, A1EmpresaId, n236SobreEEId, A236SobreEEId});
            // P002N6 runs for every envelope, including skipped ones. For a skipped envelope it
            // writes back the RecGen, error and ACKCFE values just read from that row. The update
            // cursor is closed at once so it can run again for the next envelope.
            pr_default.close(4);
            // Marks the SobreEE table as changed in the data store's smart cache, so cached reads
            // of that table are not reused after this update.
            dsDefault.SmartCacheProvider.SetUpdated("SobreEE");
            // Advances to the next envelope only after the update, while the envelope row read
            // under UPDLOCK is still the current one.
            pr_default.readNext(0);
         }
         pr_default.close(0);
         // Commits the updates of all envelopes in one call. The row locks taken by P002N2 are
         // held until that commit.
         cleanup();
      }

      /// <summary>
      /// Finishing step, called at the end of executePrivate. It commits under the name
      /// "prcGenerarRespuestasCFE", closes connections only for a standalone run, and then calls
      /// exitApplication.
      /// </summary>
      public void cleanup( )
      {
         context.CommitDataStores("prcGenerarRespuestasCFE");
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      /// <summary>
      /// Has no work to do, because executePrivate closes each cursor right after its loop.
      /// </summary>
      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Must run before executePrivate. It creates the one-element buffers, gives the A-fields and
      /// AV-fields their empty defaults, builds the DataStoreProvider, and fixes Gx_date and
      /// AV38Pgmname for the whole run.
      /// </summary>
      public override void initialize( )
      {
         AV38Pgmname = "";
         // Each P002N buffer array has exactly one element, because getResults overwrites element
         // 0 for every fetched row.
         P002N2_A236SobreEEId = new long[1] ;
         P002N2_n236SobreEEId = new bool[] {false} ;
         P002N2_A1EmpresaId = new long[1] ;
         P002N2_A360SobreEEExterno = new short[1] ;
         P002N2_A303SobreEERUTReceptor = new long[1] ;
         P002N2_n303SobreEERUTReceptor = new bool[] {false} ;
         P002N2_A241SobreEEEstado = new string[] {""} ;
         P002N2_n241SobreEEEstado = new bool[] {false} ;
         P002N2_A243SobreEEACKCFERecGen = new short[1] ;
         P002N2_n243SobreEEACKCFERecGen = new bool[] {false} ;
         P002N2_A304SobreEERUTEmisor = new long[1] ;
         P002N2_n304SobreEERUTEmisor = new bool[] {false} ;
         P002N2_A239SobreEEIdReceptor = new long[1] ;
         P002N2_n239SobreEEIdReceptor = new bool[] {false} ;
         P002N2_A308SobreeEENomArch = new string[] {""} ;
         P002N2_n308SobreeEENomArch = new bool[] {false} ;
         P002N2_A238SobreEEFechaHora = new DateTime[] {DateTime.MinValue} ;
         P002N2_n238SobreEEFechaHora = new bool[] {false} ;
         P002N2_A309SobreEEIdEmisor = new long[1] ;
         P002N2_n309SobreEEIdEmisor = new bool[] {false} ;
         P002N2_A305SobreEECantCFE = new short[1] ;
         P002N2_n305SobreEECantCFE = new bool[] {false} ;
         P002N2_A249SobreEEEnvioError = new string[] {""} ;
         P002N2_n249SobreEEEnvioError = new bool[] {false} ;
         P002N2_A245SobreEEACKCFE = new string[] {""} ;
         P002N2_n245SobreEEACKCFE = new bool[] {false} ;
         A241SobreEEEstado = "";
         A308SobreeEENomArch = "";
         A238SobreEEFechaHora = DateTime.MinValue;
         A249SobreEEEnvioError = "";
         A245SobreEEACKCFE = "";
         P002N3_A1EmpresaId = new long[1] ;
         P002N3_A236SobreEEId = new long[1] ;
         P002N3_n236SobreEEId = new bool[] {false} ;
         P002N3_A384FERespuestaConfirmada = new bool[] {false} ;
         P002N3_n384FERespuestaConfirmada = new bool[] {false} ;
         P002N3_A3FECabId = new long[1] ;
         P002N3_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         A2FEFechaAlta = DateTime.MinValue;
         // Placeholder objects only; executePrivate replaces AV10ackcfe and AV14ACKCFE_DET with
         // new instances for each envelope and each invoice.
         AV10ackcfe = new SdtACKCFE(context);
         P002N4_A1EmpresaId = new long[1] ;
         P002N4_A236SobreEEId = new long[1] ;
         P002N4_n236SobreEEId = new bool[] {false} ;
         P002N4_A3FECabId = new long[1] ;
         P002N4_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P002N4_A232FEEstadoEntreEmpresas = new string[] {""} ;
         P002N4_n232FEEstadoEntreEmpresas = new bool[] {false} ;
         P002N4_A4FEIDDocTipoCFE = new short[1] ;
         P002N4_n4FEIDDocTipoCFE = new bool[] {false} ;
         P002N4_A5FEIDDocSerie = new string[] {""} ;
         P002N4_n5FEIDDocSerie = new bool[] {false} ;
         P002N4_A6FEIDDocNro = new int[1] ;
         P002N4_n6FEIDDocNro = new bool[] {false} ;
         P002N4_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
         P002N4_n7FEIDDocFchEmis = new bool[] {false} ;
         P002N4_A102FECabTmstFirma = new DateTime[] {DateTime.MinValue} ;
         P002N4_n102FECabTmstFirma = new bool[] {false} ;
         A232FEEstadoEntreEmpresas = "";
         A5FEIDDocSerie = "";
         A7FEIDDocFchEmis = DateTime.MinValue;
         A102FECabTmstFirma = DateTime.MinValue;
         AV13FechaHoraActual = DateTime.MinValue;
         AV14ACKCFE_DET = new SdtACKCFE_Det(context);
         AV35ParametroValor = "";
         AV34now = DateTime.MinValue;
         Gx_date = DateTime.MinValue;
         P002N5_A1EmpresaId = new long[1] ;
         P002N5_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P002N5_A3FECabId = new long[1] ;
         P002N5_A247FERechazoEEGlosa = new string[] {""} ;
         P002N5_n247FERechazoEEGlosa = new bool[] {false} ;
         P002N5_A246FERechazoEEMotivo = new string[] {""} ;
         A247FERechazoEEGlosa = "";
         A246FERechazoEEMotivo = "";
         AV15ACKMotivosRechazoCF = new SdtACKMotivosRechazoCF(context);
         AV17xml = "";
         AV22XMLFirmado = "";
         AV25FEError = "";
         AV31archivoDelEsquema = "";
         AV32nameSpace = "";
         GXt_char2 = "";
         // The outer array is indexed by cursor number 0 to 4, matching getCursors. Each inner
         // array lists its buffers in the same order that getResults writes buf[0], buf[1] and so
         // on, so reordering one side breaks the other. The fifth entry is empty because P002N6 is
         // an update and returns no rows.
         pr_default = new DataStoreProvider(context, new prcgenerarrespuestascfe__default(),
            new Object[][] {
                new Object[] {
               P002N2_A236SobreEEId, P002N2_A1EmpresaId, P002N2_A360SobreEEExterno, P002N2_A303SobreEERUTReceptor, P002N2_n303SobreEERUTReceptor, P002N2_A241SobreEEEstado, P002N2_n241SobreEEEstado, P002N2_A243SobreEEACKCFERecGen, P002N2_n243SobreEEACKCFERecGen, P002N2_A304SobreEERUTEmisor,
               P002N2_n304SobreEERUTEmisor, P002N2_A239SobreEEIdReceptor, P002N2_n239SobreEEIdReceptor, P002N2_A308SobreeEENomArch, P002N2_n308SobreeEENomArch, P002N2_A238SobreEEFechaHora, P002N2_n238SobreEEFechaHora, P002N2_A309SobreEEIdEmisor, P002N2_n309SobreEEIdEmisor, P002N2_A305SobreEECantCFE,
               P002N2_n305SobreEECantCFE, P002N2_A249SobreEEEnvioError, P002N2_n249SobreEEEnvioError, P002N2_A245SobreEEACKCFE, P002N2_n245SobreEEACKCFE
               }
               , new Object[] {
               P002N3_A1EmpresaId, P002N3_A236SobreEEId, P002N3_n236SobreEEId, P002N3_A384FERespuestaConfirmada, P002N3_n384FERespuestaConfirmada, P002N3_A3FECabId, P002N3_A2FEFechaAlta
               }
               , new Object[] {
               P002N4_A1EmpresaId, P002N4_A236SobreEEId, P002N4_n236SobreEEId, P002N4_A3FECabId, P002N4_A2FEFechaAlta, P002N4_A232FEEstadoEntreEmpresas, P002N4_n232FEEstadoEntreEmpresas, P002N4_A4FEIDDocTipoCFE, P002N4_n4FEIDDocTipoCFE, P002N4_A5FEIDDocSerie,
               P002N4_n5FEIDDocSerie, P002N4_A6FEIDDocNro, P002N4_n6FEIDDocNro, P002N4_A7FEIDDocFchEmis, P002N4_n7FEIDDocFchEmis, P002N4_A102FECabTmstFirma, P002N4_n102FECabTmstFirma
               }
               , new Object[] {
               P002N5_A1EmpresaId, P002N5_A2FEFechaAlta, P002N5_A3FECabId, P002N5_A247FERechazoEEGlosa, P002N5_n247FERechazoEEGlosa, P002N5_A246FERechazoEEMotivo
               }
               , new Object[] {
               }
            }
         );
         /* GeneXus formulas. */
         Gx_date = DateTimeUtil.Today( context);
         // The program name used as the tag on every prcdebugfile trace.
         AV38Pgmname = "prcGenerarRespuestasCFE";
         context.Gx_err = 0;
      }

      /// <summary>
      /// A-prefixed fields hold the current cursor row's values, and each n-prefixed bool records
      /// whether the matching column was null.
      /// </summary>
      private short A360SobreEEExterno ;
      private short A243SobreEEACKCFERecGen ;
      private short A305SobreEECantCFE ;
      private short AV20cantCFEAceptados ;
      private short AV21cantCFERechazados ;
      private short AV16i ;
      private short A4FEIDDocTipoCFE ;
      private short AV33Fecha_ACK_Cfe ;
      private int A6FEIDDocNro ;
      /// <summary>
      /// Input company id. It is the first parameter of every cursor, including the P002N6 update.
      /// </summary>
      private long AV18empresaID ;
      /// <summary>
      /// RUT returned by prcgetruc. It filters P002N2 and becomes the header's RucReceptor.
      /// </summary>
      private long AV19RutReceptor ;
      private long A236SobreEEId ;
      private long A1EmpresaId ;
      private long A303SobreEERUTReceptor ;
      private long A304SobreEERUTEmisor ;
      private long A239SobreEEIdReceptor ;
      private long A309SobreEEIdEmisor ;
      private long AV8SobreEEID ;
      private long A3FECabId ;
      private string AV38Pgmname ;
      private string A241SobreEEEstado ;
      private string A232FEEstadoEntreEmpresas ;
      private string GXt_char2 ;
      private DateTime A238SobreEEFechaHora ;
      private DateTime A102FECabTmstFirma ;
      private DateTime AV13FechaHoraActual ;
      private DateTime AV34now ;
      private DateTime A2FEFechaAlta ;
      private DateTime A7FEIDDocFchEmis ;
      private DateTime Gx_date ;
      private bool n236SobreEEId ;
      private bool n303SobreEERUTReceptor ;
      private bool n241SobreEEEstado ;
      private bool n243SobreEEACKCFERecGen ;
      private bool n304SobreEERUTEmisor ;
      private bool n239SobreEEIdReceptor ;
      private bool n308SobreeEENomArch ;
      private bool n238SobreEEFechaHora ;
      private bool n309SobreEEIdEmisor ;
      private bool n305SobreEECantCFE ;
      private bool n249SobreEEEnvioError ;
      private bool n245SobreEEACKCFE ;
      /// <summary>
      /// True when P002N3 found an unconfirmed invoice in the current envelope. It is reset for
      /// each envelope.
      /// </summary>
      private bool AV9FacturasSinRespuesta ;
      private bool A384FERespuestaConfirmada ;
      private bool n384FERespuestaConfirmada ;
      private bool n232FEEstadoEntreEmpresas ;
      private bool n4FEIDDocTipoCFE ;
      private bool n5FEIDDocSerie ;
      private bool n6FEIDDocNro ;
      private bool n7FEIDDocFchEmis ;
      private bool n102FECabTmstFirma ;
      private bool n247FERechazoEEGlosa ;
      /// <summary>
      /// Error flag from firmarxml, or from verificarelesquema when signing succeeded. It selects
      /// the values stored by P002N6.
      /// </summary>
      private bool AV28error ;
      private string A245SobreEEACKCFE ;
      private string AV17xml ;
      private string AV22XMLFirmado ;
      private string A308SobreeEENomArch ;
      private string A249SobreEEEnvioError ;
      private string A5FEIDDocSerie ;
      private string AV35ParametroValor ;
      private string A247FERechazoEEGlosa ;
      private string A246FERechazoEEMotivo ;
      private string AV25FEError ;
      private string AV31archivoDelEsquema ;
      private string AV32nameSpace ;
      private IGxDataStore dsDefault ;
      /// <summary>
      /// Runs the cursors by index: 0 is P002N2, 1 is P002N3, 2 is P002N4, 3 is P002N5 and 4 is
      /// P002N6.
      /// </summary>
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// Fetch buffers that the DataStoreProvider passes to getResults. Each is copied into its
      /// A-field at the top of its loop.
      /// </summary>
      private long[] P002N2_A236SobreEEId ;
      private bool[] P002N2_n236SobreEEId ;
      private long[] P002N2_A1EmpresaId ;
      private short[] P002N2_A360SobreEEExterno ;
      private long[] P002N2_A303SobreEERUTReceptor ;
      private bool[] P002N2_n303SobreEERUTReceptor ;
      private string[] P002N2_A241SobreEEEstado ;
      private bool[] P002N2_n241SobreEEEstado ;
      private short[] P002N2_A243SobreEEACKCFERecGen ;
      private bool[] P002N2_n243SobreEEACKCFERecGen ;
      private long[] P002N2_A304SobreEERUTEmisor ;
      private bool[] P002N2_n304SobreEERUTEmisor ;
      private long[] P002N2_A239SobreEEIdReceptor ;
      private bool[] P002N2_n239SobreEEIdReceptor ;
      private string[] P002N2_A308SobreeEENomArch ;
      private bool[] P002N2_n308SobreeEENomArch ;
      private DateTime[] P002N2_A238SobreEEFechaHora ;
      private bool[] P002N2_n238SobreEEFechaHora ;
      private long[] P002N2_A309SobreEEIdEmisor ;
      private bool[] P002N2_n309SobreEEIdEmisor ;
      private short[] P002N2_A305SobreEECantCFE ;
      private bool[] P002N2_n305SobreEECantCFE ;
      private string[] P002N2_A249SobreEEEnvioError ;
      private bool[] P002N2_n249SobreEEEnvioError ;
      private string[] P002N2_A245SobreEEACKCFE ;
      private bool[] P002N2_n245SobreEEACKCFE ;
      private long[] P002N3_A1EmpresaId ;
      private long[] P002N3_A236SobreEEId ;
      private bool[] P002N3_n236SobreEEId ;
      private bool[] P002N3_A384FERespuestaConfirmada ;
      private bool[] P002N3_n384FERespuestaConfirmada ;
      private long[] P002N3_A3FECabId ;
      private DateTime[] P002N3_A2FEFechaAlta ;
      private long[] P002N4_A1EmpresaId ;
      private long[] P002N4_A236SobreEEId ;
      private bool[] P002N4_n236SobreEEId ;
      private long[] P002N4_A3FECabId ;
      private DateTime[] P002N4_A2FEFechaAlta ;
      private string[] P002N4_A232FEEstadoEntreEmpresas ;
      private bool[] P002N4_n232FEEstadoEntreEmpresas ;
      private short[] P002N4_A4FEIDDocTipoCFE ;
      private bool[] P002N4_n4FEIDDocTipoCFE ;
      private string[] P002N4_A5FEIDDocSerie ;
      private bool[] P002N4_n5FEIDDocSerie ;
      private int[] P002N4_A6FEIDDocNro ;
      private bool[] P002N4_n6FEIDDocNro ;
      private DateTime[] P002N4_A7FEIDDocFchEmis ;
      private bool[] P002N4_n7FEIDDocFchEmis ;
      private DateTime[] P002N4_A102FECabTmstFirma ;
      private bool[] P002N4_n102FECabTmstFirma ;
      private long[] P002N5_A1EmpresaId ;
      private DateTime[] P002N5_A2FEFechaAlta ;
      private long[] P002N5_A3FECabId ;
      private string[] P002N5_A247FERechazoEEGlosa ;
      private bool[] P002N5_n247FERechazoEEGlosa ;
      private string[] P002N5_A246FERechazoEEMotivo ;
      /// <summary>
      /// Built fresh for each envelope, each invoice and each rejection reason respectively.
      /// </summary>
      private SdtACKCFE AV10ackcfe ;
      private SdtACKCFE_Det AV14ACKCFE_DET ;
      private SdtACKMotivosRechazoCF AV15ACKMotivosRechazoCF ;
   }

   /// <summary>
   /// Supplies the SQL, parameter definitions and result mapping for the procedure's five cursors,
   /// in the order that pr_default uses them.
   /// </summary>
   public class prcgenerarrespuestascfe__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// The position of each cursor in this array is the index passed to execute, readNext and
      /// close. Four ForEachCursor objects read rows, and one UpdateCursor runs P002N6.
      /// </summary>
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new ForEachCursor(def[2])
         ,new ForEachCursor(def[3])
         ,new UpdateCursor(def[4])
       };
    }

    /// <summary>
    /// Static and built on the first call to cursorDefinitions, so every instance shares the same
    /// definitions afterwards.
    /// </summary>
    private static CursorDef[] def;
    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP002N2;
          // Parameter order must match the values passed in pr_default.execute(0, ...): the
          // company id, then the RUT.
          prmP002N2 = new Object[] {
          new ParDef("AV18empresaID",GXType.Int64,18,0) ,
          new ParDef("AV19RutReceptor",GXType.Int64,18,0)
          };
          Object[] prmP002N3;
          prmP002N3 = new Object[] {
          new ParDef("AV18empresaID",GXType.Int64,18,0) ,
          new ParDef("SobreEEId",GXType.Int64,10,0){Nullable=true}
          };
          // SobreEEId is nullable, so the execute call for cursors 1 and 2 passes its null flag
          // n236SobreEEId before the value.
          Object[] prmP002N4;
          prmP002N4 = new Object[] {
          new ParDef("AV18empresaID",GXType.Int64,18,0) ,
          new ParDef("SobreEEId",GXType.Int64,10,0){Nullable=true}
          };
          Object[] prmP002N5;
          // Keys of one invoice: company, FEFechaAlta and FECabId. The values come from the
          // current P002N4 row.
          prmP002N5 = new Object[] {
          new ParDef("AV18empresaID",GXType.Int64,18,0) ,
          new ParDef("FEFechaAlta",GXType.DateTime,8,5) ,
          new ParDef("FECabId",GXType.Int64,15,0)
          };
          // Three nullable columns, then the two keys. The execute call passes a null flag before
          // each nullable value, giving nine objects for these five parameters.
          Object[] prmP002N6;
          prmP002N6 = new Object[] {
          new ParDef("SobreEEACKCFERecGen",GXType.Int16,1,0){Nullable=true} ,
          new ParDef("SobreEEEnvioError",GXType.VarChar,1024,0){Nullable=true} ,
          new ParDef("SobreEEACKCFE",GXType.Blob,1024,0){Nullable=true} ,
          new ParDef("AV18empresaID",GXType.Int64,18,0) ,
          new ParDef("SobreEEId",GXType.Int64,10,0){Nullable=true}
          };
          // P002N2 reads only 'Aceptado' envelopes of the company and RUT, with UPDLOCK so the
          // rows stay locked until the commit, newest first. P002N3 and P002N4 read invoices with
          // NOLOCK, the first limited to TOP 1 unconfirmed row. P002N5 reads rejection reasons by
          // invoice key. P002N6 updates one envelope by company and SobreEEId.
          def = new CursorDef[] {
             new CursorDef("P002N2", "SELECT [SobreEEId], [EmpresaId], [SobreEEExterno], [SobreEERUTReceptor], [SobreEEEstado], [SobreEEACKCFERecGen], [SobreEERUTEmisor], [SobreEEIdReceptor], [SobreeEENomArch], [SobreEEFechaHora], [SobreEEIdEmisor], [SobreEECantCFE], [SobreEEEnvioError], [SobreEEACKCFE] FROM [SobreEE] WITH (UPDLOCK) WHERE [SobreEEEstado] = 'Aceptado' AND [EmpresaId] = @AV18empresaID and [SobreEERUTReceptor] = @AV19RutReceptor ORDER BY [SobreEEFechaHora] DESC, [SobreEEId] DESC ",true, GxErrorMask.GX_NOMASK, false, this,prmP002N2,0, GxCacheFrequency.OFF ,true,false )
             ,new CursorDef("P002N3", "SELECT TOP 1 [EmpresaId], [SobreEEId], [FERespuestaConfirmada], [FECabId], [FEFechaAlta] FROM [FACabezal] WITH (NOLOCK) WHERE ([EmpresaId] = @AV18empresaID) AND ([FERespuestaConfirmada] = 0 or [FERespuestaConfirmada] = convert(bit, 0)) AND ([SobreEEId] = @SobreEEId) ORDER BY [EmpresaId], [SobreEEId] ",true, GxErrorMask.GX_NOMASK, false, this,prmP002N3,1, GxCacheFrequency.OFF ,false,false )
             ,new CursorDef("P002N4", "SELECT [EmpresaId], [SobreEEId], [FECabId], [FEFechaAlta], [FEEstadoEntreEmpresas], [FEIDDocTipoCFE], [FEIDDocSerie], [FEIDDocNro], [FEIDDocFchEmis], [FECabTmstFirma] FROM [FACabezal] WITH (NOLOCK) WHERE ([EmpresaId] = @AV18empresaID) AND ([SobreEEId] = @SobreEEId) ORDER BY [EmpresaId], [SobreEEId] ",true, GxErrorMask.GX_NOMASK, false, this,prmP002N4,0, GxCacheFrequency.OFF ,false,false )
             ,new CursorDef("P002N5", "SELECT [EmpresaId], [FEFechaAlta], [FECabId], [FERechazoEEGlosa], [FERechazoEEMotivo] FROM [FERechazoEE] WITH (NOLOCK) WHERE ([EmpresaId] = @AV18empresaID) AND ([FEFechaAlta] = @FEFechaAlta) AND ([FECabId] = @FECabId) ORDER BY [EmpresaId], [FEFechaAlta], [FECabId] ",true, GxErrorMask.GX_NOMASK, false, this,prmP002N5,0, GxCacheFrequency.OFF ,true,false )
             ,new CursorDef("P002N6", "UPDATE [SobreEE] SET [SobreEEACKCFERecGen]=@SobreEEACKCFERecGen, [SobreEEEnvioError]=@SobreEEEnvioError, [SobreEEACKCFE]=@SobreEEACKCFE  WHERE [EmpresaId] = @AV18empresaID AND [SobreEEId] = @SobreEEId", GxErrorMask.GX_NOMASK,prmP002N6)
          };
       }
    }

    /// <summary>
    /// Called for each fetched row. It copies columns, which are numbered from 1, into element 0 of
    /// the buffer at each buf index, and calls wasNull right after a nullable column to set its
    /// flag. String lengths such as 20 or 200 cap the text read.
    /// </summary>
    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // P002N2 row. Column 5 is read with a length of 20, and column 14, the ACKCFE blob,
             // is read with getBLOBFile using "tmp" and "bin" rather than as plain text.
             case 0 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((long[]) buf[1])[0] = rslt.getLong(2);
                ((short[]) buf[2])[0] = rslt.getShort(3);
                ((long[]) buf[3])[0] = rslt.getLong(4);
                ((bool[]) buf[4])[0] = rslt.wasNull(4);
                ((string[]) buf[5])[0] = rslt.getString(5, 20);
                ((bool[]) buf[6])[0] = rslt.wasNull(5);
                ((short[]) buf[7])[0] = rslt.getShort(6);
                ((bool[]) buf[8])[0] = rslt.wasNull(6);
                ((long[]) buf[9])[0] = rslt.getLong(7);
                ((bool[]) buf[10])[0] = rslt.wasNull(7);
                ((long[]) buf[11])[0] = rslt.getLong(8);
                ((bool[]) buf[12])[0] = rslt.wasNull(8);
                ((string[]) buf[13])[0] = rslt.getString(9, 200);
                ((bool[]) buf[14])[0] = rslt.wasNull(9);
                ((DateTime[]) buf[15])[0] = rslt.getGXDateTime(10);
                ((bool[]) buf[16])[0] = rslt.wasNull(10);
                ((long[]) buf[17])[0] = rslt.getLong(11);
                ((bool[]) buf[18])[0] = rslt.wasNull(11);
                ((short[]) buf[19])[0] = rslt.getShort(12);
                ((bool[]) buf[20])[0] = rslt.wasNull(12);
                ((string[]) buf[21])[0] = rslt.getVarchar(13);
                ((bool[]) buf[22])[0] = rslt.wasNull(13);
                ((string[]) buf[23])[0] = rslt.getBLOBFile(14, "tmp", "bin");
                ((bool[]) buf[24])[0] = rslt.wasNull(14);
                return;
             // P002N3 row. FECabId and FEFechaAlta have no null flags; only the existence of a row
             // matters to executePrivate.
             case 1 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((long[]) buf[1])[0] = rslt.getLong(2);
                ((bool[]) buf[2])[0] = rslt.wasNull(2);
                ((bool[]) buf[3])[0] = rslt.getBool(3);
                ((bool[]) buf[4])[0] = rslt.wasNull(3);
                ((long[]) buf[5])[0] = rslt.getLong(4);
                ((DateTime[]) buf[6])[0] = rslt.getGXDateTime(5);
                return;
             // P002N4 row. FEEstadoEntreEmpresas is read with a length of 2 and FEIDDocSerie with
             // a length of 3. FEIDDocFchEmis is read as a date only, while FECabTmstFirma keeps
             // its time.
             case 2 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((long[]) buf[1])[0] = rslt.getLong(2);
                ((bool[]) buf[2])[0] = rslt.wasNull(2);
                ((long[]) buf[3])[0] = rslt.getLong(3);
                ((DateTime[]) buf[4])[0] = rslt.getGXDateTime(4);
                ((string[]) buf[5])[0] = rslt.getString(5, 2);
                ((bool[]) buf[6])[0] = rslt.wasNull(5);
                ((short[]) buf[7])[0] = rslt.getShort(6);
                ((bool[]) buf[8])[0] = rslt.wasNull(6);
                ((string[]) buf[9])[0] = rslt.getString(7, 3);
                ((bool[]) buf[10])[0] = rslt.wasNull(7);
                ((int[]) buf[11])[0] = rslt.getInt(8);
                ((bool[]) buf[12])[0] = rslt.wasNull(8);
                ((DateTime[]) buf[13])[0] = rslt.getGXDate(9);
                ((bool[]) buf[14])[0] = rslt.wasNull(9);
                ((DateTime[]) buf[15])[0] = rslt.getGXDateTime(10);
                ((bool[]) buf[16])[0] = rslt.wasNull(10);
                return;
             // P002N5 row. Glosa is read with a length of 100 and has a null flag; motivo is read
             // with a length of 50 and has none.
             case 3 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((DateTime[]) buf[1])[0] = rslt.getGXDateTime(2);
                ((long[]) buf[2])[0] = rslt.getLong(3);
                ((string[]) buf[3])[0] = rslt.getString(4, 100);
                ((bool[]) buf[4])[0] = rslt.wasNull(4);
                ((string[]) buf[5])[0] = rslt.getString(5, 50);
                return;
       }
    }
 }

}
